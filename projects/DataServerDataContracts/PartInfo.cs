namespace DataServerDataContracts
{
   using System.Runtime.Serialization;

   /// <summary>
   /// Part information/anatomy
   /// </summary>
   [DataContract]
   public class PartInfo
   {
      /// <summary>
      /// ID of part
      /// </summary>
      [DataMember]
      public long ID { get; set; }

      /// <summary>
      /// Part name
      /// </summary>
      [DataMember]
      public string Name { get; set; }

      /// <summary>
      /// Part revision
      /// </summary>
      [DataMember]
      public string Revision { get; set; }

      /// <summary>
      /// Image of part in binary format. Nullable
      /// </summary>
      [DataMember]
      public DataServerBinary Image { get; set; }
   }
}
