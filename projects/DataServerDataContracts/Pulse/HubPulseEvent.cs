/*
 * Carries one hub's Guid with its pulse events, serialized as pulseEvents; the event list starts
 * null rather than empty, so callers must assign it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataServerDataContracts.Pulse
{
    [DataContract]
    public class HubPulseEvent
    {
        [DataMember(Name = "hubGuid", Order = 1)]
        public Guid hubGuid { get; set; }

        [DataMember(Name = "pulseEvents", Order = 2)]
        public List<RENVATECPulseEvent> pulseEventData { get; set; }

        public HubPulseEvent()
        {
            pulseEventData = null;
        }
    }
}
