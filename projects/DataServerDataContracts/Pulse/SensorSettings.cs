namespace DataServerDataContracts.Pulse
{
    using System;
    using System.Runtime.Serialization;

   /// <summary>
   /// Represents data and settings related to a sensor connected to a hub
   /// </summary>
   public class SensorSettings
    {

      /// <summary>
      /// Type identifier of sensor (eg, RENVATEC:TEMPERATURE_F_ABS)
      /// </summary>
      [DataMember(Name = "sensorType", Order = 1)]
      public string sensorType { get; set; }
      /// <summary>
      /// Name of sensor
      /// </summary>
      [DataMember(Name = "sensorId", Order = 2)]
      public string sensorId { get; set; }
      /// <summary>
      /// Nominal value for which sensor should be calibrated
      /// </summary>
      [DataMember(Name = "nominalValue", Order = 3)]
      public double nominalValue { get; set; }
      /// <summary>
      /// Globla identifier of sensor
      /// </summary>
      [DataMember(Name = "sensorGuid", Order = 4)]
      public Guid sensorGuid { get; set; }
      /// <summary>
      /// upper and lower limits of tolerance for the sensor
      /// </summary>
      [DataMember(Name = "criticalTolerance", Order = 5)]
      public PulseTolerance criticalTolerance { get; set; }

      /// <summary>
      /// Upper an lower limits of tolerance for sensor related to trend
      /// </summary>
      [DataMember(Name = "warningTolerance", Order = 6)]
      public PulseTolerance warningTolerance { get; set; }

      /// <summary>
      /// Upper and lower limits of tolerance for sensor related to swing
      /// </summary>
      [DataMember(Name = "swingTolerance", Order = 7)]
      public PulseTolerance  swingTolerance { get; set; }

      /// <summary>
      /// Identifies the sensor that is selected in the current CAD file.
      /// </summary>
      [DataMember(Name = "sensorSelected", Order = 8)]
      public bool sensorSelected { get; set; }

      /// <summary>
      /// Constructor for the SensorSettings class
      /// </summary>
       public SensorSettings() 
       {
           // All three tolerances start null, so check each one before reading LowValue or
           // HighValue.
           sensorType = null;
           sensorId = null;
           nominalValue = 0;
           criticalTolerance = null;
           warningTolerance = null;
           swingTolerance = null;
           sensorSelected = false;
       }
    }
}
