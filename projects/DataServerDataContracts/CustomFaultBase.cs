namespace DataServerDataContracts
{
   using System.Runtime.Serialization;

   /// <summary>
   /// Base for the CustomFault messages
   /// </summary>
   [DataContract]
    public class CustomFaultBase
    {
      /// <summary>
      /// Constructor
      /// </summary>
      public CustomFaultBase()
        {
            // Message starts empty rather than null, so a fault built without setting it still
            // sends a non-null string.
            Message = string.Empty;
        }

      
      /// <summary>
      /// Message to pass to client
      /// </summary>
      [DataMember(Name = "Message")]
      public string Message { get; set; }
    }
}
