namespace DataServerDataContracts.Pulse
{
    using System;
    using System.Runtime.Serialization;

   /// <summary>
   /// Represents data associated with a pulse event
   /// </summary>
   [DataContract]
   public class RENVATECPulseEvent
   {
      /// <summary>
      /// Identifier of event
      /// </summary>
      [DataMember]
      public int? EventID { get; set; }

      /// <summary>
      /// Time of event
      /// </summary>
      [DataMember]
      public DateTime TimeStamp { get; set; }

      /// <summary>
      /// Brief description of event
      /// </summary>
      [DataMember]
      public string EventDescription { get; set; }

      /// <summary>
      /// Parameter associated with event (NULL or empty string if not used)
      /// </summary>
      [DataMember]
      public string Param0 { get; set; }

      /// <summary>
      /// Parameter associated with event (NULL or empty string if not used)
      /// </summary>
      [DataMember]
      public string Param1 { get; set; }

      /// <summary>
      /// Parameter associated with event (NULL or empty string if not used)
      /// </summary>
      [DataMember]
      public string Param2 { get; set; }

      /// <summary>
      /// Parameter associated with event (NULL or empty string if not used)
      /// </summary>
      [DataMember]
      public string Param3 { get; set; }

      /// <summary>
      /// Parameter associated with event (NULL or empty string if not used)
      /// </summary>
      [DataMember]
      public string Param4 { get; set; }

      /// <summary>
      /// Parameter associated with event (NULL or empty string if not used)
      /// </summary>
      [DataMember]
      public string Param5 { get; set; }

      /// <summary>
      /// Constructor for RENVATECPulsEvent class
      /// </summary>
      public RENVATECPulseEvent()
      {
          // TimeStamp is not set here and stays DateTime.MinValue. Unused parameters stay null,
          // although senders may also use an empty string for them.
          EventID = null;
          EventDescription = null;
          Param0 = null;
          Param1 = null;
          Param2 = null;
          Param3 = null;
          Param4 = null;
          Param5 = null;
      }
   }

}
