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
      RuntimeError,

      /// <summary>
      /// The data server or its database is not set up as the call needs
      /// </summary>
      [EnumMember]
      DataServerConfigurationIssue,

      /// <summary>
      /// The caller passed what the program does not accept
      /// </summary>
      [EnumMember]
      DataServerProgramIssue,

      /// <summary>
      /// The requested item was not found
      /// </summary>
      [EnumMember]
      NotFound,

      /// <summary>
      /// The requested data is not in the database
      /// </summary>
      [EnumMember]
      DataNotFound,

      /// <summary>
      /// A message for the user about the request
      /// </summary>
      [EnumMember]
      DialogMessage,

      /// <summary>
      /// The data to store is already in the database
      /// </summary>
      [EnumMember]
      DataAlreadyExists,

      /// <summary>
      /// The arguments of the call are not valid
      /// </summary>
      [EnumMember]
      InvalidArguments,

      /// <summary>
      /// The part, feature, dimension or image asked for is not stored
      /// </summary>
      [EnumMember]
      ComponentNotFound,

      /// <summary>
      /// The part or binary to store is already stored
      /// </summary>
      [EnumMember]
      ItemAlreadyExists,

      /// <summary>
      /// The request did not find what it asked for; a warning, not an error
      /// </summary>
      [EnumMember]
      Warning,

      /// <summary>
      /// The input was refused before the database was asked
      /// </summary>
      [EnumMember]
      FAULT_DATASERVER_WARNING,

      /// <summary>
      /// The resource asked for is not stored
      /// </summary>
      [EnumMember]
      FAULT_RESOURCE_NOT_FOUND,

      /// <summary>
      /// An unexpected error; the details are in the service log
      /// </summary>
      [EnumMember]
      An,

      /// <summary>
      /// The value sent does not parse (e.g. an invalid GUID)
      /// </summary>
      [EnumMember]
      Va,

      /// <summary>
      /// An unexpected error inside the data server
      /// </summary>
      [EnumMember]
      DATA_SERVER_INTERNAL_ERROR,

      /// <summary>
      /// The data sent is of an unknown or unsupported format
      /// </summary>
      [EnumMember]
      DataServerInvalidParameter,

      /// <summary>
      /// An unexpected error while importing or reading measured data
      /// </summary>
      [EnumMember]
      DataServerUnknownError,

      /// <summary>
      /// An unexpected error in a statistics or Pulse call
      /// </summary>
      [EnumMember]
      ERROR_INTERNAL,

      /// <summary>
      /// An unexpected error in a binary, VOD or CoreView call
      /// </summary>
      [EnumMember]
      Other,

      /// <summary>
      /// An unexpected error ended a CoreView call
      /// </summary>
      [EnumMember]
      TerminatedWithError,

      /// <summary>
      /// An unexpected error in a Pulse call
      /// </summary>
      [EnumMember]
      UnhandledError
   }
}
