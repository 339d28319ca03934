/*
 * Data contract pairing one create configuration with any number of query configurations,
 * serialised as CreateConfig and QueryConfigs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SPF.Common.LiteClasses
{
    [DataContract(Name = "DefaultConfigs", Namespace = "")]
    public class DefaultConfigs
    {
        [DataMember(Name = "CreateConfig")]
        public LiteObject DefaultCreateConfig;
        [DataMember(Name = "QueryConfigs")]
        public IEnumerable<LiteObject> DefaultQueryConfigs;
    }
}
