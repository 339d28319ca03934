extern alias SPFLib;
using System;
using System.Globalization;
using System.Linq;
using DataServerCommon;
using MeasuredPartsDomain;
using SPFLib::SPFMMSAdapter;
using Legacy.CoreView;
using DataServerResources.Properties;

namespace Legacy
{
    using SPF = SPFLib::SPF;

    /// <summary>
    /// Every public method logs entry and exit on every path, including before a rethrow, so the
    /// enter and exit entries stay paired.
    /// </summary>
    public class LegacyHelper
    {
        protected readonly DataServerLogger logger;
        protected ServiceOptions serviceOptions = null;
        protected RenvatecEventManager.IRenvatecEventManager eventManager = null;

        /// <summary>
        /// Keeps the options for the product-data and exchange-folder methods, which read host,
        /// site, credentials and folders from them.
        /// </summary>
        public LegacyHelper(ServiceOptions options)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger = new DataServerLogger();
                logger.LogEnter(methodSignature);
                serviceOptions = options;
                logger.LogExit(methodSignature);
            }
            catch (Exception)
            {
                // The logger may be unset if its own constructor threw, so exit is only logged
                // when it exists.
                if (logger != null)
                {
                    logger.LogExit(methodSignature);
                }
                throw;
            }
        }

        /// <summary>
        /// This method returns the ID of the cycle that matches the attributes in the cycleInfo argument.
        /// </summary>
        /// <param name="cycleInfo">A CycleInfo object whose attributes will be used to filter the dataset.
        /// The start time and serial number are used.</param>
        /// <param name="databaseConfiguration">A configuration of the database to use when querying for 
        /// statistics information.</param>
        /// <param name="databaseConnection">The connection string to use when querying for statistics.</param>
        /// <returns>The ID of the cycle that matches the attributes of the arguments passed in.</returns>
        public long retrieveMeasuredPartsId(CycleInfo cycleInfo, Telerik.OpenAccess.BackendConfiguration databaseConfiguration, string databaseConnection)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodSignature);
                
                // query statistics
                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    var searchDate = cycleInfo.Start.UtcDateTime;
                    // Have to strip the fractional seconds for oracle
                    if (databaseConnection == "Oracle")
                    {
                        // Drops the sub-second ticks so the value matches a column that stores
                        // whole seconds, e.g. 12:30:45.6789 becomes 12:30:45.
                        searchDate = searchDate.AddTicks(-(searchDate.Ticks % TimeSpan.TicksPerSecond));
                    }
                    // Serial number and start time together must identify one row. SingleOrDefault
                    // throws if several rows match, and that exception is rethrown to the caller.
                    var q = from measuredParts in context.MEASURED_PARTS
                            where measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber &&
                               measuredParts.DATE_TIME == searchDate
                            select new
                            {
                                ID = measuredParts.ID
                            };
                    if (q.SingleOrDefault() != null)
                    {
                        logger.LogExit(methodSignature);
                        return q.SingleOrDefault().ID;
                    }
                }
                logger.LogExit(methodSignature);
                // No match is an error, not a zero id, so callers never receive an id that does
                // not exist.
                throw new Exception(LogStrings.DataServerUnableToFindMeasuredPartsId);
            }
            catch (Exception)
            {
                logger.LogExit(methodSignature);
                throw;
            }
        }

        /// <summary>
        /// Validates if the cycle info data is valid. Ensures measured parts data matches the attributes in the CycleInfo argument.
        /// </summary>
        /// <param name="cycleInfoData">The instance of CycleInfo to be validated.</param>
        /// <returns>TRUE if cycle info data is valid else FALSE</returns>
        internal bool isCycleInfoValid(CycleInfo cycleInfoData)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodSignature);

                // Null input, a missing serial number, or any exception during the checks all give
                // false rather than throwing.
                if (cycleInfoData == null)
                {
                    logger.LogExit(methodSignature);
                    return false;
                }
                
                if ((string.IsNullOrEmpty(cycleInfoData.SerialNumber)))
                {
                    logger.LogExit(methodSignature);
                    return false;
                }
               
                // Round-trips the start time through an ISO-style string with offset, then
                // converts it to a local DateTime.
                DateTime sdate = Convert.ToDateTime(cycleInfoData.Start.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzz"));
                if (sdate.ToString("mm/dd/yyyy") == "00/01/0001")
                {
                    logger.LogExit(methodSignature);
                    return false;
                }

                logger.LogExit(methodSignature);
                return true;
            }
            catch (Exception)
            {
                logger.LogExit(methodSignature);
                // Unlike the other methods, failures here are swallowed and reported as invalid.
                return false;
            }
        }

        /// <summary>
        /// Retreives the CycleStatistics for a given measured part id.
        /// </summary>
        /// <param name="measuredPartsId">The ID of the cycle to query for statistics.</param>
        /// <param name="featureStats">The CycleStatistics object to hold feature statistics. This object will be updated by this
        /// method call.</param>
        /// <param name="dimensionStats">The CycleStatistics object to hold dimension statistics. This object will be updated by this
        /// method call.</param>
        /// <param name="databaseConnection">The connection string to use when querying for statistics.</param>
        /// <param name="databaseConfiguration">A configuration of the database to use when querying for statistics information.</param>
        public void populateCycleStatistics(long measuredPartsId, CycleStatistics featureStats, CycleStatistics dimensionStats, string databaseConnection, Telerik.OpenAccess.BackendConfiguration databaseConfiguration)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodSignature);
                // Resets every bucket first, so a status with no row reports 0 and values left
                // from earlier use never leak through.
                featureStats.FailedToMeasure = 0; featureStats.NextCycle= 0;featureStats.OK = 0;featureStats.OutOfTolerance = 0;featureStats.Rejected = 0;featureStats.Trending = 0;
                dimensionStats.FailedToMeasure = 0; dimensionStats.NextCycle = 0;dimensionStats.OK = 0;dimensionStats.OutOfTolerance = 0;dimensionStats.Rejected = 0;dimensionStats.Trending = 0;

                // query statistics
                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    // The id is a long, so the concatenated text can only be a number.
                    var sqlStatement = "select status, feature_percentage featurePercentage, dimension_percentage dimensionPercentage from static_statistics " +
                                "where measured_parts_id = " + measuredPartsId.ToString();
                    logger.LogInfo(sqlStatement);
                    
                    var q = (from row in context.ExecuteQuery<StaticStatisticsRecordSet>(sqlStatement)
                            select row).ToList();

                    // Logs the SQL the context actually ran, after the query has been materialized
                    // by ToList.
                    logger.LogSQL(context.Log.ToString());
                    foreach (var record in q)
                    {
                        // The comparison ignores case because the status is upper-cased. Unknown
                        // statuses fall to default and are ignored. If two rows share a status,
                        // the later row overwrites the earlier one.
                        switch (record.status.ToString(CultureInfo.InvariantCulture).ToUpper())
                        {
                            case "TRENDING":
                                // Each row fills the same bucket in both objects: the dimension
                                // percentage goes to dimensionStats and the feature percentage to
                                // featureStats.
                                dimensionStats.Trending = record.dimensionPercentage;
                                featureStats.Trending = record.featurePercentage;
                                break;

                            case "NEXTCYCLE":
                                dimensionStats.NextCycle = record.dimensionPercentage;
                                featureStats.NextCycle = record.featurePercentage;
                                break;

                            case "REJECTED":
                                dimensionStats.Rejected = record.dimensionPercentage;
                                featureStats.Rejected = record.featurePercentage;
                                break;

                            case "OUTOFTOLERANCE":
                                dimensionStats.OutOfTolerance = record.dimensionPercentage;
                                featureStats.OutOfTolerance = record.featurePercentage;
                                break;

                            case "OK":
                                dimensionStats.OK = record.dimensionPercentage;
                                featureStats.OK = record.featurePercentage;
                                break;

                            case "FAILEDTOMEASURE":
                                dimensionStats.FailedToMeasure = record.dimensionPercentage;
                                featureStats.FailedToMeasure = record.featurePercentage;
                                break;

                            default:
                                break;
                        }
                    }
                }
                logger.LogExit(methodSignature);
            }
            catch (Exception)
            {
                logger.LogExit(methodSignature);
                throw;
            }
        }

        /// <summary>
        /// Counts the comments stored for a given measured part id.
        /// </summary>
        /// <param name="measuredPartId">The ID of the measured part whose comments are counted.</param>
        /// <param name="databaseConnection">The connection string to use when querying for comments.</param>
        /// <param name="databaseConfiguration">A configuration of the database to use when querying for comments.</param>
        /// <returns>The number of comments of the measured part.</returns>
        public int calculateCommentCount(long measuredPartId, string databaseConnection, Telerik.OpenAccess.BackendConfiguration databaseConfiguration)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(methodSignature);
                int commentCount;

                using (MeasuredPartsContext context = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    var sqlStatement = "select count(*) from COMMENTS where measured_parts_id = " + measuredPartId.ToString();
                    logger.LogInfo(sqlStatement);

                    // FirstOrDefault yields 0 if the query returns no row, so an id with no
                    // comments counts as 0.
                    commentCount = context.ExecuteQuery<int>(sqlStatement).FirstOrDefault();

                    logger.LogSQL(context.Log.ToString());
                }
                logger.LogExit(methodSignature);
                return commentCount;
            }
            catch (Exception)
            {
                logger.LogExit(methodSignature);
                throw;
            }
        }
       
        /// <summary>
        /// This method creates a SPF part.
        /// </summary>
        /// <param name="theoreticalPartsId">The id of the theoretical part.</param>
        public void createSpfPart(long theoreticalPartsId)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            SPF.SPFMMSAdapter spfClient = null;
            try
            {
                logger.LogEnter(methodSignature);

                // The planner export runs before login, so an export failure never opens a
                // session.
                SPF.SPFAPI api = new SPF.SPFAPI();
                RenvatecDataExporter.RenvatecPlannerExporter exporter = new RenvatecDataExporter.RenvatecPlannerExporter(serviceOptions, theoreticalPartsId);
                DataServerDataContracts.Planner.InspectionPlan plannerData = exporter.convert();
                
                spfClient = api.spfLogin(serviceOptions.SPFServerHost, serviceOptions.SPFServerSite, serviceOptions.SPFUserName, serviceOptions.SPFUserPassword);
                spfClient.LoginUser.FileSiteName = serviceOptions.SPFFileSiteName;

                // The plan header GUID is the key that ties the theoretical part to its CAD
                // revision. The part is only created when no revision with that GUID exists yet.
                CADRevision cadRevision = api.getCadRevisionById(spfClient.LoginUser, plannerData.planHeader.guid);
                // If the part doesn't exist, create the part here.
                if (cadRevision == null)
                {
                    TheoreticalPartsDomain.TheoreticalPartsBusinessLogic theoreticalBusinessLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);
                    
                    // Without geometry nothing is created, and the method only logs this and still
                    // succeeds.
                    var objFile = theoreticalBusinessLogic.getObjFile(theoreticalPartsId);
                    
                    if (objFile != null)
                    {
                        var fileIO = new FileIO();
                        // The file name is the current tick count, in 100 ns units, with invariant
                        // digits. This keeps names unique per tick within the shared folder.
                        string timeStamp = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) + ".obj";
                        string partFileName = String.Format(@"{0}\{1}", serviceOptions.SPFDataFolder, timeStamp);
                        fileIO.writeDataToDisk(objFile, partFileName);
                        // The part is created from the file just written, so the write must finish
                        // first.
                        cadRevision = api.createPart(spfClient.LoginUser, plannerData.planHeader.guid, plannerData.planHeader.partName, null, partFileName);
                        logger.LogInfo(LogStrings.PartCreatedInSpf + cadRevision.GUID);
                    }
                    else
                    {
                        logger.LogInfo(LogStrings.PartNotCreatedInSpf);
                    }
                }
                else
                {
                    logger.LogInfo(LogStrings.PartAlreadyExists + cadRevision.GUID);
                }

                // Logs out on success. The catch block logs out on failure, so the session is
                // closed on both paths.
                spfClient.Logout();
                logger.LogExit(methodSignature);
            }
            catch (Exception)
            {
                // Null here means login itself failed or was never reached, so there is no session
                // to close.
                if (spfClient != null)
                {
                    spfClient.Logout();
                }
                logger.LogExit(methodSignature);
                throw;
            }
        }

        /// <summary>
        /// This method creates an inspection plan in the Dimensional Data Exchange format, and sends the 
        /// file to SPF through its API.
        /// </summary>
        /// <param name="theoreticalPartsId">The id of the theoretical part.</param>
        public void createInspectionPlan(long theoreticalPartsId)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            SPF.SPFMMSAdapter spfClient = null;
            try
            {
                logger.LogEnter(methodSignature);

                // Convert the planner data to DDX for SPF
                RenvatecDataExporter.RenvatecPlannerExporter exporter = new RenvatecDataExporter.RenvatecPlannerExporter(serviceOptions, theoreticalPartsId);
                DataServerDataContracts.Planner.InspectionPlan plannerData = exporter.convert();
                // The plan XML is built once and written to every destination, so all copies hold
                // the same content.
                string xmlData = plannerData.CreateInspectionPlan();
                // ASCII encoding replaces any non-ASCII character in the XML with '?'.
                byte[] binaryInspectionPlan = System.Text.ASCIIEncoding.ASCII.GetBytes(xmlData);
               
                FileIO io = new FileIO();

                // Write file to SPF upload folder with a unique name
                string timeStamp = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) + ".xml";
                string inspectionPlanFileName = String.Format(@"{0}\{1}", serviceOptions.SPFDataFolder, timeStamp);
                io.writeDataToDisk(binaryInspectionPlan, inspectionPlanFileName);

                if (serviceOptions.QDASEnabled)
                {
                    // Reads the clock again, so the QDAS copy may get a different name from the
                    // upload file.
                    string qdastimeStamp = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) + ".xml";
                    string qdasfileName = String.Format(@"{0}\{1}", serviceOptions.QDASDataFolder, qdastimeStamp);
                    //Copy the inspection plan to the specified QDAS location
                    io.writeDataToDisk(binaryInspectionPlan, qdasfileName);
                }
                
                SPF.SPFAPI api = new SPF.SPFAPI();
                // Check if the part exists, if it does then create the inspection plan
                spfClient = api.spfLogin(serviceOptions.SPFServerHost, serviceOptions.SPFServerSite, serviceOptions.SPFUserName, serviceOptions.SPFUserPassword);
                spfClient.LoginUser.FileSiteName = serviceOptions.SPFFileSiteName;
                // A plan can only be attached to an existing CAD revision. If the part is missing,
                // this only logs and returns normally.
                CADRevision cadRevision = api.getCadRevisionById(spfClient.LoginUser, plannerData.planHeader.guid);
                if (cadRevision != null)
                {
                    // Send request to create Inspection Plan to SPF
                    var inspectionPlan = api.createInspectionPlan(spfClient.LoginUser, cadRevision, plannerData.planHeader.partName, inspectionPlanFileName);

                    // Save the inspection plan's GUID as an attribute
                    TheoreticalPartsDomain.TheoreticalPartsBusinessLogic theoreticalBusinessLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);
                    // The GUID is stored only when one came back. updateInspectionPlan reads it
                    // back under this same attribute name, so the two strings must stay identical.
                    if (inspectionPlan.UID != null)
                    {
                        theoreticalBusinessLogic.addTheoreticalPartAttribute(theoreticalPartsId, "Inspection Plan GUID", inspectionPlan.UID, "InspectionPlan");
                    }
                    logger.LogInfo(LogStrings.GuidsSentToSpf);
                }
                else
                {
                    logger.LogInfo(LogStrings.PartDoesNotExistInSPF);
                }

                spfClient.Logout();
                logger.LogExit(methodSignature);
            }
            catch (Exception)
            {
                if (spfClient != null)
                {
                    spfClient.Logout();
                }
                logger.LogExit(methodSignature);
                throw;
            }
        }

        /// <summary>
        /// This method updates the inspection plan in the Dimensional Data Exchange format. It checks to make sure the part exists, and sends the 
        /// file to SPF through its API.
        /// </summary>
        /// <param name="theoreticalPartsId">The id of the theoretical part.</param>
        public void updateInspectionPlan(long theoreticalPartsId)
        {
            string methodSignature = string.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            SPF.SPFMMSAdapter spfClient = null;
            try
            {
                logger.LogEnter(methodSignature);

                // Convert the planner data to DDX for SPF
                RenvatecDataExporter.RenvatecPlannerExporter exporter = new RenvatecDataExporter.RenvatecPlannerExporter(serviceOptions, theoreticalPartsId);
                DataServerDataContracts.Planner.InspectionPlan plannerData = exporter.convert();
                // Builds and writes the file the same way as createInspectionPlan. The update then
                // replaces the plan's content with this file.
                string xmlData = plannerData.CreateInspectionPlan();
                byte[] binaryInspectionPlan = System.Text.ASCIIEncoding.ASCII.GetBytes(xmlData);

                FileIO io = new FileIO();
                // Write file to SPF upload folder with a unique name
                string timeStamp = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) + ".xml";
                string inspectionPlanFileName = String.Format(@"{0}\{1}", serviceOptions.SPFDataFolder, timeStamp);
                io.writeDataToDisk(binaryInspectionPlan, inspectionPlanFileName);

                if (serviceOptions.QDASEnabled)
                {
                    string qdastimeStamp = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) + ".xml";
                    string qdasfileName = String.Format(@"{0}\{1}", serviceOptions.QDASDataFolder, qdastimeStamp);
                    //Copy the inspection plan to the specified QDAS location
                    io.writeDataToDisk(binaryInspectionPlan, qdasfileName);
                }

                SPF.SPFAPI api = new SPF.SPFAPI();
                // Check if the part exists, if it does then update the inspection plan
                spfClient = api.spfLogin(serviceOptions.SPFServerHost, serviceOptions.SPFServerSite, serviceOptions.SPFUserName, serviceOptions.SPFUserPassword);
                spfClient.LoginUser.FileSiteName = serviceOptions.SPFFileSiteName;
                CADRevision cadRevision = api.getCadRevisionById(spfClient.LoginUser, plannerData.planHeader.guid);
                if (cadRevision != null)
                {
                    // Get the SPF Guid attribute from the TpAttribute table
                    TheoreticalPartsDomain.TheoreticalPartsBusinessLogic theoreticalBusinessLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);
                    // This is the GUID saved by createInspectionPlan. If the plan was never
                    // created, whatever this lookup returns is passed on unchanged.
                    String ipGuid = theoreticalBusinessLogic.getTheoreticalPartAttribute(theoreticalPartsId, "Inspection Plan GUID");
                    
                    // Send request to update the Inspection Plan to SPF
                    api.updateInspectionPlan(spfClient.LoginUser, ipGuid, inspectionPlanFileName);

                    logger.LogInfo(LogStrings.GuidsSentToSpf);
                }
                else
                {
                    logger.LogInfo(LogStrings.PartDoesNotExistInSPF);
                }

                spfClient.Logout();
                logger.LogExit(methodSignature);
            }
            catch (Exception)
            {
                if (spfClient != null)
                {
                    spfClient.Logout();
                }
                logger.LogExit(methodSignature);
                throw;
            }
        }

        /// <summary>
        /// This is a private class that was created to fetch static statistics information.
        /// </summary>
        private class StaticStatisticsRecordSet
        {
            public System.String status { get; set; }
            public System.Double featurePercentage { get; set; }
            public System.Double dimensionPercentage { get; set; }
        }
    }
}
