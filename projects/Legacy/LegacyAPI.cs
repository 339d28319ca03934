using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using DataServerCommon;
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using Legacy.DataFilter;
using DataType = Legacy.CoreView.DataType;

using DataServerResources.Properties;

using RenvatecEventManager;

namespace Legacy
{
    /// <summary>
    /// Facade that logs entry and exit around every call and forwards the work to CoreViewHelper or
    /// DataFilterHelper. It holds no state of its own besides those helpers, the options and the
    /// event bus. Each public method follows one pattern: build the method tag, log enter, call the
    /// helper, log exit, return. On an exception it logs exit and rethrows unchanged, so no error
    /// is swallowed or converted into a status here.
    /// </summary>
    public class LegacyAPI
    {
        /// <summary>
        /// Logger to used for logging information, warnings, errors, etc.
        /// </summary>
        protected readonly DataServerLogger logger;

        /// <summary>
        /// Service cetains different options that are saved during startup of application.
        /// Stores such information as connection strings.  Also, passes through credentials used for
        /// WCF calls made to other parts of the program.
        /// </summary>
        private ServiceOptions serviceOptions;

        #region Event Bus Variable

        /// <summary>
        /// Event bus used to get instance of logger used for imports/exports,
        /// connections to database, etc.
        /// </summary>
        private EventBus eventBus;
        #endregion

        /// <summary>
        /// Used to hand all related core view APIs.
        /// </summary>
        private CoreViewHelper coreViewHelper;

        /// <summary>
        /// Used to hand all related data filtering information.
        /// </summary>
        private DataFilterHelper dataFilterHelper;

        /// <summary>
        /// The eventBusManager parameter is optional. When it is omitted, the null is passed
        /// straight on to CoreViewHelper; DataFilterHelper never receives the event bus. The logger
        /// is created first so that both helper constructors run inside a logged scope.
        /// </summary>
        public LegacyAPI(ServiceOptions options, EventBus eventBusManager = null)
        {
            // MethodBase.GetCurrentMethod().ReflectedType can be null, so the class name falls
            // back to an empty string. This keeps the format call from being handed a null. The
            // resulting string tags the enter and exit log lines, and every public method builds
            // its own copy the same way.
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            // Enter and exit are logged in pairs on both paths. Logging exit again before the
            // rethrow means a failed construction still closes its entry in the log.
            try
            {
                // Create logger instance and log initial value
                logger = new DataServerLogger();
                // This must come after the logger is assigned. Moving it earlier would throw on a
                // null logger before anything is logged.
                logger.LogEnter(methodStringValue);

                // Setup variables from constructor
                serviceOptions = options;

                // Setup event bus manager for logging use
                eventBus = eventBusManager;

                // Create core view helper instance
                coreViewHelper = new CoreViewHelper(serviceOptions, eventBus);

                // Create data filter helper instance
                dataFilterHelper = new DataFilterHelper(serviceOptions);

                // Log exiting values
                logger.LogExit(methodStringValue);
            }
            catch (Exception)
            {
                // The logger is null here only when the DataServerLogger constructor itself threw.
                // In that case there is nothing to log to, and the original exception still
                // propagates.
                if (logger != null)
                {
                    logger.LogExit(methodStringValue);
                }

                // A bare throw rethrows the original exception with its stack trace intact. The
                // caller sees the real failure point in the helper constructors rather than this
                // catch block.
                throw;
            }
        }
        #region WCF APIs

        #region Core View APIs

