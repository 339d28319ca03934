using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using NLog;
using DataServerResources.Properties;

namespace DataServerCommon
{
    /// <summary>
    /// Empty namespace keeps the config file's XML free of a contract namespace; every member is
    /// required, so a file missing any flag fails to load.
    /// </summary>
    [DataContract(Name = "DataServerLoggerOptions", Namespace = "")]
    public class DataServerLoggerOptions
    {
        [DataMember(Name = "LogInfo", Order = 1, IsRequired = true)]
        public Boolean LogInfo { get; set; }
        [DataMember(Name = "LogError", Order = 2, IsRequired = true)]
        public Boolean LogError { get; set; }
        [DataMember(Name = "LogSQL", Order = 3, IsRequired = true)]
        public Boolean LogSQL { get; set; }
        [DataMember(Name = "LogEnterExit", Order = 4, IsRequired = true)]
        public Boolean LogEnterExit { get; set; }
        [DataMember(Name = "LogServiceEnterExit", Order = 5, IsRequired = true)]
        public Boolean LogServiceEnterExit { get; set; }
        [DataMember(Name = "LogImportStats", Order = 6, IsRequired = true)]
        public Boolean LogImportStats { get; set; }
        [DataMember(Name = "LogEventInfo", Order = 7, IsRequired = true)]
        public Boolean LogEventInfo { get; set; }
        [DataMember(Name = "LogParameters", Order = 8, IsRequired = true)]
        public Boolean LogParameters { get; set; }
        [DataMember(Name = "LogPulseEnterExit", Order = 9, IsRequired = true)]
        public Boolean LogPulseEnterExit { get; set; }
        [DataMember(Name = "LogPulseSQL", Order = 10, IsRequired = true)]
        public Boolean LogPulseSQL { get; set; }
        [DataMember(Name = "LogPulseServiceEnterExit", Order = 11, IsRequired = true)]
        public Boolean LogPulseServiceEnterExit { get; set; }
        [DataMember(Name = "LogPulseParameters", Order = 12, IsRequired = true)]
        public Boolean LogPulseParameters { get; set; }
        [DataMember(Name = "LogPulseError", Order = 13, IsRequired = true)]
        public Boolean LogPulseError { get; set; }
    }

    /// <summary>
    /// Pairs an API name with the time it was entered, so the matching exit can report elapsed
    /// time.
    /// </summary>
    public class APITime
    {
        public String APIName { get; set; }
        public DateTime StartTime { get; set; }
    }

    /// <summary>
    /// Wraps one shared NLog logger and filters each call through flags read from
    /// DataServerLogger.config in the application base directory.
    /// </summary>
    public class DataServerLogger
    {
        private DataServerLoggerOptions loggerSettings;
        private readonly List<APITime> apiTimeList;
        private readonly List<APITime> serviceAPITimeList;
        /// <summary>
        /// Static, so every instance reassigns the same logger; the timing lists are per instance,
        /// so an enter and its exit must go through the same object.
        /// </summary>
        private static Logger logger;
        
        /// <summary>
        /// Default constructor for class.
        /// </summary>
        public DataServerLogger()
        {
            logger = LogManager.GetCurrentClassLogger();

            // Built-in defaults; they are written to disk when no config file exists and stay in
            // force if the file cannot be read.
            loggerSettings = new DataServerLoggerOptions
            {
                LogInfo = true,
                LogError = true,
                LogSQL = false,
                LogEnterExit = false,
                LogServiceEnterExit = true,
                LogImportStats = true,
                LogEventInfo = true,
                LogParameters = true,
                LogPulseEnterExit = false,
                LogPulseSQL = false,
                LogPulseServiceEnterExit = false,
                LogPulseParameters = false,
                LogPulseError = true,
            };
                        
            // The lists must exist before Initialize, which may log through the logger.
            apiTimeList = new List<APITime>();
            serviceAPITimeList = new List<APITime>();
            Initialize();
        }

