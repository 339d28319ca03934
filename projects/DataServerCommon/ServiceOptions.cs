/*
 * Holds the service's settings as a data contract that is persisted as an indented XML file in the
 * application base directory. The constructor creates the logger and sets a few defaults.
 * Initialize then does one of two things. If no file exists, it writes one from the current
 * values. Otherwise it deserializes the file and copies every data member onto this instance. Both
 * paths end by logging the active values with the password masked. Initialize needs the logger
 * from the constructor; calling it again re-reads the file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace DataServerCommon
{
    /// <summary>
    /// The root element is named ServiceOptions and has no XML namespace, and Initialize checks the
    /// root name when reading, so a file with a different root fails to load.
    /// </summary>
    [DataContract(Name = "ServiceOptions", Namespace = "")]
    public class ServiceOptions
    {
        /// <summary>
        /// Every member is marked required and ordered, so the file's elements are expected in
        /// Order sequence; a missing element makes deserialization throw, and Initialize reports
        /// that as a corrupt file and rethrows.
        /// </summary>
        [DataMemberAttribute(Name = "DatabaseConnection", Order = 1, IsRequired = true)]
        public String databaseConnection { get; set; }

        [DataMemberAttribute(Name = "SaveTheoreticalEachTime", Order = 2, IsRequired = true)]
        public Boolean saveTheoreticalEachTime { get; set; }

        [DataMemberAttribute(Name = "SaveSourceData", Order = 3, IsRequired = true)]
        public Boolean saveSourceData { get; set; }

        [DataMemberAttribute(Name = "EventBusEnabled", Order = 4, IsRequired = true)]
        public Boolean eventBusEnabled { get; set; }

        [DataMemberAttribute(Name = "CentralDataServer", Order = 5, IsRequired = true)]
        public Boolean centralDataServer { get; set; }

        [DataMemberAttribute(Name = "SPFEnabled", Order = 6, IsRequired = true)]
        public Boolean SPFEnabled { get; set; }

        [DataMemberAttribute(Name = "SPFServerHost", Order = 7, IsRequired = true)]
        public String SPFServerHost { get; set; }

        [DataMemberAttribute(Name = "SPFServerSite", Order = 8, IsRequired = true)]
        public String SPFServerSite { get; set; }

        [DataMemberAttribute(Name = "SPFFileSiteName", Order = 9, IsRequired = true)]
        public String SPFFileSiteName { get; set; }       

        [DataMemberAttribute(Name = "SPFUserName", Order = 10, IsRequired = true)]
        public String SPFUserName { get; set; }

        /// <summary>
        /// Written to and read from the XML file as plain text like the other members; only
        /// LogActiveServiceOptions masks it.
        /// </summary>
        [DataMemberAttribute(Name = "SPFUserPassword", Order = 11, IsRequired = true)]
        public String SPFUserPassword { get; set; }

        [DataMemberAttribute(Name = "SPFDataFolder", Order = 12, IsRequired = true)]
        public String SPFDataFolder { get; set; }

        [DataMemberAttribute(Name = "QDASEnabled", Order = 13, IsRequired = true)]
        public Boolean QDASEnabled { get; set; }

        [DataMemberAttribute(Name = "QDASDataFolder", Order = 14, IsRequired = true)]
        public String QDASDataFolder { get; set; }

        /// <summary>
        /// Not a data member, so it is never written to the file; every method in the class calls
        /// it, so it must be set before they run.
        /// </summary>
        readonly DataServerLogger logger;

        /// <summary>
        /// Only three settings get explicit defaults here; the remaining booleans stay false and
        /// the strings stay null, and those are the values SaveConfig writes when no file exists
        /// yet.
        /// </summary>
        public ServiceOptions()
        {
            // Builds the prefix used for enter and exit log entries from the declaring type's full
            // name (empty if unavailable) and the method name, through a resource format string.
            String logBaseString = String.Format(
                DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null
                    ? MethodBase.GetCurrentMethod().ReflectedType.FullName
                    : String.Empty,
                MethodBase.GetCurrentMethod().Name);

            try
            {
                logger = new DataServerLogger();
                logger.LogEnter(logBaseString);

                this.databaseConnection = "Oracle";
                this.saveTheoreticalEachTime = false;
                this.saveSourceData = false;
                
                logger.LogExit(logBaseString);
            }
            catch (Exception)
            {
                // The logger may be null here if its own constructor threw, so exit is only logged
                // when it exists; the exception is always rethrown.
                if (logger != null)
                {
                    logger.LogExit(logBaseString);
                }
                throw;
            }
        }

        /// <summary>
        /// Log the service options for running instance.
        /// Called from Initialize() after options are loaded.
        /// </summary>
        void LogActiveServiceOptions()
        {
            // Writes one info line per setting, each formatted as name and value through the same
            // resource format, in the same order as the data members.
            String logBaseString = String.Format(
                DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null
                    ? MethodBase.GetCurrentMethod().ReflectedType.FullName
                    : String.Empty,
                MethodBase.GetCurrentMethod().Name);
            // Called outside the try, so a failure here propagates to the caller instead of being
            // logged.
            logger.LogEnter(logBaseString);

            try
            {
                logger.LogInfo(String.Format("{0}:",
                                             DataServerResources.Properties.LogStrings.
                                                 DataServerActiveServiceOptions));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat, "DatabaseConnection",
                    databaseConnection));
                logger.LogInfo(
                    String.Format(
                        DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                        "SaveTheoreticalEachTime", saveTheoreticalEachTime));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SaveSourceData", saveSourceData));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "EventBusEnabled", eventBusEnabled));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "CentralDataServer", centralDataServer));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFEnabled", SPFEnabled));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFServerHost", SPFServerHost));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFServerSite", SPFServerSite));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFFileSiteName", SPFFileSiteName));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFUserName", SPFUserName));
                // A null or empty password logs as empty; any other value logs as eight asterisks
                // regardless of its real length.
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFUserPassword", String.IsNullOrEmpty(SPFUserPassword) ? String.Empty : "********"));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "SPFDataFolder", SPFDataFolder));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "QDASEnabled", QDASEnabled));
                logger.LogInfo(String.Format(
                    DataServerResources.Properties.LogStrings.DataServerServiceOptionsFormat,
                    "QDASDataFolder", QDASDataFolder));

                logger.LogExit(logBaseString);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so a logging problem never aborts Initialize.
                logger.LogError(
                    DataServerResources.Properties.LogStrings.DataServerUnableToLogActiveServiceOptions, ex);
                logger.LogExit(logBaseString);
            }
        }

        /// <summary>
        /// Save file with default service options.
        /// </summary>
        void SaveConfig(String path)
        {
            String logBaseString = String.Format(
                DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null
                    ? MethodBase.GetCurrentMethod().ReflectedType.FullName
                    : String.Empty,
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logBaseString);

            XmlWriter writer = null;
            try
            {
                // Indentation keeps the file readable for hand editing.
                var settings = new XmlWriterSettings {Indent = true};
                writer = XmlWriter.Create(path, settings);

                var serializer = new DataContractSerializer(typeof(ServiceOptions));
                // Serializes this instance, so when called from Initialize the file holds the
                // constructor defaults.
                serializer.WriteObject(writer, this);
                // Closing flushes the buffered XML to disk; without it the file could be left
                // incomplete.
                writer.Close();

                logger.LogInfo(String.Format("{0} {1} {2}.",
                                             DataServerResources.Properties.LogStrings.
                                                 DataServerServiceOptionsFilename,
                                             DataServerResources.Properties.LogStrings.
                                                 DataServerCreatedWithDefaultValuesAt, path));
                logger.LogExit(logBaseString);
            }
            catch (Exception ex)
            {
                // The error is logged but not rethrown, so Initialize still logs the in-memory
                // options and returns normally when the file cannot be created.
                logger.LogError(
                    String.Format("{0} {1} {2} {3}.",
                                  DataServerResources.Properties.LogStrings.DataServerUnableToCreate,
                                  DataServerResources.Properties.LogStrings.DataServerServiceOptionsFilename,
                                  DataServerResources.Properties.LogStrings.DataServerAt,
                                  path), ex);

                // Releases the file handle if the failure happened after the writer was created.
                if (writer != null)
                {
                    writer.Close();
                }

                logger.LogExit(logBaseString);
            }
        }

        public void Initialize()
        {
            String logBaseString = String.Format(
                DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null
                    ? MethodBase.GetCurrentMethod().ReflectedType.FullName
                    : String.Empty,
                MethodBase.GetCurrentMethod().Name);
            // Called outside the try, so a null logger would throw before any file work starts.
            logger.LogEnter(logBaseString);

            FileStream file = null;
            try
            {
                // Get location for settings file.
                String serviceOptionsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                            DataServerResources.Properties.LogStrings.
                                                DataServerServiceOptionsFilename);

                // If file can't be found, create a file with default settings.
                if (!File.Exists(serviceOptionsFile))
                {
                    // A missing file is logged at info level, not as an error, because it is the
                    // expected first-run case.
                    logger.LogInfo(
                    String.Format("{0} {1} {2} {3}.",
                                  DataServerResources.Properties.LogStrings.DataServerUnableToLoad,
                                  DataServerResources.Properties.LogStrings.DataServerServiceOptionsFilename,
                                  DataServerResources.Properties.LogStrings.DataServerAt,
                                  serviceOptionsFile));
                    // Writes the current defaults so the next start finds a file, then returns
                    // without reading it, leaving this instance on its constructor values.
                    SaveConfig(serviceOptionsFile);
                    LogActiveServiceOptions();

                    return;
                }

                // Read options from file.
                file = new FileStream(serviceOptionsFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                // A text XML reader over the stream with default-constructed quotas.
                XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(file,
                                                                                  new XmlDictionaryReaderQuotas());
                var serializer = new DataContractSerializer(typeof(ServiceOptions));

                // Passing true makes the serializer verify the root element name against the data
                // contract. The deserialized object is created without running the constructor, so
                // its logger is null and only its data members are used below.
                var serviceOptions = (ServiceOptions)serializer.ReadObject(reader, true);

                // Refresh all the service options in case file has been updated.
                this.databaseConnection = serviceOptions.databaseConnection;
                // Any new data member must also be copied here and logged in
                // LogActiveServiceOptions, otherwise its file value is read but never applied.
                this.saveTheoreticalEachTime = serviceOptions.saveTheoreticalEachTime;
                this.saveSourceData = serviceOptions.saveSourceData;
                this.eventBusEnabled = serviceOptions.eventBusEnabled;
                this.centralDataServer = serviceOptions.centralDataServer;
                this.SPFEnabled = serviceOptions.SPFEnabled;
                this.SPFServerHost = serviceOptions.SPFServerHost;
                this.SPFServerSite = serviceOptions.SPFServerSite;
                this.SPFFileSiteName = serviceOptions.SPFFileSiteName;
                this.SPFUserName = serviceOptions.SPFUserName;
                this.SPFUserPassword = serviceOptions.SPFUserPassword;
                this.SPFDataFolder = serviceOptions.SPFDataFolder;
                this.QDASEnabled = serviceOptions.QDASEnabled;
                this.QDASDataFolder = serviceOptions.QDASDataFolder;

                // Closed before logging so the handle is released even if a later logging call
                // fails.
                file.Close();

                logger.LogInfo(String.Format("{0} {1} {2}",
                                             DataServerResources.Properties.LogStrings.
                                                 DataServerServiceOptionsFilename,
                                             DataServerResources.Properties.LogStrings.
                                                 DataServerSuccessfullyReadFrom, serviceOptionsFile));
                LogActiveServiceOptions();

                logger.LogExit(logBaseString);
            }
            catch (Exception)
            {
                // Closes the stream if it was opened, which covers failures during deserialization
                // or copying.
                if (file != null)
                {
                    file.Close();
                }

                // Every failure in this method, including I/O errors, is reported with the same
                // corrupt-file message and no exception attached; the rethrow then passes the
                // original exception to the caller.
                logger.LogError(
                    "Service options file is corrupt. Please re-install the service.",
                    null);
                logger.LogExit(logBaseString);
                throw;
            }
        }
    }
}