        /// <summary>
        /// This is a free text search method that can be used to retrieve information for all
        /// measured parts for a given cell within a given time period that meet the parameters of the search
        /// </summary>
        /// <remarks>By making an empty string for the cell, the search is expanded to all cells in the 
        /// program instead of a single cell. Entering the information for the start and stop date time is 
        /// optional and searching will occur for referenced cells for the last 7 days if not entered</remarks>
        /// <param name="cell">Name of the cell that cycles are to be used in the narrowing of the search (Optional)</param>
        /// <param name="searchText">A textual search query can be entered to find a word anywhere in the recorded measurement 
        /// cycle. (Space Separated)</param>
        /// <param name="startDateTime">The starting time that the search will begin with (Optional)</param>
        /// <param name="endDateTime">The ending time that the search will conclude with (Optional)</param>
        /// <param name="status">Result status information</param>
        /// <returns>List of cycle information that can be retrieved using getFeatures for more detailed information.</returns>
        public List<MeasurementCycle> freeTextSearch(string cell, string searchText, DateTimeOffset startDateTime, DateTimeOffset endDateTime, out StatusInformation status)
        {
            // Both this name lookup and the LogEnter call sit outside the try. A failure in either
            // escapes without a matching exit log.
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            // The try block wraps only the helper call. Its out parameters are passed through
            // untouched, so status is whatever the helper assigned.
            try
            {
                // The empty-cell and default seven-day window rules described above belong to the
                // helper; this method forwards the values as given.
                status = new StatusInformation(); var retVal = coreViewHelper.freeTextSearch(cell, searchText, startDateTime, endDateTime, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                // When the helper throws, the out parameter never reaches the caller, because the
                // exception propagates instead of returning a status.
                logger.LogExit(methodStringValue);

                // The exception is rethrown unchanged. This facade does not translate errors into
                // a StatusInformation value.
                throw;
            }
        }

        /// <summary>
        /// This is a free text search method that can be used to retrieve information for all
        /// measured parts for a given cell within a given time period that meet the parameters of the search, specific
        /// to bundling.
        /// </summary>
        /// <remarks>By making an empty string for the cell, the search is expanded to all cells in the 
        /// program instead of a single cell. Entering the information for the start and stop date time is 
        /// optional and searching will occur for referenced cells for the last 7 days if not entered</remarks>
        /// <param name="cell">Name of the cell that cycles are to be used in the narrowing of the search (Optional)</param>
        /// <param name="searchText">A textual search query can be entered to find a word anywhere in the recorded measurement 
        /// cycle. (Space Separated)</param>
        /// <param name="startDateTime">The starting time that the search will begin with (Optional)</param>
        /// <param name="endDateTime">The ending time that the search will conclude with (Optional)</param>
        /// <param name="partName">Part name for bundling</param>
        /// <param name="bundleSetup">Bundle for bundling</param>
        /// <param name="status">Result status information</param>
        /// <returns>List of cycle information that can be retrieved using getFeatures for more detailed information.</returns>
        public List<MeasurementCycle> freeTextSearchByBundle(string cell, string searchText, DateTimeOffset startDateTime, DateTimeOffset endDateTime, string partName, string bundleSetup, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The bundle variant adds partName and bundleSetup and passes them to the helper
                // in the same order as declared.
                status = new StatusInformation(); var retVal = coreViewHelper.freeTextSearchByBundle(cell, searchText, startDateTime, endDateTime, partName, bundleSetup, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets all the comments associated with a specific cycle
        /// </summary>
        /// <param name="cycleInfo">Cycle that comments are being retrieved for.</param>
        /// <param name="status">Result status information</param>
        /// <returns>List of all comments associated with a cycle information.</returns>
        public List<Comment> getComments(CycleInfo cycleInfo, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This forwards the cycle as given. Comments are looked up by the helper, not
                // filtered here.
                status = new StatusInformation(); var retVal = coreViewHelper.getComments(cycleInfo, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Method to add a comment to a specific cycle
        /// </summary>
        /// <param name="cycleInfo">Cycle that comments are being retrieved for.</param>
        /// <param name="comment">Comment to be associated with the cycle.</param>
        /// <returns>Result status information</returns>
        public StatusInformation addComment(CycleInfo cycleInfo, String comment)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The write result comes back only through the returned status. Unlike the read
                // methods, there is no out parameter here.
                var retVal = coreViewHelper.addComment(cycleInfo, comment);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }
        
        /// <summary>
        /// This is a method to retrieve the most recent cycle for a given cell.
        /// </summary>
        /// <param name="cellInformation">Cell is a group or a single measurement instrument.  A cell is uniquely
        /// identified by the assembly line, group, and cell names.  If any of these are incorrect, then
        /// the query will not retrieve any information for the assumed cell.</param>
        /// <param name="status">Result status information</param>
        /// <returns>Cycle information to use in later queries to get additional information.</returns>
        public CycleInfo getCycleLast(string cellInformation, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The cellInformation string is passed through unparsed. Matching on line, group
                // and cell names happens in the helper.
                status = new StatusInformation(); var retVal = coreViewHelper.getCycleLast(cellInformation, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the cycle information of the cycle prior to the given cycle information.
        /// </summary>
        /// <param name="cycleInfo">Cycle to start search.</param>
        /// <param name="status">Result status information</param>
        /// <returns>Cycle information for the cycle prior this cycle</returns>
        public CycleInfo getCyclePriorTo(CycleInfo cycleInfo, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // Navigation is relative to the given cycle. What the helper returns when no
                // earlier cycle exists is not decided here.
                status = new StatusInformation(); var retVal = coreViewHelper.getCyclePriorTo(cycleInfo, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the cycle information of the cycle after the given cycle information.
        /// </summary>
        /// <param name="cycleInfo">Cycle to start search.</param>
        /// <param name="status">Result status information</param>
        /// <returns>Cycle information for the cycle after this cycle</returns>
        public CycleInfo getCyclePostTo(CycleInfo cycleInfo, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This mirrors getCyclePriorTo, but in the forward direction.
                status = new StatusInformation(); var retVal = coreViewHelper.getCyclePostTo(cycleInfo, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }
        
        /// <summary>
        /// This method is to get the individual features, characteristics, and dimensions
        /// for a given cycle.
        /// </summary>
        /// <param name="cycleInfo">Measurement cycle of which to get the data from.</param>
        /// <param name="status">Result status information</param>
        /// <returns>XML string that contains the features, characteristics, and dimensions.</returns>
        public String getFeatures(CycleInfo cycleInfo, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // Returns the XML as a string. getFeaturesObject is the variant that returns a
                // ResultFile object instead.
                status = new StatusInformation(); var retVal = coreViewHelper.getFeatures(cycleInfo, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// This method is to get the individual features, characteristics, and dimensions
        /// for a given cycle.  No filtering is used, and all XML data is returned.
        /// </summary>
        /// <param name="cycleInfo">Measurement cycle of which to get the data from.</param>
        /// <param name="status">Result status information</param>
        /// <returns>XML string that contains the features, characteristics, and dimensions.</returns>
        public ResultFile getFeaturesObject(CycleInfo cycleInfo, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // Same lookup as getFeatures, but the result is the helper's ResultFile object
                // rather than serialized XML.
                status = new StatusInformation(); var retVal = coreViewHelper.getFeaturesObject(cycleInfo, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the version of the data server
        /// </summary>
        /// <returns>The version information of the data server</returns>
        public VersionInfo getVersion()
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This takes no input and has no out status, so a failure can surface only as an
                // exception.
                var retVal = coreViewHelper.getVersion();

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the statistics for a particular cycle in the given cell
        /// </summary>
        /// <param name="cycleInfo">Information about the cycle that you want to access for information on</param>
        /// <param name="mode">method of collecting the results</param>
        /// <param name="status">Result status information</param>
        /// <returns>The statistics collected for the cycle and cell</returns>
        public CycleStatistics getStatistics(CycleInfo cycleInfo, StatisticsMode mode, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The mode is forwarded unchanged and selects how the helper gathers the results.
                status = new StatusInformation(); var retVal = coreViewHelper.getStatistics(cycleInfo, mode, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Imports a complete cycle
        /// </summary>
        /// <param name="completeCycleXml">An XML object that defines all the contents of the cycle</param>
        /// <returns>The status of the completed cycle import process</returns>
        public StatusInformation insertXmlAfterMeasurement(String completeCycleXml)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The raw XML is handed over unparsed. Validation and import both happen in the
                // helper.
                var retVal = coreViewHelper.insertXmlAfterMeasurement(completeCycleXml);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Imports a single feature for a single measurement
        /// </summary>
        /// <param name="addFeatureXml">An XML object that defines all the contents of the feature being added</param>
        /// <returns>The status of the addition of the feature</returns>
        public StatusInformation addFeature(String addFeatureXml)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This imports one feature from its XML. Any ordering against
                // insertXmlAfterMeasurement and sendEnd is left to the caller and the helper.
                var retVal = coreViewHelper.addFeature(addFeatureXml);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Sends the notification of the end of a measurement cycle
        /// </summary>
        /// <param name="sendEndXml">An XML object that defines all the contents of the end state</param>
        /// <returns>The status of the ending of the measurement</returns>
        public StatusInformation sendEnd(String sendEndXml)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The end-of-cycle XML is forwarded as is, and the returned status reports the
                // outcome.
                var retVal = coreViewHelper.sendEnd(sendEndXml);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Sends the binary Control Plan in <seealso cref="https://en.wikipedia.org/wiki/Microsoft_Access"/> format
        /// </summary>
        /// <param name="binary">The binary sequence of the Control Plan</param>
        /// <param name="model">The model of the control plan that will be loaded onto the system</param>
        /// <param name="version">The version of the control plan loaded onto the system, generated</param>
        /// <returns>The status of the save</returns>
        public StatusInformation sendCtn(byte[] binary, String model, String version)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The byte array is forwarded without a copy or a length check. The model and
                // version pair identifies the stored control plan.
                var retVal = coreViewHelper.sendCtn(binary, model, version);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Deletes a measurement by its cycle information from the database
        /// </summary>
        /// <param name="deleteHeaderXml">An XML object that defines the measurement cycle, delete flag, status</param>
        /// <returns>The status of the delete measurement query</returns>
        public StatusInformation deleteMeasurementCycle(String deleteHeaderXml)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // Deletion is driven entirely by the header XML, which carries the cycle, the
                // delete flag and the status.
                var retVal = coreViewHelper.deleteMeasurementCycle(deleteHeaderXml);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the Control Plan in <seealso cref="https://en.wikipedia.org/wiki/Microsoft_Access"/> format
        /// </summary>
        /// <param name="model">The model of the control plan</param>
        /// <param name="version">The version of the control plan, null if most recent is desired</param>
        /// <param name="status">Result status information</param>
        /// <returns>The control plan in binary format read right from the file</returns>
        public byte[] getCtn(String model, String version, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // A null version is passed through unchanged. The doc comment above says the
                // helper then returns the most recent plan.
                status = new StatusInformation(); var retVal = coreViewHelper.getCtn(model, version, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Checks whether the control plan specified is within the database.  Returns true if already
        /// exists within the database, returns false if control plan can be added.
        /// </summary>
        /// <param name="model">The model of the control plan</param>
        /// <param name="version">The version of the control plan</param>
        /// <param name="status">Result status information</param>
        /// <returns>True if exists, false if otherwise</returns>
        public Boolean checkCtn(String model, String version, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // A true result means the model and version pair already exists. Callers can check
                // this before sendCtn to avoid storing a duplicate.
                status = new StatusInformation(); var retVal = coreViewHelper.checkCtn(model, version, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// List of CTN's currently within the database.
        /// </summary>
        /// <param name="model">The model of the control plan objects to be returned (Can be NULL)</param>
        /// <param name="status">Result status information</param>
        /// <returns>Returns the information CtnInfo about the Control Plans within the database.</returns>
        public List<CtnInfo> listCtns(String model, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // A null model is passed through. The doc comment above says null is accepted,
                // presumably to list plans for all models.
                status = new StatusInformation(); var retVal = coreViewHelper.listCtns(model, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Sends the external file specified to the server using the cycle data's ID.
        /// </summary>
        /// <param name="binary">The data to send</param>
        /// <param name="cycleInfo">cycle information specifying the measurement data to send the file for</param>
        /// <param name="dataType">The type of the data</param>
        /// <param name="description">The description of the binary data</param>
        /// <returns>Status information on the results of the attempted to insert operation</returns>
        public StatusInformation sendExternalData(byte[] binary, CycleInfo cycleInfo, String description, DataType dataType)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The argument order here is binary, cycleInfo, description, dataType, which
                // matches the helper signature. The description is the key later used by
                // getExternalData.
                var retVal = coreViewHelper.sendExternalData(binary, cycleInfo, description, dataType);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Get the External Data from the server by the cycle data's ID.
        /// </summary>
        /// <param name="cycleInfo">cycle information specifying the information the data is to be retrieved for</param>
        /// <param name="description">The description of the external file that will map to external files within database</param>
        /// <param name="status">The results of the operation</param>
        /// <param name="dataType">The type of the data</param>
        /// <returns>The external CTQ data in binary format</returns>
        public byte[] getExternalData(CycleInfo cycleInfo, String description, out StatusInformation status, out DataType dataType)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // Both status and dataType are out values set only by the helper. The description
                // must match the one used when the file was sent.
                status = new StatusInformation(); dataType = default(DataType); var retVal = coreViewHelper.getExternalData(cycleInfo, description, ref status, ref dataType);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the statistics for a particular cell for specified number of cycles for that cell.
        /// </summary>
        /// <param name="cellInformation">cell information</param>
        /// <param name="mode">method of collecting the results</param>
        /// <param name="status">Result status information</param>
        /// <param name="numCycles">specifying the number of cycles with which to collect the historical data for this cell</param>

        /// <returns>The statistics collected for the cycle and cell</returns>
        public CycleStatistics getHistoricalStatistics(string cellInformation, HistoricalStatisticsMode mode, out int numCycles, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // numCycles is an out parameter, so the helper reports it back; the caller does
                // not supply it.
                numCycles = int.MaxValue; status = new StatusInformation(); var retVal = coreViewHelper.getHistoricalStatistics(cellInformation, mode, ref numCycles, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the statistics for a particular cell for specified number of cycles for that cell.
        /// </summary>
        /// <param name="cellInformation">cell information</param>
        /// <param name="mode">method of collecting the results</param>
        /// <param name="status">Result status information</param>
        /// <param name="numCycles">specifying the number of cycles with which to collect the historical data for this cell</param>
        /// <param name="partName">Part name for bundling</param>
        /// <param name="bundleSetup">Bundle for bundling</param>
        /// <returns>The statistics collected for the cycle and cell</returns>
        public CycleStatistics getHistoricalStatisticsByBundle(string cellInformation, HistoricalStatisticsMode mode, out int numCycles, string partName, string bundleSetup, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This is like getHistoricalStatistics, with partName and bundleSetup passed
                // before the status out parameter.
                numCycles = int.MaxValue; status = new StatusInformation(); var retVal = coreViewHelper.getHistoricalStatisticsByBundle(cellInformation, mode, ref numCycles, partName, bundleSetup, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// This method is to get feature information based on the feature name
        /// for a given cycle.
        /// </summary>
        /// <param name="cycleInfo">Measurement cycle of which to get the features from.</param>
        /// <param name="status">Result status information</param>
        /// <param name="featureName">The features for which to retrieve characteristics, and dimensions for (Wild Card Support).</param>
        /// <returns>XML string that contains the features, characteristics, and dimensions.</returns>
        public String getFeature(CycleInfo cycleInfo, out StatusInformation status, String featureName)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The featureName may contain wildcards. Matching is done by the helper.
                status = new StatusInformation(); var retVal = coreViewHelper.getFeature(cycleInfo, ref status, featureName);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the cycle information of the cycle based on the featureName of the measurement.
        /// </summary>
        /// <param name="cycleInfo">Measurement cycle of which to get the features from.</param>
        /// <param name="status">Result status information</param>
        /// <param name="featureName">The features for which to retrieve characteristics, and dimensions for (Wild Card Support).</param>
        /// <returns>XML string that contains the features, characteristics, and dimensions.</returns>
        public ResultFile getFeatureObject(CycleInfo cycleInfo, out StatusInformation status, String featureName)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This returns the ResultFile object form of getFeature for the same wildcard
                // feature name.
                status = new StatusInformation(); var retVal = coreViewHelper.getFeatureObject(cycleInfo, ref status, featureName);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the ranked statistics for the statistic corresponding to the input parameters.
        /// </summary>
        /// <param name="cellName">Cell name in which to obtain the ranked statistics for (Required)</param>
        /// <param name="partName">Part name from which to obtain the ranked statistics for (Optional, consider using * for full wild card support)</param>
        /// <param name="mode">The historic statistical mode (All, OkOnly, NokOnly, LastNOnly, etc.)</param>
        /// <param name="statisticFocus">Use machine for machine orientation or feature for per feature based orientation</param>
        /// <param name="numberOfCycles">The number of cycles to query the database for from the cell (10, 50, 100, etc.) whereas 0 means all cycles available</param>
        /// <param name="numberOfStatistics">The number of ranked statistics to obtain (10, 50, 100, etc.) whereas 0 means all statistics available for all cycles</param>
        /// <param name="status">Result status information</param>
        /// <param name="featureName">Takes in the feature name for the query if the statistic focus is for feature ranking.  This supports wild card syntax for filtering.  Consider using * for full wild card support.</param>
        /// <returns>List of ranked statistics based on the parameters.</returns>
        public List<RankedStatistic> getRankedStatistics(string cellName, string partName, StatisticsMode mode, StatisticFocus statisticFocus, int numberOfCycles, int numberOfStatistics, out StatusInformation status, String featureName)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // A value of 0 for numberOfCycles or numberOfStatistics means all, as documented
                // above. For example, 50 cycles with 0 statistics ranks every statistic from the
                // last 50 cycles. featureName is listed last here, after the status out parameter.
                status = new StatusInformation(); var retVal = coreViewHelper.getRankedStatistics(cellName, partName, mode, statisticFocus, numberOfCycles, numberOfStatistics, ref status, featureName);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the ranked statistics for the statistic corresponding to the input parameters.
        /// </summary>
        /// <param name="cellName">Cell name in which to obtain the ranked statistics for (Required)</param>
        /// <param name="partName">Part name from which to obtain the ranked statistics for (Optional, consider using * for full wild card support)</param>
        /// <param name="mode">The historic statistical mode (All, OkOnly, NokOnly, LastNOnly, etc.)</param>
        /// <param name="statisticFocus">Use machine for machine orientation or feature for per feature based orientation</param>
        /// <param name="numberOfCycles">The number of cycles to query the database for from the cell (10, 50, 100, etc.) whereas 0 means all cycles available</param>
        /// <param name="numberOfStatistics">The number of ranked statistics to obtain (10, 50, 100, etc.) whereas 0 means all statistics available for all cycles</param>
        /// <param name="status">Result status information</param>
        /// <param name="featureName">Takes in the feature name for the query if the statistic focus is for feature ranking.  This supports wild card syntax for filtering.  Consider using * for full wild card support.</param>
        /// <param name="partName">Part name for bundling</param>
        /// <param name="bundleSetup">Bundle for bundling</param>
        /// <returns>List of ranked statistics based on the parameters.</returns>
        public List<RankedStatistic> getRankedStatisticsByBundle(string cellName, string partName, StatisticsMode mode, StatisticFocus statisticFocus, int numberOfCycles, int numberOfStatistics, String featureName, String bundleSetup, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The parameter order differs from getRankedStatistics: featureName and
                // bundleSetup come before status. Keep call sites in step with this order when
                // editing. There is no separate bundle part name, because partName is reused.
                status = new StatusInformation(); var retVal = coreViewHelper.getRankedStatisticsByBundle(cellName, partName, mode, statisticFocus, numberOfCycles, numberOfStatistics, featureName, bundleSetup, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the trended data from a request message and returns it to the requester
        /// </summary>
        /// <param name="trendRequest">Specifies information on the trend including the number of results, the rule for sorting the
        /// information, and the measurement name to look at trends for.</param>
        /// <param name="cellInformation">The cell for which the calls will be returned within</param>
        /// <param name="status">Result status information</param>
        /// <param name="numCycle">Specifies the number of cycles to get trend data for within the database or all cycles if 0</param>
        /// <returns>List of measurement trends that are specific to the request information provided</returns>
        public List<TrendData> getMeasurementTrend(TrendRequest trendRequest, String cellInformation, out int numCycle, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // numCycle is an out parameter filled by the helper. A value of 0 stands for all
                // cycles.
                numCycle = int.MaxValue; status = new StatusInformation(); var retVal = coreViewHelper.getMeasurementTrend(trendRequest, cellInformation, ref numCycle, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the trended data from a request message and returns it to the requester, specific
        /// to bundling.
        /// </summary>
        /// <param name="trendRequest">Specifies information on the trend including the number of results, the rule for sorting the
        /// information, and the measurement name to look at trends for.</param>
        /// <param name="cellInformation">The cell for which the calls will be returned within</param>
        /// <param name="status">Result status information</param>
        /// <param name="numCycle">Specifies the number of cycles to get trend data for within the database or all cycles if 0</param>
        /// <param name="partName">Part name for bundling</param>
        /// <param name="bundleSetup">Bundle for bundling</param>
        /// <returns>List of measurement trends that are specific to the request information provided</returns>
        public List<TrendData> getMeasurementTrendByBundle(TrendRequest trendRequest, String cellInformation, out int numCycle, String partName, String bundleSetup, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This is the bundle variant of getMeasurementTrend, with partName and bundleSetup
                // inserted before status.
                numCycle = int.MaxValue; status = new StatusInformation(); var retVal = coreViewHelper.getMeasurementTrendByBundle(trendRequest, cellInformation, ref numCycle, partName, bundleSetup, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the Top specified number of statistics for a specific cell based on filtering criteria
        /// </summary>
        /// <param name="cell">The cell of which to get the config calls from</param>
        /// <param name="mode">The mode for the statistics</param>
        /// <param name="statusType">Whether it is from OK, NOK, or All data</param>
        /// <param name="status">Result status information</param>
        /// <param name="numCycle">The number of cycles to evaluate for filtered Top statistics</param>
        /// <param name="topNum">The number of Top statistics that you want to receive</param>
        /// <returns>List of top statistics specific to the search criteria</returns>
        public List<TopStatistic> getTopStatistics(string cell, StatisticsMode mode, CycleStatus statusType, out int numCycle, out int topNum, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // numCycle and topNum are both out parameters returned by the helper; the caller
                // does not supply them.
                numCycle = int.MaxValue; topNum = int.MaxValue; status = new StatusInformation(); var retVal = coreViewHelper.getTopStatistics(cell, mode, statusType, ref numCycle, ref topNum, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the Top specified number of statistics for a specific cell based on filtering criteria, specific
        /// to bundling.
        /// </summary>
        /// <param name="cell">The cell of which to get the config calls from</param>
        /// <param name="mode">The mode for the statistics</param>
        /// <param name="statusType">Whether it is from OK, NOK, or All data</param>
        /// <param name="status">Result status information</param>
        /// <param name="numCycle">The number of cycles to evaluate for filtered Top statistics</param>
        /// <param name="topNum">The number of Top statistics that you want to receive</param>
        /// <param name="partName">Part name for bundling</param>
        /// <param name="bundleSetup">Bundle for bundling</param>
        /// <returns>List of top statistics specific to the search criteria</returns>
        public List<TopStatistic> getTopStatisticsByBundle(string cell, StatisticsMode mode, CycleStatus statusType, out int numCycle, out int topNum, String partName, String bundleSetup, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This is the bundle variant of getTopStatistics, with partName and bundleSetup
                // passed between topNum and status.
                numCycle = int.MaxValue; topNum = int.MaxValue; status = new StatusInformation(); var retVal = coreViewHelper.getTopStatisticsByBundle(cell, mode, statusType, ref numCycle, ref topNum, partName, bundleSetup, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Checks the connection status of the Data Server by checking the database for a successful connection
        /// using the information provided.
        /// </summary>
        /// <returns>Returns the results of the attempted database connection</returns>
        public StatusInformation checkDataServerConnection()
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The outcome of the connection check is reported only through the returned
                // status.
                var retVal = coreViewHelper.checkDataServerConnection();

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        #endregion

        #region Data Filtering API

        /// <summary>
        /// Gets the Dimension Statistics, which includes MIN Value, MAX Value, MIN Time, MAX Time, and
        /// the overall count of occurrences for that cycle to determine the statistical validity of the
        /// min and max.
        /// </summary>
        /// <param name="resultFileList">List of result file ID's within the database.</param>
        /// <param name="status">The status for the operation</param>
        /// <returns>List of dimension statistics as DimensionStatistics for each result file</returns>
        public List<DimensionStatistics> getDimensionStatistics(List<int> resultFileList, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // Result file IDs are forwarded as a list of ints. Data-filter calls go to
                // DataFilterHelper instead of CoreViewHelper.
                status = new StatusInformation(); var retVal = dataFilterHelper.getDimensionStatistics(resultFileList, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the plants, assembly lines, cells within the database
        /// </summary>
        /// <param name="status">The status which hold the operation results</param>
        /// <returns>Plant object which holds information on plants, assembly lines, and cells</returns>
        public Plant getPlantData(out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This returns the plant hierarchy of plants, assembly lines and cells in one
                // Plant object.
                status = new StatusInformation(); var retVal = dataFilterHelper.getPlantData(ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the statistics for specified parts obtained from the wireframe models and such
        /// </summary>
        /// <param name="partCriteria">Wild card criteria to match which you want to get the statistics
        /// for.</param>
        /// <param name="status">The call status</param>
        /// <returns>List of part statistics that match the criteria</returns>
        public List<PartStatistics> getPartStatistics(PartCriteria partCriteria, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The wildcard criteria are forwarded unchanged to DataFilterHelper.
                status = new StatusInformation(); var retVal = dataFilterHelper.getPartStatistics(partCriteria, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the filter list collection for filtering information for plants, assembly lines, cells
        /// for filtering within a WPF application by using the objects referenced here.
        /// </summary>
        /// <param name="plantList">Plant list with which to search for desired operations</param>
        /// <param name="status">Information on the status of the operation</param>
        /// <returns>The FilterCollection which contains all the required information for filtering requirements</returns>
        public FilterCollection getFilters(List<PlantList> plantList, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // The plant list selects which plants the filter collection is built for.
                status = new StatusInformation(); var retVal = dataFilterHelper.getFilters(plantList, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the list of metadata for the CTO and CTN's associated with the result files
        /// </summary>
        /// <param name="resultFileList">List of result file ID's within the database.</param>
        /// <param name="status">The call status</param>
        /// <returns>List of external file collections which provide the CTO and CTN for result files</returns>
        public List<ExternalFileCollection> getCTOCTNMetadata(List<int> resultFileList, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This takes the same kind of result-file ID list as getDimensionStatistics.
                status = new StatusInformation(); var retVal = dataFilterHelper.getCTOCTNMetadata(resultFileList, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the CTO raw data from the database given the result file ID
        /// </summary>
        /// <param name="resultFileId">The result file ID for the result file</param>
        /// <param name="status">The call status</param>
        /// <param name="dataType">The call status</param>
        /// <returns>Byte Array of CTO data in raw binary format</returns>
        public byte[] getCTOData(int resultFileId, out StatusInformation status, out DataType dataType)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This reads by result file ID. dataType is filled by the helper together with the
                // bytes.
                status = new StatusInformation(); dataType = default(DataType); var retVal = dataFilterHelper.getCTOData(resultFileId, ref status, ref dataType);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }

        /// <summary>
        /// Gets the CTN raw data from the database given the result file ID
        /// </summary>
        /// <param name="model">The file name (Which should be the model name and program version but this will suffice for any general file name)</param>
        /// <param name="status">The call status</param>
        /// <returns>Byte Array of CTN data in raw binary format</returns>
        public byte[] getCTNData(String model, out StatusInformation status)
        {
            String methodStringValue = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodStringValue);

            try
            {
                // This reads by model or file name rather than by ID, and unlike getCtn it takes
                // no version.
                status = new StatusInformation(); var retVal = dataFilterHelper.getCTNData(model, ref status);

                logger.LogExit(methodStringValue);

                return retVal;
            }
            catch (Exception)
            {
                logger.LogExit(methodStringValue);

                throw;
            }
        }
        #endregion
        #endregion
    }
}
