namespace DataServerDataContracts
{
   using System;
   using System.Collections.Generic;
   using System.Runtime.Serialization;


   /// <summary>
   /// Represents the criteria used to select a list of transactions
   /// </summary>
   [DataContract]
   public class TransactionCriteria
   {
      /// <summary>
      /// Number of transactions up to 100 max
      /// </summary>
      [DataMember]
      public int NumberOfTransactions { get; set; }

      /// <summary>
      /// Cell (ie, machine)
      /// </summary>
      [DataMember]
      public string Cell { get; set; }

      /// <summary>
      /// Start of date range
      /// </summary>
      [DataMember]
      public DateTime StartDate { get; set; }

      /// <summary>
      /// End of date range
      /// </summary>
      [DataMember]
      public DateTime EndDate { get; set; }

      /// <summary>
      /// List of part ids
      /// </summary>
      [DataMember]
      public List<long> PartIds { get; set; }

   }
}
