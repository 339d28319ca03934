using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Legacy.CoreView
{
    /// <summary>
    /// Has no constructor, so all three members start null; contract deserialization leaves any
    /// member missing from the data null as well.
    /// </summary>
    [DataContract]
    public class MeasurementCycle
    {
        /// <summary>
        /// Cycle information of the measured part
        /// </summary>
        [DataMember]
        public CycleInfo CycleInfo { get; set; }
        
        /// <summary>
        /// Each measured feature
        /// </summary>
        [DataMember]
        public CycleStatistics FeatureStatistics{ get; set; }

        /// <summary>
        /// Dimensions
        /// </summary>
        [DataMember]
        public CycleStatistics DimensionStatistics{ get; set; }
    }
    
}
