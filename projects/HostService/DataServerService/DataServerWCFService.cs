namespace DataServerService
{
    #region " Using Directives "

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;

    using DataServerResources.Properties;

    using DataServerDomain;

    using DataServerDataContracts;

    using DataServerCommon;
    using MeasuredPartsDomain;
    using TheoreticalPartsDomain;
    using RenvatecEventManager;
    using System.Linq;

    #endregion " Using Directives "

    /// <summary>
    /// This class contains the available WCF API.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class DataServerWCFService : DataServerService.IDataServerWCFService
    {
        /// <summary>
        /// The service runs as one shared instance, so these fields are set once in the constructor
        /// and then read by every call, possibly at the same time from several clients.
        /// </summary>
        private readonly DataServerLogger logger = null;
        private readonly DataServerBusinessLogic dataServerLogic = null;
        private readonly MeasuredPartsBusinessLogic measuredPartsLogic = null;
        private readonly TheoreticalPartsBusinessLogic theoreticalPartsLogic = null;
        private readonly ServiceOptions serviceOptions = null;
        private readonly EventBus eventBus = null;

        #region " Constructor "

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="options">ServiceOptions object parsed from the command line arguments.</param>
        public DataServerWCFService(
            ServiceOptions options,
            EventBus eventBusManager = null)
        {
            // ReflectedType can be null for a method with no declaring type. When it is, the type
            // name part of the tag is left empty instead of throwing.
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                // The logger is created first so that the catch block below can log a failure in
                // any later step; if this line itself throws, the logger stays null.
                this.logger = new DataServerLogger();

                this.logger.LogEnter(logTag);

                // The options come from the command line and must not be null. A null here throws
                // when the connection is read below, and that error is logged and rethrown.
                this.serviceOptions = options;
                this.eventBus = eventBusManager;

                // All three business logic objects are built from the same database connection
                // taken from the options.
                this.measuredPartsLogic = new MeasuredPartsBusinessLogic(serviceOptions.databaseConnection);
                this.dataServerLogic = new DataServerBusinessLogic(serviceOptions.databaseConnection);
                this.theoreticalPartsLogic = new TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);

                this.logger.LogExit(logTag);
            }
            catch (Exception e)
            {
                // The logger is null here only when its own construction failed, so the error can
                // be logged only when it was created.
                if (this.logger != null)
                {
                    this.logger.LogError(LogStrings.DataServerServiceCreationError, e);
                    this.logger.LogExit(logTag);
                }

                // A bare rethrow keeps the original stack trace, so a failure while building the
                // service still stops the host from starting.
                throw;
            }
        }

        #endregion " Constructor "

        #region " Service Methods "

        /// <summary>
        ///     Gets the Status of the Data Server Service
        /// </summary>
        /// <returns>True if the Service is up and running</returns>
        public bool getServiceStatus()
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            this.logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            // Log the exit from the service api
            this.logger.LogServiceAPIExit(logTag);

            this.logger.LogExit(logTag);

            return true;
        }

        /// <summary>
        ///     Get general parameters
        /// </summary>
        /// <returns>List of general parameter entities</returns>
        public List<GENERAL_PARAMETERS> getGeneralParameters()
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            // Each operation follows the same pattern: write the enter entries, call the business
            // logic, write the exit entries, then return or throw a fault. A new operation should
            // keep this order so that the log stays paired.
            try
            {                
                // Call get general parameters
                List<GENERAL_PARAMETERS> generalParameters = this.dataServerLogic.getGeneralParameters();

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return generalParameters;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                // The message and status of the business exception are copied into the fault
                // contract so they travel to the client unchanged.
                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                // A typed FaultException is what WCF sends to clients as a declared fault. Any
                // other exception type reaching WCF would arrive at the client as a generic fault
                // without this status.
                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                // The client message joins two resource strings with a space, for example "<unable
                // to complete> <see log file>".
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        ///     Get general parameter by the identification number
        /// </summary>
        /// <param name="id">General parameter id. This integer value is used to identify the parameter</param>
        /// <returns>General parameter</returns>
        public GENERAL_PARAMETERS getGeneralParameter(long id)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                // The id is logged before the lookup so that a failed request still shows which id
                // was asked for.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerGeneralParameterId, id));

                // Whatever the business logic returns is passed through unchanged. A missing id
                // either comes back as the returned value or as a fault raised below.
                GENERAL_PARAMETERS generalParameter = this.dataServerLogic.getGeneralParameter(id);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return generalParameter;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Update a general parameter
        /// </summary> 
        /// <param name="generalParameter">General parameter entity</param>
        public void updateGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                // The entity is written to the log through its string form, and the entity may be
                // null at this point.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerGeneralParameter, generalParameter));

                // A null or invalid entity is left for the business logic to reject. Its
                // DataServerException becomes a fault with that status.
                this.dataServerLogic.updateGeneralParameter(generalParameter);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Add a general parameter
        /// </summary> 
        /// <param name="generalParameter">General parameter entity</param>
        public void addGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerGeneralParameter, generalParameter));

                this.dataServerLogic.addGeneralParameter(generalParameter);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Deletes a general parameter
        /// </summary> 
        /// <param name="generalParameter">General parameter entity</param>
        public void deleteGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerGeneralParameter, generalParameter));

                // Deletion here works from the entity sent by the client.
                // deleteGeneralParameterByID below needs only the id.
                this.dataServerLogic.deleteGeneralParameter(generalParameter);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Deletes a general parameter
        /// </summary> 
        /// <param name="id">General parameter id. This integer value is used to identify the parameter</param>
        public void deleteGeneralParameterByID(long id)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerGeneralParameterId, id));

                // The id is passed through as given, with no range check at this layer.
                this.dataServerLogic.deleteGeneralParameterByID(id);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Get the data server version
        /// </summary> 
        /// <returns>Data server version</returns>
        public VersionInformation getDataServerVersion()
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            // The version comes from the business logic, so a database failure there is reported
            // as a fault and not as an empty version.
            try
            {
                VersionInformation version = this.dataServerLogic.getVersion();

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return version;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Get the data server type
        /// </summary> 
        /// <returns>FULL or SERVER</returns>
        public string getDataServerType()
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                // The type is worked out from the command line options this instance was started
                // with, so it stays the same for the life of the service.
                string type = this.dataServerLogic.getDataServerType(this.serviceOptions);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return type;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Gets the attribute data fields of a given part specified by its identification number.
        /// </summary>
        /// <param name="theoreticalPartID">Theoretical part ID. This integer value is used to identify a theoretical part</param>
        /// <returns>Attribute data fields</returns>
        public List<string> getPartAttributes(long theoreticalPartID)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                // The part id is logged before the call so that faults can be traced back to the
                // part that was asked for.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, theoreticalPartID));

                List<string> attributes = this.theoreticalPartsLogic.getPartAttributes(theoreticalPartID);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return attributes;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Get part information list by partName
        /// </summary>
        /// <param name="partName">Name of the part</param>
        /// <returns></returns>
        public List<PartInfo> getPartInfoByName(string partName)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                // The name is logged as given, so a null name appears as an empty value in the log
                // entry.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));

                // Whatever the business logic returns is passed through unchanged, including an
                // empty list when no part matches the name.
                var partInfoList = theoreticalPartsLogic.getPartInfoListByName(partName);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return partInfoList;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Get part information image by part's ID
        /// </summary>
        /// <param name="id">Theoretical part ID. This integer value is used to identify a theoretical part</param>
        /// <returns></returns>
        public PartInfo getPartInfoImageByID(long id)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, id));

                // This calls getPartInfoByID. The name of this service operation says image, but
                // the work is done by this call.
                var partInfo = this.theoreticalPartsLogic.getPartInfoByID(id);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return partInfo;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// GetTheoreticalData.
        /// </summary>
        /// <param name="id">Theoretical part ID. This integer value is used to identify a theoretical part</param>
        /// <returns>Theoretical part information</returns>
        public THEORETICAL_PARTS getTheoreticalData(long id)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, id));

                THEORETICAL_PARTS theoreticalPart = this.theoreticalPartsLogic.getTheoreticalPart(id);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                return theoreticalPart;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Update theoretical data
        /// </summary>
        /// <param name="theoreticalPart">Theoretical part entity</param>
        public void updateTheoreticalData(THEORETICAL_PARTS theoreticalPart)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            try
            {
                // Reading ID throws a NullReferenceException when the entity is null. That lands
                // in the general catch and reaches the client as an internal error fault, not a
                // business status.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, theoreticalPart.ID));

                // The whole entity is handed to the business logic. Only its ID is logged, so the
                // other field values do not appear in the log.
                this.theoreticalPartsLogic.updateTheoreticalPart(theoreticalPart);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Add new theoretical data
        /// </summary>
        /// <param name="theoreticalPart">Theoretical part entity</param>
        /// <returns>Theoretical part ID</returns>
        public long addTheoreticalData(THEORETICAL_PARTS theoreticalPart)
        {
            string logTag = string.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logTag);

            // Log the enter into the service api
            this.logger.LogServiceAPIEnter(logTag);

            // The add and the reading of the ID sit inside one try block, so a failure in either
            // one is reported to the client as a fault and never as a partial result.
            try
            {
                // The ID logged here is the one the client sent, before the add, and it may not
                // yet be the final one.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, theoreticalPart.ID));

                // The saveTheoreticalEachTime flag from the command line options controls how the
                // business logic stores the part. Every add made by this instance uses the same
                // setting.
                this.theoreticalPartsLogic.addTheoreticalPart(theoreticalPart, this.serviceOptions.saveTheoreticalEachTime);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                // The ID is read from the same entity object after the add call, so the value
                // returned is whatever ID that object holds once the business logic has finished
                // with it.
                return theoreticalPart.ID;
            }
            catch (DataServerException e)
            {
                logger.LogError(e.Message, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = e.Message;
                fault.Status = e.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);

                // Log the exit from the service api
                this.logger.LogServiceAPIExit(logTag);

                this.logger.LogExit(logTag);

                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        #endregion " Service Methods "
    }
}
