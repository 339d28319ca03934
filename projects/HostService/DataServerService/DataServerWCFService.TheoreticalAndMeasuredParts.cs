/*
 * Exposes theoretical-part and measured-part operations over WCF by forwarding each call to
 * theoreticalPartsLogic or measuredPartsLogic and turning every failure into a
 * FaultException<DataServerFault>. Every method follows the same sequence: build one log message
 * from the reflected type and method name, log entry, log the parameters, call the logic layer,
 * then log exit and return. A DataServerException keeps its own message and status in the fault.
 * Any other exception is logged in full and replaced by a generic message with status
 * DataServerFaultStatus.An. The methods read the shared logger, theoreticalPartsLogic and
 * measuredPartsLogic members and never assign them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using DataServerException = DataServerCommon.DataServerException;
using LogStrings = DataServerResources.Properties.LogStrings;

namespace DataServerService
{
    /// <summary>
    /// The service class contains all the WCF API code.
    /// </summary>
    public partial class DataServerWCFService : IDataServerWCFService
    {
        /// <summary>
        /// Deletes a theoretical part by id through theoreticalPartsLogic. It returns nothing on
        /// success, so a client learns of a failure only through the FaultException thrown from one
        /// of the two catch blocks.
        /// </summary>
        public void deleteTheoreticalData(long id)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            // The reflection lookups and this format are done once per call. The result is reused
            // on the enter, exit and error paths, so every log line of one request carries
            // identical text.
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            // Argument 0 is the reflected type's full name, or an empty string when ReflectedType
            // is null, and argument 1 is the method name. For this method those are the class's
            // full name and deleteTheoreticalData.
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            // Entry is logged twice, first to the general channel and then to the service API
            // channel. Each exit path below logs the matching pair in reverse order, service API
            // first, so the pairs nest.
            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            // Exit logging is repeated inside the try and inside each catch rather than placed in
            // a finally block. Any new return or throw path added here must log both exits itself
            // to keep enter and exit balanced.
            try
            {
                // Parameters are logged inside the try, so a failure while formatting them is also
                // turned into a fault by the catches below.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, id));
                this.theoreticalPartsLogic.deleteTheoreticalPart(id);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
            }
            catch (DataServerException ex)
            {
                // Domain errors are logged with their own message, and the exception object is
                // passed along with it.
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                // The fault copies the exception's message and status unchanged, so the client
                // sees the same status that the code which threw it chose.
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                // A throw from inside a catch block is not caught by a later catch of the same try
                // statement. This typed fault therefore leaves the method as it is, and the catch
                // (Exception) below never replaces it with the generic one.
                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                // Any other exception, including a NullReferenceException from parameter logging
                // or from the logic call, is logged with the exception object. Its text is not
                // placed in the fault sent to the client.
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                // The client message is the two resource strings joined by a single space. The
                // status is DataServerFaultStatus.An whatever the exception type was.
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                // Both catch blocks end by throwing, so after an error the method never returns
                // normally.
                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Stores a binary for the theoretical part identified by partName and revision, forwarding
        /// all five arguments in the order received.
        /// </summary>
        public void addTheoreticalBinary(string partName, string revision, byte[] binary, string binaryName, string binaryType)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // The name, revision, binary name and binary type are logged, but the byte array
                // is not, so log size does not depend on the binary's length.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerRevision, revision));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBinaryName, binaryName));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBinaryType, binaryType));
                // No argument is checked in this method. The logic layer's handling of null or
                // empty values decides the outcome, and a DataServerException it throws reaches
                // the client with its own status.
                this.theoreticalPartsLogic.addTheoreticalBinary(partName, revision, binary, binaryName, binaryType);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Returns the stored bytes of a named binary for one part revision and reports the
        /// binary's type through the out parameter. On failure a FaultException is thrown instead
        /// of a result.
        /// </summary>
        public byte[] getTheoreticalBinary(string partName, string revision, string binaryName, out string binaryType)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);
            // An out parameter is unassigned on entry. Assigning null here lets the code below
            // read it for logging and pass it by ref, since both need a definitely assigned
            // variable.
            binaryType = null;

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerRevision, revision));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBinaryName, binaryName));
                // binaryType is an out parameter; it is logged before the lookup, so the value sent
                // back to the client is not logged.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBinaryType, binaryType));

                // binaryType is passed on by reference, so the value the logic layer writes back is
                // what the client receives. The parameter log above records only the value before
                // the lookup.
                var data = this.theoreticalPartsLogic.getTheoreticalBinary(partName, revision, binaryName, ref binaryType);

                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                // data is whatever the logic layer returned and is passed back without a null
                // check, so a null array is returned as null rather than turned into a fault.
                return data;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Fetches binary bytes by numeric id alone, without the part name, revision, binary name
        /// or out type that getTheoreticalBinary uses.
        /// </summary>
        public byte[] getTheoreticalBinaryByID(long theoreticalBinaryID)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // Only the id is logged; the returned bytes are never written to the log by this
                // method.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBinaryId, theoreticalBinaryID));
                var data = this.theoreticalPartsLogic.getTheoreticalBinaryByID(theoreticalBinaryID);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                return data;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Passes a whole PartInfo to the logic layer to update a part image. It returns nothing,
        /// so success is signalled only by the absence of a fault.
        /// </summary>
        public void updatePartImage(PartInfo partInfo)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // string.Format turns a null argument into an empty string and otherwise uses the
                // object's ToString result. This line therefore does not throw when partInfo is
                // null, and the logic layer receives the null.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartInfo, partInfo));
                this.theoreticalPartsLogic.updatePartImage(partInfo);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
            }
            catch (DataServerException ex)
            {
                // Here null is passed in place of the exception object, as in deletePartImage,
                // whereas the other DataServerException handlers in this class pass ex.
                this.logger.LogError(ex.Message, null);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Deletes a part image by a long id. The id is logged with the DataServerTheoreticalPartId
        /// label, the same label deleteTheoreticalData uses.
        /// </summary>
        public void deletePartImage(long id)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTheoreticalPartId, id));
                // What happens for an id that matches no image is decided entirely by
                // deletePartImage in the logic layer, because this method adds no check of its
                // own.
                this.theoreticalPartsLogic.deletePartImage(id);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, null);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Returns the PartInfo list the logic layer produces for partName and forwards
        /// includeImage unchanged.
        /// </summary>
        public List<PartInfo> getPartInfoList(string partName, bool includeImage)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerIncludeImage, includeImage));
                // The logic method takes its arguments in the opposite order, flag first and name
                // second. Because bool and string are not convertible, swapping them by mistake
                // would not compile.
                List<PartInfo> data = this.theoreticalPartsLogic.getPartInfoList(includeImage, partName);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                return data;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Returns the PartInfo list for a part name from getPartListImages. Unlike
        /// getPartInfoList, it takes no includeImage flag to pass on.
        /// </summary>
        public List<PartInfo> getPartListImages(string partName)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            string targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            string message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                // The list is returned exactly as the logic layer built it; this method neither
                // filters it nor checks it for null.
                List<PartInfo> data = this.theoreticalPartsLogic.getPartListImages(partName);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                return data;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Returns the image of one part revision as a DataServerBinary built by the logic layer,
        /// looked up by name and revision rather than by id.
        /// </summary>
        public DataServerBinary getPartImage(string partName, string revision)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            string targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            string message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerRevision, revision));
                DataServerBinary data = this.theoreticalPartsLogic.getPartImage(partName, revision);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                return data;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Converts a client-supplied GUID string into the numeric id of a theoretical part. The
        /// string is parsed here, so the logic layer only ever receives a parsed Guid.
        /// </summary>
        public long getTheoreticalPartIdByGuid(string stringGuid)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // The raw string is logged before parsing, so an invalid value still appears in
                // the log ahead of the error.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerGUID, stringGuid));
                Guid guid;
                // Guid.TryParse returns false for null, empty or malformed text, for example
                // "abc". It accepts common forms such as 32 hex digits with or without hyphens and
                // braces.
                if (!Guid.TryParse(stringGuid, out guid))
                {
                    // This exception is thrown inside the try, so the first catch below logs it
                    // and sends the client the DataServerInvalidGuid message with status
                    // DataServerFaultStatus.Va. The logic layer is never called.
                    throw new DataServerException(Resources.DataServerInvalidGuid, DataServerFaultStatus.Va);
                }
                // The id from the logic layer is returned unchanged; any DataServerException it
                // raises, for example when no part has this GUID, follows the same typed-fault
                // path.
                long data = this.theoreticalPartsLogic.getTheoreticalPartIdByGuid(guid);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                return data;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }
        /// <summary>
        /// Returns one MEASURED_PARTS entity by id from measuredPartsLogic, using the same logging
        /// and fault handling as the theoretical-part methods.
        /// </summary>
        public MEASURED_PARTS getMeasuredData(long id)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // The id is logged with the DataServerMeasuredPartId label so that measured and
                // theoretical lookups can be told apart in the log.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMeasuredPartId, id));
                MEASURED_PARTS part = this.measuredPartsLogic.getMeasuredPart(id);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                return part;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Deletes a measured part by id. It has the same shape as deleteTheoreticalData but uses
        /// the measured-part label and measuredPartsLogic.
        /// </summary>
        public void deleteMeasuredData(long id)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMeasuredPartId, id));
                this.measuredPartsLogic.deleteMeasuredPart(id);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Adds a measured part and returns measuredPart.ID, read after addMeasuredPart completes.
        /// Any value the logic layer sets on the object during the add is what the client receives.
        /// </summary>
        public long addMeasuredData(MEASURED_PARTS measuredPart)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // The logged ID is the value before the add. A null measuredPart fails here with a
                // NullReferenceException, which the generic catch turns into the
                // DataServerUnableToCompleteRequest fault.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMeasuredPartId, measuredPart.ID));
                this.measuredPartsLogic.addMeasuredPart(measuredPart);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                // Reading the ID only after the add returns means that, if the add throws, no id
                // is returned and the client gets a fault instead.
                return measuredPart.ID;
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Updates an existing measured part and returns nothing, so a DataServerException from the
        /// logic layer is the only way a rejected update reaches the client with a specific status.
        /// </summary>
        public void updateMeasuredData(MEASURED_PARTS measuredPart)
        {
            // Logging current method's name is time consuming operation, so the massage to log is build once.
            var targetMethodName = MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string logFormat = LogStrings.DataServerAPIBaseFormat;
            var message = string.Format(logFormat, targetMethodName, MethodInfo.GetCurrentMethod().Name);

            this.logger.LogEnter(message);
            this.logger.LogServiceAPIEnter(message);

            try
            {
                // As in addMeasuredData, reading ID means a null argument never reaches
                // updateMeasuredPart and ends in the generic fault instead.
                this.logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMeasuredPartId, measuredPart.ID));
                this.measuredPartsLogic.updateMeasuredPart(measuredPart);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
            }
            catch (DataServerException ex)
            {
                this.logger.LogError(ex.Message, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = ex.Message, Status = ex.status };

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                // The generic handler is identical in every method here. A change to the
                // client-facing message or status must be made in all of them to keep one fault
                // format across the service.
                this.logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                this.logger.LogServiceAPIExit(message);
                this.logger.LogExit(message);
                DataServerFault fault = new DataServerFault { Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile), Status = DataServerFaultStatus.An };

                throw new FaultException<DataServerFault>(fault);
            }
        }
    }
}
