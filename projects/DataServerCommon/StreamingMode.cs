/*
 * Data-contract enumeration of streaming modes, numbered from zero in declared order, Full first.
 */
using System.Runtime.Serialization;

namespace DataServerCommon
{
    [DataContract]
    public enum StreamingMode
    {
        [EnumMember]
        Full = 0,
        [EnumMember]
        Start,
        [EnumMember]
        Add,
        [EnumMember]
        End,
        [EnumMember]
        EventBusTheoretical
    }
}
