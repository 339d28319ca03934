// Stand-in for WAIASGatewayAccess: the gateway to the automation event bus. The bus at an address is a folder
// on this machine (the address itself when it is a rooted path, else <temp>/WAIASEventBus/<address>): each
// published message is written there as an XML file, and put in the received queue of every gateway in this
// process that is connected to the same bus (the sender's own too), where GetEventMessages reads it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using WAIASEventBusFoundation;
using WAIASGatewayContracts;

namespace WAIASGatewayAccess
{
    public class GatewayAccess
    {
        private static readonly List<GatewayAccess> connectedGateways = new List<GatewayAccess>();
        private static int sequence;
        private readonly List<EventBusEvent> receivedMessages = new List<EventBusEvent>();

        // The paths tell the real gateway where the custom message assemblies lie; the stand-in needs none.
        public GatewayAccess(string assemblyPath, string binPath, string shadowPath)
        {
        }

        public string Name { get; private set; }
        public string BusFolder { get; private set; }
        public bool IsConnected { get; private set; }

        public static string GetBusFolder(string address)
        {
            return Path.IsPathRooted(address) ? address : Path.Combine(Path.GetTempPath(), "WAIASEventBus", address);
        }

        public ErrorCodeType Connect(string name, string address)
        {
            if (IsConnected) return ErrorCodeType.AlreadyConnected;
            if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(address)) return ErrorCodeType.InvalidArgument;
            Name = name;
            BusFolder = GetBusFolder(address);
            Directory.CreateDirectory(BusFolder);
            lock (connectedGateways) connectedGateways.Add(this);
            IsConnected = true;
            return ErrorCodeType.Success;
        }

        public GetPendingStatusResponse GetPendingStatus()
        {
            return new GetPendingStatusResponse { Error = ErrorCodeType.Success, IsConnected = IsConnected };
        }

        public ErrorCodeType Disconnect()
        {
            if (!IsConnected) return ErrorCodeType.NotConnected;
            lock (connectedGateways) connectedGateways.Remove(this);
            IsConnected = false;
            return ErrorCodeType.Success;
        }

        /// <summary>The messages received since the last ClearEventMessages, oldest first.</summary>
        public EventBusEvent[] GetEventMessages()
        {
            lock (receivedMessages) return receivedMessages.ToArray();
        }

        public ErrorCodeType ClearEventMessages()
        {
            lock (receivedMessages) receivedMessages.Clear();
            return ErrorCodeType.Success;
        }

        public SendEventMessageResponse SendEventMessage(EventBusEvent eventMessage)
        {
            if (!IsConnected) return new SendEventMessageResponse { Error = ErrorCodeType.NotConnected };
            if (eventMessage == null) return new SendEventMessageResponse { Error = ErrorCodeType.InvalidArgument };

            var message = eventMessage.Message;
            var xml = new XElement(message.GetType().Name, new XAttribute("Sender", Name), new XAttribute("Sent", eventMessage.Sent),
                message.GetType().GetProperties().Select(p => new XElement(p.Name, p.GetValue(message, null))));
            xml.Save(Path.Combine(BusFolder, String.Format("{0:yyyyMMddHHmmssfff}_{1:D6}_{2}.xml",
                eventMessage.Sent, Interlocked.Increment(ref sequence), message.MessageType)));

            GatewayAccess[] receivers;
            lock (connectedGateways) receivers = connectedGateways.Where(g => g.BusFolder == BusFolder).ToArray();
            foreach (var receiver in receivers)
                lock (receiver.receivedMessages) receiver.receivedMessages.Add(eventMessage);
            return new SendEventMessageResponse { Error = ErrorCodeType.Success };
        }
    }
}
