using System.Runtime.Serialization;

namespace Legacy.CoreView
{
    /// <summary>
    /// Information about measurable
    /// </summary>
    [DataContract]
    public class CtnInfo
    {
        /// <summary>
        /// Model and version
        /// </summary>
        [DataMember]
        public string model { get; set; }
        /// <summary>
        /// Shares the "Model and version" summary above; both members are plain strings that stay
        /// null until set.
        /// </summary>
        [DataMember]
        public string version { get; set; }
    }
}
