/*
 * Three serializable attribute lists (general, part and output), each created empty by the
 * constructor. IsRequired=false lets any list be absent on reading. Because the serializer skips
 * the constructor, an absent list is then null rather than empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile
{
    [DataContract(Name = "UserAttributes", Namespace = "http://schemas.example/inline/")]
    public class UserAttributes
    {
        public UserAttributes()
        {
            userAttributesGeneral = new List<UserAttribute>();
            userAttributesPart = new List<UserAttribute>();
            userAttributesOutput = new List<UserAttribute>();
        }

        [DataMember(Name = "UserAttributesGeneral", IsRequired = false, Order = 1)]
        public List<UserAttribute> userAttributesGeneral { get; set; }

        [DataMember(Name = "UserAttributesPart", IsRequired = false, Order = 2)]
        public List<UserAttribute> userAttributesPart { get; set; }

        [DataMember(Name = "UserAttributesOutput", IsRequired = false, Order = 3)]
        public List<UserAttribute> userAttributesOutput { get; set; }
    }
}
