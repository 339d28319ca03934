namespace DataServerDataContracts
{
   using System;
   using System.Runtime.Serialization;


   /// <summary>
   /// Data Contract for VOD criteria. Values are optional. At a minimum
   /// you must use one of the strings:
   /// CAD file name, NumberOfTransactions, or StartDate/EndDate.
   /// </summary>
   [DataContract]
   public class VodCriteria
   {
      /// <summary>
      /// VOD properties to be used
      /// </summary>
      [DataMember]
      public string PartName { get; set; }

      /// <summary>
      /// Caption VOD properties to be used
      /// </summary>
      [DataMember]
      public string PartVersion { get; set; }

      /// <summary>
      /// Number of transactions to be returned (nullable)
      /// </summary>
      [DataMember]
      public int? NumberOfTransactions { get; set; }

      /// <summary>
      /// Start date of criteria (nullable)
      /// </summary>
      [DataMember]
      public DateTime? StartDate { get; set; }

      /// <summary>
      /// End date of criteria (nullable)
      /// </summary>
      [DataMember]
      public DateTime? EndDate { get; set; }

      /// <summary>
      /// True to allow only compressed VOD datasets, false for complete VOD
      /// </summary>
      [DataMember]
      public bool UseCompressedData { get; set; }
   }
}
