/*
 * Explicit values run from 0 to 6, so an unassigned Status field reads as Rejected, the zero
 * value. EnumMember attributes write each value by name.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile
{
    /// <summary>
    /// Possible results in result file
    /// </summary>
    [DataContract]
    public enum Status
    {
        [EnumMember]
        Rejected = 0,
        [EnumMember]
        OutOfTolerance = 1,
        [EnumMember]
        Trending = 2,
        [EnumMember]
        Ok = 3,
        [EnumMember]
        MeasuredNextCycle = 4,
        [EnumMember]
        Uncalculated = 5,
        [EnumMember]
        FailedToMeasure = 6
    };
}
