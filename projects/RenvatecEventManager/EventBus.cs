/*
 * Connects to an event gateway and sends cycle, feature and error messages over it, logging entry
 * and exit around every call. init loads the gateway address and timeout through the base class.
 * connect builds a GatewayAccess with the application base directory and a shadow path, connects
 * under a randomized name, then polls pending status until connected or the timeout passes.
 * sendMessage connects on demand, wraps the message in an EventBusEvent and reports failures only
 * to the log. Each eventBusSend method fills one message type and hands it to sendMessage. The
 * gateway field stays null until the first connect.
 */
using DataServerResources.Properties;
using System;
using System.IO;
using System.Threading;
using DrabeZa;
using WAIASEventBusFoundation;
using WAIASGatewayAccess;
using WAIASGatewayContracts;
using System.Reflection;

namespace RenvatecEventManager
{
    /// <summary>
    /// Derives from RenvatecEventManager. Sends messages to EventBus. Simple event bus functionality.
    /// </summary>
    public class EventBus : RenvatecEventManager
    {
        /// <summary>
        /// Interface for Gateway Access library
        /// </summary>
        private GatewayAccess gatewayAccessSendMessage;

        /// <summary>
        /// EventBus Constructor
        /// </summary>
        public EventBus()
        {
            // Each method first builds an enter statement from the type's full name (or an empty
            // string if the type is null) and the method name. The same string goes to LogEnter
            // and to every LogExit, so entries and exits pair up in the log.
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // The logger is created by the base constructor, which runs before this body, so
                // it is ready here; nothing else is set up until init.
                logger.LogExit(enterStatement);
            }
            catch (Exception)
            {
                logger.LogExit(enterStatement);
                throw;
            }
        }

        /// <summary>
        /// Override init method
        /// </summary>
        public override Boolean init()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // Loads the options file and sets gatewayAddress, timeout and
                // randomNumberGenerator, all of which connect reads, so init must run before
                // connect or sendMessage. A corrupt options file makes base.init throw, and the
                // catch below rethrows it.
                base.init();

