namespace RenvatecEventManager
{
    /// <summary>
    /// Interface definition implemented by all event managers.
    /// This interface provides a common set of methods to be overridden.
    /// </summary>
    public interface IRenvatecEventManager
    {
        /// <summary>
        /// Initialize the event manager
        /// </summary>
        bool init();

        /// <summary>
        /// Get an event bus connection
        /// </summary>
        bool connect();

        /// <summary>
        /// Disconnect from the event bus
        /// </summary>
        void disconnect();

        /// <summary>
        /// Send a message to the event bus
        /// </summary>
        void sendMessage(object message);
    }
}
