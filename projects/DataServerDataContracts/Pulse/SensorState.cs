namespace DataServerDataContracts.Pulse
{
    using System;

    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the state of a sensor attached to a hub
    /// </summary>
    public class SensorState
    {
        /// <summary>
        /// Global identifier of sensor
        /// </summary>
        [DataMember(Name = "sensorGuid", Order = 1)]
        public Guid sensorGuid { get; set; }

        /// <summary>
        /// Sensor state
        /// </summary>
        [DataMember(Name = "sensorState", Order = 2)]
        public int sensorState { get; set; }

      /// <summary>
      /// Constructor for SensorState class
      /// </summary>
        public SensorState()
        {
            // sensorGuid stays Guid.Empty until assigned.
            sensorState = 0;
        }
    }
}