        /// <summary>
        /// Writes the current settings as indented XML, giving an editable default config file.
        /// </summary>
        private void SerializeToDisk(string path)
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings { Indent = true };

            XmlWriter w = XmlWriter.Create(path, writerSettings);
            DataContractSerializer xs = new DataContractSerializer(typeof(DataServerLoggerOptions));

            xs.WriteObject(w, loggerSettings);
            w.Close();
        }

        /// <summary>
        /// Loads settings from the config file, creating it first from the defaults if absent; any
        /// failure is logged and the defaults are kept.
        /// </summary>
        private void Initialize()
        {
            FileStream fileStream = null;
            try
            {
                String path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataServerLogger.config");

                if (!File.Exists(path))
                {
                    // Must finish before the file is opened below, or the open would throw for a
                    // missing file.
                    SerializeToDisk(path);
                }

                fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                XmlDictionaryReader xmlDictionaryReader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas());
                DataContractSerializer ser = new DataContractSerializer(typeof(DataServerLoggerOptions));

                // The true argument verifies the root element name, so a file with a different
                // root throws and the defaults remain.
                loggerSettings = (DataServerLoggerOptions)ser.ReadObject(xmlDictionaryReader, true);

                fileStream.Close();
            }
            catch (Exception E)
            {
                // On failure the stream is still closed here, since the try block closes it only
                // on success.
                logger.Error("{0}: {1}", LogStrings.DataServerLoggerInitializeError, E.Message);
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }           
        }

        /// <summary>
        /// Logs  a message as information if the logger settings indicate that we should
        /// log this level of message.  This message may help debug the service/db, and
        /// can also give the administrator an idea of what is going on in the service.
        /// 
        /// Then the message may be useful has if it gives some debugging information, such
        /// as stating that we are about to get ready to do a particular operation, we are within
        /// a particular API, we started a particular operation, or we are parsing certain pieces
        /// of message.
        /// </summary>
        /// <param name="infoMessage">The info message to be logged</param>
        public void LogInfo(string infoMessage)
        {
            if (loggerSettings.LogInfo)
            {
                logger.Info(infoMessage);
            }
        }

        /// <summary>
        /// Logs the caller's message, then the exception and inner-exception messages joined by
        /// commas, then the stack trace.
        /// </summary>
        private static void LogErrorMessage(string error, Exception ex)
        {
            //first log the extra data we may have received with the error message.
            logger.Error(error);

            if (ex != null)
            {
                string exceptionMessage = ex.Message;
                //look through the inner exceptions to see if they have anything more
                //information.
                Exception exInner = ex.InnerException;
                while (exInner != null)
                {
                    // For example, outer "A" with inner "B" gives "A, B".
                    exceptionMessage = string.Format("{0}, {1}", exceptionMessage, exInner.Message);
                    exInner = exInner.InnerException;
                }
                // Skips a second line when the caller passed the exception message itself as the
                // error text.
                if (!error.Equals(exceptionMessage))
                {
                    //now log the message with the error related to the exception handling.
                    logger.Error(exceptionMessage);
                }

                //also log the stack trace so that we get an idea where the exception came from.
                logger.Error(ex.StackTrace);
            }
        }
        /// <summary>
        /// Logs an error message if the logger settings indicate that we should log errors.
        /// If an exception is also passed in, then we also log the exception's message and
        /// the stack trace so that we can see what the error was.
        /// 
        /// The message parameter passed in however should be enough to help us figure out what
        /// the error is.  For example:
        ///  For a failure on importing CSV: "ImportMeasuredParts: Error when creating file CMMImportExport\ImportMeasuredParts\CSV\measured_part_import_11_20_2011_21_11_32.csv".
        ///  For a failure on importing text payload: "ImportMeasuredParts: Error when  creating text payload data".
        /// </summary>
        /// <param name="error">Error message to log before logging standard exceptions.</param>
        /// <param name="ex">The exception that was thrown as the result of the error.</param>
        public void LogError(string error, Exception ex = null)
        {
            if (loggerSettings.LogError)
            {
                LogErrorMessage(error, ex);
            }
        }

        /// <summary>
        /// Logs an error message if the pulse logger settings indicate that we should log pulse errors.
        /// If an exception is also passed in, then we also log the exception's message and
        /// the stack trace so that we can see what the error was.
        /// 
        /// The message parameter passed in however should be enough to help us figure out what
        /// the error is.  For example:
        ///  For a failure on importing CSV: "ImportMeasuredParts: Error when creating file CMMImportExport\ImportMeasuredParts\CSV\measured_part_import_11_20_2011_21_11_32.csv".
        ///  For a failure on importing text payload: "ImportMeasuredParts: Error when  creating text payload data".
        /// </summary>
        /// <param name="error">Error message to log before logging standard exceptions.</param>
        /// <param name="ex">The exception that was thrown as the result of the error.</param>
        public void LogPulseError(string error, Exception ex = null)
        {
            if (loggerSettings.LogPulseError)
            {
                LogErrorMessage(error, ex);
            }
        }



        /// <summary>
        /// Logs a parameter as information if the logger settings indicate that we should
        /// log this message.
        /// </summary>
        /// <param name="parameter">The parameter string to log.</param>
        public void LogParameters(string parameter)
        {
            if (loggerSettings.LogParameters)
            {
                logger.Info("[PARAMETER] " + parameter);
            }
        }

        /// <summary>
        /// Logs a parameter as information if the pulse logger settings indicate that we should
        /// log this message.
        /// </summary>
        /// <param name="parameter">The parameter string to log.</param>
        public void LogPulseParameters(string parameter)
        {
            if (loggerSettings.LogPulseParameters)
            {
                logger.Info("[PARAMETER] " + parameter);
            }
        }

        /// <summary>
        /// Logs a type of SQL statement as information if the logger settings indicate that we should
        /// log this message.
        /// </summary>
        /// <param name="sqlStatement">An SQL statement to log.</param>
        public void LogSQL(string sqlStatement)
        {
            if (loggerSettings.LogSQL)
            {
                logger.Info(sqlStatement);
            }
        }

        /// <summary>
        /// Logs a type of SQL statement as information if the pulse logger settings indicate that we should
        /// log this message.
        /// </summary>
        /// <param name="sqlStatement">An SQL statement to log.</param>
        public void LogPulseSQL(string sqlStatement)
        {
            if (loggerSettings.LogPulseSQL)
            {
                logger.Info(sqlStatement);
            }
        }

        /// <summary>
        /// Logs a message that we have a enter an API.  This log message is useful to determine the thead
        /// id associated with a API.
        /// </summary>
        public void LogEnter(string apiName)
        {
            if (loggerSettings.LogEnterExit)
            {
                APITime api = new APITime { APIName = apiName, StartTime = DateTime.Now };
                apiTimeList.Add(api);
                logger.Trace("[ENTER] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a finished an API by performing a exit operation.
        /// </summary>
        public void LogExit(string apiName)
        {
            if (loggerSettings.LogEnterExit)
            {
                // Matches the first entry with this name; with nested calls of the same name the
                // oldest start time is used.
                foreach (APITime api in apiTimeList)
                {
                    if (api.APIName == apiName)
                    {
                        logger.Trace("[EXIT] " + apiName + " [Total Time: " + (DateTime.Now - api.StartTime) + "]");
                        // Removing inside foreach is fine only because the loop returns right
                        // after.
                        apiTimeList.Remove(api);
                        return;
                    }
                }
                // An exit with no recorded enter, for example when entry logging was turned on in
                // between, still logs, just without a time.
                logger.Trace("[EXIT] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a enter an API.  This log message is useful to determine the thead
        /// id associated with a API.
        /// </summary>
        public void LogPulseEnter(string apiName)
        {
            if (loggerSettings.LogPulseEnterExit)
            {
                APITime api = new APITime { APIName = apiName, StartTime = DateTime.Now };
                // Shares apiTimeList with LogEnter, so a pulse exit can consume a normal enter of
                // the same name and the reverse.
                apiTimeList.Add(api);
                logger.Trace("[ENTER] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a finished an API by performing a exit operation.
        /// </summary>
        public void LogPulseExit(string apiName)
        {
            if (loggerSettings.LogPulseEnterExit)
            {
                foreach (APITime api in apiTimeList)
                {
                    if (api.APIName == apiName)
                    {
                        logger.Trace("[EXIT] " + apiName + " [Total Time: " + (DateTime.Now - api.StartTime) + "]");
                        apiTimeList.Remove(api);
                        return;
                    }
                }
                logger.Trace("[EXIT] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a enter an API.  This log message is useful to determine the thead
        /// id associated with a API.
        /// </summary>
        public void LogServiceAPIEnter(string apiName)
        {
            if (loggerSettings.LogServiceEnterExit)
            {
                APITime api = new APITime { APIName = apiName, StartTime = DateTime.Now };
                serviceAPITimeList.Add(api);
                logger.Trace("[SERVICE API ENTER] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a finished an API by performing a exit operation.
        /// </summary>
        public void LogServiceAPIExit(string apiName)
        {
            if (loggerSettings.LogServiceEnterExit)
            {
                foreach (APITime api in serviceAPITimeList)
                {
                    if (api.APIName == apiName)
                    {
                        logger.Trace("[SERVICE API EXIT] " + apiName + " [Total Time: " + (DateTime.Now - api.StartTime) + "]");
                        serviceAPITimeList.Remove(api);
                        return;
                    }
                }
                logger.Trace("[SERVICE API EXIT] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a enter an API.  This log message is useful to determine the thead
        /// id associated with a API.
        /// </summary>
        public void LogPulseServiceAPIEnter(string apiName)
        {
            if (loggerSettings.LogPulseServiceEnterExit)
            {
                APITime api = new APITime { APIName = apiName, StartTime = DateTime.Now };
                // Shares serviceAPITimeList with the non-pulse service calls, so matching runs
                // across both.
                serviceAPITimeList.Add(api);
                logger.Trace("[SERVICE API ENTER] " + apiName);
            }
        }

        /// <summary>
        /// Logs a message that we have a finished an API by performing a exit operation.
        /// </summary>
        public void LogPulseServiceAPIExit(string apiName)
        {
            if (loggerSettings.LogPulseServiceEnterExit)
            {
                foreach (APITime api in serviceAPITimeList)
                {
                    if (api.APIName == apiName)
                    {
                        logger.Trace("[SERVICE API EXIT] " + apiName + " [Total Time: " + (DateTime.Now - api.StartTime) + "]");
                        serviceAPITimeList.Remove(api);
                        return;
                    }
                }
                logger.Trace("[SERVICE API EXIT] " + apiName);
            }
        }

        /// <summary>
        /// Logs an import stats only if the logger setting indicates that we can
        /// display this message.  The import stats log usually highlights a success or failure
        /// of an import operation.  We should not display any itermediate states
        /// with this log as it is of a higher priority.
        /// </summary>
        /// <param name="statsMessage">Stats message to log.</param>
        public void LogImportStats(string statsMessage)
        {
            if (loggerSettings.LogImportStats)
            {
                logger.Info(statsMessage);
            }
        }

        /// <summary>
        /// This method will log an info message only if the logger settings indicate
        /// that we should log this level of message.  The info message with this type
        /// of log is also a higher priority than the standard info Log.  We should log
        /// messages that will be useful to the administrator on watching the
        /// system.
        /// </summary>
        /// <param name="infoMessage">The info message to log.</param>
        public void LogEventInfo(string infoMessage)
        {
            if (loggerSettings.LogEventInfo)
            {
                logger.Info(infoMessage);
            }
        }
    }
}
