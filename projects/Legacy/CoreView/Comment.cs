/*
 * Holds a comment's text and an optional time as a serializable data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Legacy.CoreView
{
    [DataContract]
    public class Comment
    {
        [DataMember]
        public string comment { get; set; }
        /// <summary>
        /// Nullable, so the time may be left unset.
        /// </summary>
        [DataMember]
        public Nullable<DateTimeOffset> commentTime { get; set; }
    }
}
