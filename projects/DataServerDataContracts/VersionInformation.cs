namespace DataServerDataContracts
{
   using System.Runtime.Serialization;

   /// <summary>
   /// Data structure to pass database and data server version information.
   /// Database version hold true in 2.2.3 and greater.
   /// </summary>
   [DataContract]
   public class VersionInformation
   {
      /// <summary>
      /// Database version International text identifier
      /// </summary>
      [DataMember]
      public string DatabaseVersion { get; set; }

      /// <summary>
      /// Data server version International text identifier
      /// </summary>
      [DataMember]
      public string DataServerVersion { get; set; }
   }
}
