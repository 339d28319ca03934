/*
 * Serializable key/value pair, with both strings starting as null.
 */
using System;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile
{
    [DataContract(Name = "UserAttribute", Namespace = "http://schemas.example/inline/")]
    public class UserAttribute
    {
        public UserAttribute()
        {
            key = null;
            value = null;
        }
        
        [DataMember(Name = "Key", Order = 1)]
        public String key { get; set; }

        [DataMember(Name = "Value", Order = 2)]
        public String value { get; set; }

        /// <summary>
        /// This property has no DataMember attribute, so it is lost on a serialize and read round
        /// trip.
        /// </summary>
        public String attributeType { get; set; }
    }
}
