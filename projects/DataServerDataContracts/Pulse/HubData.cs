namespace DataServerDataContracts.Pulse
{
    using System;
   using System.Collections.Generic;
    using System.Runtime.Serialization;

   /// <summary>
   /// Defines data, parameters and status associated with a hub
   /// </summary>
   public class HubData
    {
       /// <summary>
       /// Brief description of hub and function
       /// </summary>
       [DataMember(Name = "briefDescription", Order = 1)]
       public string briefDescription { get; set; }

       /// <summary>
       /// long Description of hub and function
       /// </summary>
       [DataMember(Name = "description", Order = 2)]
       public string description { get; set; }

       /// <summary>
       /// Global identifier assigned by hub
       /// </summary>
       [DataMember(Name = "hubGuid", Order = 3)]
       public Guid hubGuid { get; set; }

       /// <summary>
       /// Data settings associated with sensors attached to hub
       /// </summary>
       [DataMember(Name = "sensorData", Order = 4)]
       public List<SensorSettings> sensorData { get; set; }

      /// <summary>
      /// Constructor for HubData class
      /// </summary>
       public HubData() 
       {
           // hubGuid is left as Guid.Empty until assigned, and sensorData starts as an empty list.
           briefDescription = null;
           description = null;
           sensorData = new List<SensorSettings>();
       }
    }
}
