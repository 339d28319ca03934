using System.Windows;
using System.Xml.XPath;

using DPPStrings;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// ISerializableObject is the interface to implement serialization and deserialization
    /// </summary>
    public interface ISerializableObject
    {
        //
        // Summary:
        //      Get or Set the ObjectID. a unique string
        string ObjectID { get; set; }

        //
        // Summary:
        //      function that serializes the object
        //
        // Parameters:
        //      serializerNode
        void Save(DPSerializerNode serializerNode);

        //
        // Summary:
        //      function that deserializes the object
        //
        // Parameters:
        //      serializerNode
        void Load(DPSerializerNode serializerNode);
    }
}
