/*
 * Holds the event bus gateway address and connection timeout, read from an XML data-contract file
 * in the application base directory. The constructor sets starting values. Initialize then either
 * keeps them when the file is absent, or deserializes the file into a second instance and copies
 * its two values over. In both cases it logs the active values. A file that exists but cannot be
 * opened or parsed is logged and the exception is rethrown.
 */
using DataServerCommon;
using DataServerResources.Properties;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Reflection;

namespace RenvatecEventManager
{
     /// <summary>
     /// The contract name and empty namespace mean the file's root element must be
     /// EventManagerOptions with no XML namespace.
     /// </summary>
     [DataContract(Name = "EventManagerOptions", Namespace = "")]
     public class EventManagerOptions
     {
        private readonly DataServerLogger logger;

        /// <summary>
        /// Both members are required and ordered, so the file must contain EventBusIpAddress
        /// followed by EventBusConnectionTimeoutSeconds. A missing element makes ReadObject throw,
        /// and Initialize then reports the file as corrupt.
        /// </summary>
        [DataMember(Name = "EventBusIpAddress", Order = 1, IsRequired = true)]
        public string eventBusIpAddress { get; set; }

        [DataMember(Name = "EventBusConnectionTimeoutSeconds", Order = 2, IsRequired = true)]
        public int eventBusConnectionTimeoutSeconds { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public EventManagerOptions()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger = new DataServerCommon.DataServerLogger();
                logger.LogEnter(enterStatement);

                // A missing file leaves these values in use, so connect later sees an empty
                // address and a zero timeout.
                eventBusIpAddress = String.Empty;
                eventBusConnectionTimeoutSeconds = 0;

                logger.LogExit(enterStatement);
            }
            catch (Exception)
            {
                if (logger != null)
                {
                    logger.LogExit(enterStatement);
                }
                throw;
            }
         }

        /// <summary>
        /// Log the active event manager options
        /// </summary>
        private void LogActiveEventManagerOptions()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                logger.LogInfo(String.Format("{0}:", LogStrings.EventManagerActiveOptions));
                logger.LogInfo(String.Format(LogStrings.EventManagerOptionsFormat, "EventBusIpAddress", eventBusIpAddress));
                logger.LogInfo(String.Format(LogStrings.EventManagerOptionsFormat, "EventBusConnectionTimeoutSeconds", eventBusConnectionTimeoutSeconds));
         
                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                logger.LogError(LogStrings.EventManagerUnableToLogActiveOptions, ex);
                logger.LogExit(enterStatement);
            }
        }

        /// <summary>
        /// Initialize the event manager options
        /// </summary>
        public void Initialize()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);

            FileStream fs = null;
            try
            {
                var pathToEventManagerOptionsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogStrings.EventManagerOptionsFilename);

                // A missing file is not an error: it is logged at info level and the current
                // values are kept.
                if (!File.Exists(pathToEventManagerOptionsFile))
                {
                    logger.LogInfo(String.Format("{0} {1} {2} {3}.", LogStrings.EventBusUnableToLoad, LogStrings.EventManagerOptionsFilename, LogStrings.DataServerAt, pathToEventManagerOptionsFile));
                    LogActiveEventManagerOptions();
                    return;
                }

                fs = new FileStream(pathToEventManagerOptionsFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                var reader = XmlDictionaryReader.CreateTextReader(fs, new XmlDictionaryReaderQuotas());

                var ser = new DataContractSerializer(typeof(EventManagerOptions));
                // The second argument makes the serializer check that the root element matches the
                // contract name. The serializer builds alb without running the constructor, so
                // only its two data members are filled. Those values are copied onto this
                // instance, which keeps its own logger.
                var alb = (EventManagerOptions)ser.ReadObject(reader, true);
                eventBusIpAddress = alb.eventBusIpAddress;
                eventBusConnectionTimeoutSeconds = alb.eventBusConnectionTimeoutSeconds;
                
                // On success the stream is closed here before logging; on failure the catch closes
                // it.
                fs.Close();

                logger.LogInfo(string.Format("{0} {1} {2}", LogStrings.EventManagerOptionsFilename, LogStrings.EventManagerOptionsSuccessfullyReadFrom, pathToEventManagerOptionsFile));
                LogActiveEventManagerOptions();

                logger.LogExit(enterStatement);
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                const string message = "EventBus service options file is corrupt. Please re-install the service.";
                logger.LogError(message, null);
                logger.LogExit(enterStatement);
                // Every failure is logged with the same corrupt-file text, whatever its cause, and
                // is rethrown so that init fails too.
                throw;
            } 
        }
     }
}
