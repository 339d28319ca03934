using System.Runtime.Serialization;

namespace Legacy.CoreView
{
    /// <summary>
    /// A DataContract contains user-defined data that will be sent back and forth between the SPF and the Legacy plug-in
    /// 
    /// Any property marked with DataMember attribute is sent to receiver.
    /// </summary>
    [DataContract]
    public class CycleStatistics
    {
        /// <summary>
        /// Runs only when code creates the object; DataContractSerializer does not call
        /// constructors, so any count missing from incoming data stays null rather than 0.
        /// </summary>
        public CycleStatistics()
        {
            // Initialize all of our values to 0.0 so they are sent back.
            Trending = 0.0;
            // The counts are whole numbers held as nullable doubles. Zero goes out as 0, while a
            // value set to null later goes out as a nil element.
            OK = 0.0;
            OutOfTolerance = 0.0;
            Rejected = 0.0;
            FailedToMeasure = 0.0;
            // NextCycle is zeroed like the rest, so a fresh instance reports 0 in every category
            // rather than nil.
            NextCycle = 0.0;
        }

        /// <summary>
        /// Number of features that are trending out of spec.
        /// </summary>
        [DataMember]
        public double? Trending { get; set; }

        /// <summary>
        /// Number of features that are in spec.
        /// </summary>
        [DataMember]
        public double? OK { get; set; }

        /// <summary>
        /// Number of features that are measured out of spec.
        /// </summary>
        [DataMember]
        public double? OutOfTolerance { get; set; }

        /// <summary>
        /// Number of features rejected by user.
        /// </summary>
        [DataMember]
        public double? Rejected { get; set; }

        /// <summary>
        /// Number of features Failed to Measure.
        /// </summary>
        [DataMember]
        public double? FailedToMeasure { get; set; }

        /// <summary>
        /// Number of features which have not been measured yet.
        /// </summary>
        [DataMember]
        public double? NextCycle { get; set; }

    }
}
