namespace DataServerDataContracts.Pulse
{
   using System;
   using System.Runtime.Serialization;

   /// <summary>
   /// Represents a data contract used to identify last hub data received
   /// </summary>
   [DataContract]
   public class PulseLastTransaction
   {
      /// <summary>
      /// Database identifier
      /// </summary>
      [DataMember(Name = "ID", Order = 1)]
      public int ID { get; set; }
      /// <summary>
      /// Global identifier of hub
      /// </summary>
      [DataMember(Name = "UID", Order = 1)]
      public Guid UID { get; set; }
      /// <summary>
      /// Name of hub
      /// </summary>
      [DataMember(Name = "Name", Order = 1)]
      public string Name { get; set; }
      /// <summary>
      /// Last time when data was received from hub
      /// </summary>
      [DataMember(Name = "LastDataReceived", Order = 1)]
      public DateTime LastDataReceived { get; set; }

      /// <summary>
      /// Constructor for PulseLastTransaction class
      /// </summary>
      public PulseLastTransaction()
      {
          // The other members keep their defaults: 0, Guid.Empty and DateTime.MinValue. All
          // members share Order 1, so they are written by name: ID, LastDataReceived, Name, UID.
          Name = null;
      }
   }
}