                logger.LogExit(enterStatement);
                return true;
            }
            catch (Exception)
            {
                logger.LogExit(enterStatement);
                throw;
            }
        }

        /// <summary>
        /// Override connect method
        /// </summary>
        public override Boolean connect()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                ErrorCodeType errCode;

                String localBinPath = "";
                String domainName = AppDomain.CurrentDomain.FriendlyName;
                // The shadow path is built from the roaming application-data folder, three fixed
                // folder names and the app domain's friendly name, so it is keyed by app domain.
                localBinPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WAI");
                localBinPath = Path.Combine(localBinPath, "Automation Server System"); 
                localBinPath = Path.Combine(localBinPath, "Sychronized Assemblies");
                localBinPath = Path.Combine(localBinPath, domainName);

                string asPath = AppDomain.CurrentDomain.BaseDirectory;

                logger.LogEventInfo(String.Format("LocalDirectory: {0}", asPath));
                logger.LogEventInfo(String.Format("ShadowPath: {0}", localBinPath));

                // Every call creates a new GatewayAccess and stores it in the field, so a connect
                // triggered from sendMessage starts from a fresh instance. The base directory is
                // passed as both of the first two arguments.
                gatewayAccessSendMessage = new GatewayAccess(asPath, asPath, localBinPath);
                // Next(0, 10000) excludes its upper bound, so the suffix runs from 0 to 9999; for
                // example, 4821 gives a gateway name ending in 4821. If init has not run, the
                // generator is null and the NullReferenceException becomes a false return in the
                // catch.
                var pathSuffix = randomNumberGenerator.Next(0, 10000);
                var gatewayNameSendMessage = String.Format("WelnoViaDataServer{0}", pathSuffix);

                logger.LogEventInfo(String.Format("Event Bus Name: {0}", gatewayNameSendMessage));

                // gatewayAddress comes from the options file; when no file exists it is empty.
                errCode = gatewayAccessSendMessage.Connect(gatewayNameSendMessage, gatewayAddress);

                if (errCode != ErrorCodeType.Success)
                {
                    logger.LogError(LogStrings.EventBusUnableToConnect, null);
                    logger.LogExit(enterStatement);
                    return false;
                }

                // Polls pending status until the gateway reports connected or the deadline,
                // timeout seconds from now, passes. With a timeout of 0 the loop body never runs
                // and pendingStatus stays null. The check after the loop then throws, and the
                // catch reports an unable-to-connect failure and returns false.
                var limit = DateTime.Now.AddSeconds(timeout);
                GetPendingStatusResponse pendingStatus = null;
                while (limit > DateTime.Now)
                {
                    pendingStatus = gatewayAccessSendMessage.GetPendingStatus();

                    // A status error ends the attempt at once and disconnects the gateway that
                    // Connect opened.
                    if (pendingStatus.Error != ErrorCodeType.Success)
                    {
                        logger.LogError(LogStrings.EventBusUnableToCheckGatewayStatus, null);
                        gatewayAccessSendMessage.Disconnect();
                        logger.LogExit(enterStatement);
                        return false;
                    }

                    if (pendingStatus.IsConnected)
                    {
                        break;
                    }

                    // Thread.Sleep takes milliseconds, so each pause is timeout × 20 ms. A
                    // 5-second timeout sleeps 100 ms between polls, which gives about 50 polls
                    // before the deadline.
                    var sleepInterval = timeout*20;
                    Thread.Sleep(sleepInterval);
                }

                // Control arrives here either through the break (connected) or because the
                // deadline passed. Only the deadline case leaves IsConnected false, and then the
                // gateway is disconnected before returning false.
                if (!pendingStatus.IsConnected)
                {
                    logger.LogError(LogStrings.EventBusGatewayNotConnected, null);
                    gatewayAccessSendMessage.Disconnect();
                    logger.LogExit(enterStatement);
                    return false;
                }

                logger.LogEventInfo(LogStrings.EventBusConnectionSuccess);

                logger.LogExit(enterStatement);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception during setup or polling is logged and reported as false rather
                // than thrown, so callers such as sendMessage see only the return value.
                logger.LogError(LogStrings.EventBusUnableToConnect, ex);
                logger.LogExit(enterStatement);
                return false;
            }
        }

        /// <summary>
        /// Indicates whether or not the event manager is connected
        /// </summary>
        public bool isConnected()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // The gateway is null until connect has run once, and that counts as not
                // connected.
                if (gatewayAccessSendMessage == null)
                {
                    logger.LogExit(enterStatement); 
                    return false;
                }

                if (!gatewayAccessSendMessage.IsConnected)
                {
                    logger.LogExit(enterStatement);
                    return false;
                }

                logger.LogExit(enterStatement);
                return true;
            }
            catch (Exception)
            {
                // Any exception while reading the gateway state is treated as not connected.
                logger.LogExit(enterStatement);
                return false;
            }
        }

        /// <summary>
        /// Override disconnect method
        /// </summary>
        public override void disconnect()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // Disconnect is called only on a gateway that exists and reports connected, so
                // calling this before connect, or twice in a row, does nothing.
                if (gatewayAccessSendMessage != null && gatewayAccessSendMessage.IsConnected)
                {
                    gatewayAccessSendMessage.Disconnect();
                }

                logger.LogExit(enterStatement);
            }
            catch (Exception)
            {
                // Failures while disconnecting are logged without the exception and are not
                // rethrown.
                logger.LogError(LogStrings.EventBusProblemDisconnecting, null);
                logger.LogExit(enterStatement);
            }
        }

        /// <summary>
        /// Override sendMessage method
        /// </summary>
        public override void sendMessage(object message)
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // If there is no connected gateway, connect runs here. If it fails, the message is
                // dropped and only a log entry is written.
                if (!isConnected())
                {
                    var canConnect = connect();
                    if (!canConnect)
                    {
                        logger.LogError(LogStrings.EventBusGatewayUnableToConnect, null);
                        logger.LogExit(enterStatement);
                        return;
                    }
                }

                // The message must be a GenericEventMessageObject. Any other type throws
                // InvalidCastException, which the catch below logs, and nothing is sent.
                var eventMessage = new EventBusEvent((GenericEventMessageObject)message);
                var eventResponse = gatewayAccessSendMessage.SendEventMessage(eventMessage);

                // A non-success response is logged with its error code appended after the
                // EventBusError text; the caller is not told.
                if (eventResponse.Error != ErrorCodeType.Success)
                {
                    logger.LogError(String.Format("{0}:{1}", LogStrings.EventBusError, eventResponse.Error), null);
                }

                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                // Exceptions from connecting, casting or sending are logged here rather than
                // rethrown.
                logger.LogError(LogStrings.EventBusError, ex);
                logger.LogExit(enterStatement);
            }
        }

        /// <summary>
        /// Send a cycle started message over the event bus
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="dateTime">When the cycle was started</param>
        public void eventBusSendCycleStartedMessage(string serialNumber, DateTime dateTime)
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                var message = new ASECus_HMDS_CycleStarted();
                message.SerialNumber = serialNumber;
                message.DateTime = dateTime;
                // sendMessage absorbs its own failures, so the info line below is written whether
                // or not the message reached the bus. This catch mainly covers building the
                // message.
                sendMessage(message);

                logger.LogEventInfo(String.Format("{0}: {1}", LogStrings.EventBusCycleStarted, serialNumber));

                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                logger.LogError(LogStrings.EventBusErrorSendingCycleStartedMessage, ex);
                logger.LogExit(enterStatement);
            }  
        }

        /// <summary>
        /// Send a feature processed message over the event bus
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="dateTime">Date time when feature is processed</param>
        /// <param name="featureName">The feature processed</param>
        /// <param name="status">The side effect, described in user friendly manner</param>
        public void eventBusSendFeatureReceivedMessage(string serialNumber, DateTime dateTime, String featureName, String status)
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                var message = new ASECus_HMDS_FeatureReceived();
                message.SerialNumber = serialNumber;
                message.DateTime = dateTime;
                message.FeatureName = featureName;
                message.FeatureStatus = status;
                // The steps match the other senders: fill the message, send it, then log the
                // feature name, status and serial number.
                sendMessage(message);

                logger.LogEventInfo(String.Format("{0}: {1}, {2}, {3}", LogStrings.EventBusFeatureProcessed, featureName, status, serialNumber));

                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                logger.LogError(LogStrings.EventBusErrorSendingFeatureReceivedMessage, ex);
                logger.LogExit(enterStatement);
            }
        }

        /// <summary>
        /// Send a cycle complete message over the event bus
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="dateTime">Date time when cycle is complete</param>
        /// <param name="status">The cycle status. Either 'Aborted' or 'Completed'</param>
        public void eventBusSendCycleCompleteMessage(string serialNumber, DateTime dateTime, string status)
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // Pending messages are cleared only when a gateway exists. Before the first
                // connect there is nothing to clear, and sendMessage connects it.
                if (gatewayAccessSendMessage != null)
                {
                    gatewayAccessSendMessage.ClearEventMessages();
                }

                var message = new ASECus_HMDS_CycleComplete();
                message.SerialNumber = serialNumber;
                message.DateTime = dateTime;
                // status is copied onto the message unchanged.
                message.CycleStatus = status;
                sendMessage(message);

                logger.LogEventInfo(String.Format("{0}: {1}", LogStrings.EventBusCycleComplete, serialNumber));

                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                logger.LogError(LogStrings.EventBusErrorSendingCycleCompleteMessage, ex);
                logger.LogExit(enterStatement);
            }
        }

        /// <summary>
        /// Send a cycle deleted message over the event bus
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="dateTime">Date time when cycle is deleted</param>
        public void eventBusSendCycleDeletedMessage(string serialNumber, DateTime dateTime)
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                var message = new ASECus_HMDS_CycleDeleted();
                message.SerialNumber = serialNumber;
                message.DateTime = dateTime;
                // A cycle-deleted message carries only the serial number and the time.
                sendMessage(message);

                logger.LogEventInfo(String.Format("{0}: {1}", LogStrings.EventBusDeletingSerialNumber, serialNumber));

                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                logger.LogError(LogStrings.EventBusErrorSendingCycleDeletedMessage, ex);
                logger.LogExit(enterStatement);
            }
        }

        /// <summary>
        /// Send an error message over the event bus
        /// </summary>
        /// <param name="description">Description of the error</param>
        /// <param name="severity">Severity of the error</param>
        public void eventBusSendErrorMessage(string description, GenericEventMessageErrorMessageSeverityType severity)
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                var message = new ASESys_ErrorMessage();
                message.BriefDescription = description; // always send the full description
                message.LongDescription = description;
                // severity is passed straight through. Apart from enter and exit, no log line is
                // written for this message.
                message.Severity = severity;
                sendMessage(message);
                logger.LogExit(enterStatement);
            }
            catch (Exception ex)
            {
                logger.LogError(LogStrings.EventBusErrorSendingErrorMessage, ex);
                logger.LogExit(enterStatement);
            }
        }
    }
}
