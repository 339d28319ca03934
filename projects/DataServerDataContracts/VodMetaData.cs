namespace DataServerDataContracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;


    /// <summary>
    /// Represents meta data for Rubik plug-in
    /// </summary>
    [DataContract]
    public class VodMetaData
    {
        public VodMetaData()
        {
            // frames starts empty for newly built objects. A deserialized object gets null if the
            // element is missing.
            frames = new List<VodFrame>();
        }

        /// <summary>
        /// ID of transaction's CAD file 
        /// </summary>
        [DataMember]
        public long cadMetaDataID { get; set; }
        /// <summary>
        /// Name of transaction's CAD file 
        /// </summary>
        [DataMember]
        public string cadMetaDataName { get; set; }

        /// <summary>
        /// Properties of each transaction's frame
        /// </summary>
        [DataMember]
        public List<VodFrame> frames { get; set; }
    }

    /// <summary>
    /// Has only a two-argument constructor, which works because the DataContractSerializer creates
    /// instances without calling a constructor.
    /// </summary>
    [DataContract]
    public class VodFrame
    {
        public VodFrame(long id, string name)
        {
            frameID = id;
            this.name = name;
        }

        /// <summary>
        /// Frame ID number
        /// </summary>
        [DataMember]
        public long frameID { get; set; }
        /// <summary>
        /// Frame name
        /// </summary>
        [DataMember]
        public string name { get; set; }
    }
}
