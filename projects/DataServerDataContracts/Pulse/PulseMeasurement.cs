namespace DataServerDataContracts.Pulse
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a measurment from a sensor on a hub
    /// </summary>
    public class PulseMeasurement
    {
        /// <summary>
        /// Global identifier of sensor
        /// </summary>
        [DataMember(Name = "sensorGuid", Order = 2)]
        public Guid sensorGuid { get; set; }

        /// <summary>
        /// Measured value from sensor
        /// </summary>
        [DataMember(Name = "measuredValue", Order = 3)]
        public double measuredValue { get; set; }

        /// <summary>
        /// Time when measurement was taken
        /// </summary>
        [DataMember(Name = "measurementTime", Order = 4)]
        public DateTime measurementTime { get; set; }

        /// <summary>
        /// Sensor state when measurement was taken
        /// </summary>
        [DataMember(Name = "sensorState", Order = 5)]
        public int sensorState { get; set; }

      /// <summary>
      /// Constructor for PulseMeasurement class
      /// </summary>
        public PulseMeasurement()
        {
            // measurementTime defaults to local time at construction. sensorGuid stays Guid.Empty,
            // and the member order starts at 2.
            measuredValue = 0;
            measurementTime = DateTime.Now;
            sensorState = 0;
        }
    }
}
