/*
 * Data-contract enumeration of limit states, numbered from zero in declared order, Ok first.
 */
using System.Runtime.Serialization;

namespace DataServerCommon
{
    [DataContract]
    public enum Limit
    {
        [EnumMember]
        Ok = 0,
        [EnumMember]
        Trending,
        [EnumMember]
        OutOfTolerance,
        [EnumMember]
        Rejected,
        [EnumMember]
        Tolerance
    }
}
