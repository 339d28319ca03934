using DataServerCommon;
using DataServerResources.Properties;
using System;
using System.Reflection;

namespace RenvatecEventManager
{
    /// <summary>
    /// Base class defining identical behaviors for each type of event manager
    /// </summary>
    public abstract class RenvatecEventManager : IRenvatecEventManager
    {
        /// <summary>
        /// Configuration settings
        /// </summary>
        protected EventManagerOptions eventManagerOptions;

        /// <summary>
        /// Address of the event bus gateway
        /// </summary>
        protected String gatewayAddress;

        /// <summary>
        /// Logger
        /// </summary>
        protected DataServerLogger logger;

        /// <summary>
        /// Generator of random numbers
        /// </summary>
        protected Random randomNumberGenerator;

        /// <summary>
        /// Amount of time, in seconds, to wait before timing out
        /// </summary>
        protected int timeout;

        /// <summary>
        /// Constructor
        /// </summary>
        protected RenvatecEventManager()
        {
            // Only the logger is created here; options, gateway address, timeout and the random
            // generator stay unset until init runs, so init must come before connect in any
            // subclass.
            logger = new DataServerCommon.DataServerLogger();
        }

        /// <summary>
        /// Base implementation of init method
        /// </summary>
        public virtual Boolean init()
        {
            var method = MethodBase.GetCurrentMethod().ReflectedType;
            String enterStatement = String.Format(LogStrings.DataServerAPIBaseFormat, method != null ? method.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(enterStatement);
            try
            {
                // A fresh options object is built on every call, so calling init again rereads the
                // options file and replaces the address and timeout.
                eventManagerOptions = new EventManagerOptions();
                eventManagerOptions.Initialize();
                gatewayAddress = eventManagerOptions.eventBusIpAddress;
                // Stored in seconds; EventBus.connect uses it both as the overall wait limit and,
                // multiplied by 20, as the sleep between status polls in milliseconds.
                timeout = eventManagerOptions.eventBusConnectionTimeoutSeconds;
                // Created once per init; EventBus.connect draws the gateway name suffix from it.
                randomNumberGenerator = new Random();

                logger.LogExit(enterStatement);

                return true;
            }
            catch (Exception)
            {
                logger.LogExit(enterStatement);
                // Exceptions from reading the options file are rethrown to the caller, so the true
                // return only ever signals success.
                throw;
            }
        }

        /// <summary>
        /// Base implementation of connect method
        /// </summary>
        public virtual Boolean connect()
        {
            // Base behaviour reports a connection without doing anything; subclasses that talk to
            // a real gateway must override it.
            return true;
        }

        /// <summary>
        /// Base implementation of disconnect method
        /// </summary>
        public virtual void disconnect()
        {
        }

        /// <summary>
        /// Base implementation of sendMessage method
        /// </summary>
        public virtual void sendMessage(object message)
        {
        }
    }
}
