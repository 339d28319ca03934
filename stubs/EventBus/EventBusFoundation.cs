// Stand-in for WAIASEventBusFoundation (DrabeZa names it DALNEZOEventBusFoundation): the event bus's message
// base class, its type cross reference, the event wrapper the gateway sends and the system error message.
using System;
using System.Collections.Generic;

namespace WAIASEventBusFoundation
{
    /// <summary>Base of every bus message: its type number and the UID of the assembly that defines it.</summary>
    public class GenericEventMessageObject
    {
        public GenericEventMessageObject(int messageType, string assemblyID)
        {
            MessageType = messageType;
            AssemblyID = assemblyID;
        }

        public int MessageType { get; private set; }
        public string AssemblyID { get; private set; }
    }

    /// <summary>Severity of an error message; the callers spell the error level both ways.</summary>
    public enum GenericEventMessageErrorMessageSeverityType
    {
        Error = 2,
        ERROR_SEVERITY = Error
    }

    /// <summary>Cross reference of message type numbers to message classes; a number can be added once.</summary>
    public class EventXRefClass : Dictionary<int, Type>
    {
    }

    /// <summary>A message as it travels on the bus.</summary>
    public class EventBusEvent
    {
        public EventBusEvent(GenericEventMessageObject message)
        {
            if (message == null) throw new ArgumentNullException("message");
            Message = message;
            Sent = DateTime.Now;
        }

        public GenericEventMessageObject Message { get; private set; }
        public DateTime Sent { get; private set; }
    }

    /// <summary>The bus's own error message.</summary>
    public class ASESys_ErrorMessage : GenericEventMessageObject
    {
        public const int SystemMessageType = 1;
        public const string SystemAssemblyID = "WAIASEventBusFoundation";

        public ASESys_ErrorMessage() : base(SystemMessageType, SystemAssemblyID)
        {
            BriefDescription = "";
            LongDescription = "";
        }

        public string BriefDescription { get; set; }
        public string LongDescription { get; set; }
        public GenericEventMessageErrorMessageSeverityType Severity { get; set; }
    }
}
