namespace DataServerDataContracts
{
   using System.Runtime.Serialization;


   /// <summary>
   /// Represents a binary blob of data to be transfered
   /// </summary>
   [DataContract]
   public class DataServerBinary
   {
      /// <summary>
      /// Get/Set the full name of the file/blob, including extension
      /// </summary>
      [DataMember]
      public string Name { get; set; }

      /// <summary>
      /// Get/Set the binary blob data
      /// </summary>
      [DataMember]
      public byte[] Binary { get; set; }
   }

}
