using DataServerResources.Properties;
using System;

namespace RenvatecEventManager
{
    /// <summary>
    /// Stubbed out class for implementing a notification manager
    /// to replace the event bus
    /// </summary>
    public class NotificationManager : RenvatecEventManager
    {
        /// <summary>
        /// Stubbed out init method
        /// </summary>
        public Boolean init()
        {
            // The base init does load the options file before the exception, so errors from
            // reading the file surface first.
            base.init();
            // These members hide rather than override the base methods. Calls through
            // RenvatecEventManager or IRenvatecEventManager reach the base versions and do not throw.
            throw new Exception(LogStrings.DataServerNotImplemented);
        }

        /// <summary>
        /// Stubbed out connect method
        /// </summary>
        public Boolean connect()
        {
            base.connect();
            throw new Exception(LogStrings.DataServerNotImplemented);
        }

        /// <summary>
        /// Stubbed out disconnect method
        /// </summary>
        public void disconnect()
        {
            // Called through the concrete type, every member throws after running the base logic.
            base.disconnect();
            throw new Exception(LogStrings.DataServerNotImplemented);
        }

        /// <summary>
        /// Stubbed out sendMessage method
        /// </summary>
        public void sendMessage(object message)
        {
            base.sendMessage(message);
            throw new Exception(LogStrings.DataServerNotImplemented);
        }
    }
}
