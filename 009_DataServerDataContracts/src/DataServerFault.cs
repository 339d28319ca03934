namespace DataServerDataContracts
{
   using System.Runtime.Serialization;

   /// <summary>
   /// General fault object to be returned to client
   /// </summary>
   [DataContract]
   public class DataServerFault : CustomFaultBase
   {
      /// <summary>
      /// Status of fault
      /// </summary>
      [DataMember(Name = "Status")]
      public DataServerFaultStatus Status { get; set; }
   }


   /// <summary>
   /// Status values 
   /// </summary>
   [DataContract]
   public enum DataServerFaultStatus
   { 
      /// <summary>
      /// Invalid parameters issued in call
      /// </summary>
      [EnumMember]
      InvalidParameter,

      /// <summary>
      /// Item not found
      /// </summary>
      [EnumMember]
      ItemNotFound,

      /// <summary>
      /// Item(s) already exists
      /// </summary>
      [EnumMember]
      ItemExists,

      /// <summary>
      /// Generic run time error
      /// </summary>
      [EnumMember]
      RuntimeError
   }
}
