namespace DataServerDataContracts
{
   using System.Runtime.Serialization;

   /// <summary>
   /// Data Info object
   /// </summary>
   [DataContract]
   public class DataInfo
    {
      /// <summary>
      /// Name
      /// </summary>
      [DataMember]
      public string Name { get; set; }
      /// <summary>
      /// Path
      /// </summary>
      [DataMember]
      public string Path { get; set; }
      /// <summary>
      /// Extension
      /// </summary>
      [DataMember]
      public string Extension { get; set; }
      /// <summary>
      /// Data
      /// </summary>
      [DataMember]
      public object Data { get; set; }
    }
}
