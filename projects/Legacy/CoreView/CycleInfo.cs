using System;
using System.Runtime.Serialization;

namespace Legacy.CoreView
{
    /// <summary>
    /// Contract-serialized cycle header that also travels inside PriorPostHelper through
    /// XmlSerializer, so property names and public setters matter to both serializers.
    /// </summary>
    [DataContract]
    public class CycleInfo
    {
        /// <summary>
        /// Serial Number of the measured part
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Theoretical PartID 
        /// </summary>
        [DataMember]
        public string PartID { get; set; }

        /// <summary>
        /// Setup Name
        /// </summary>
        [DataMember]
        public string SetupName { get; set; }

        /// <summary>
        /// Cycle number we are talking about
        /// </summary>
        [DataMember]
        public int CycleNumber { get; set; }

        /// <summary>
        /// Start time 
        /// </summary>
        [DataMember]
        public DateTimeOffset Start { get; set; }

        /// <summary>
        /// End time
        /// </summary>
        [DataMember]
        public DateTimeOffset End { get; set; }

        /// <summary>
        /// Number of comments
        /// </summary>
        [DataMember]
        public int NumberComments { get; set; }

        /// <summary>
        /// Starts with a line break and indents every field, so the text is meant to be appended
        /// after a caption in a log line.
        /// </summary>
        public override string ToString()
        {
            // Start and End format by the current culture, so the same cycle prints differently on
            // machines with other regional settings.
            return System.Environment.NewLine + "    Serial Number: " + SerialNumber + System.Environment.NewLine +
            "    Part ID: " + PartID + System.Environment.NewLine +
            "    Setup Name: " + SetupName + System.Environment.NewLine + 
            "    Cycle Number: " + CycleNumber + System.Environment.NewLine +
            "    Start Time: " + Start + System.Environment.NewLine + 
            "    End Time: " + End + System.Environment.NewLine + 
            "    Number of Comments: " + NumberComments;
        }
    }
}
