using System.Runtime.Serialization;

namespace Legacy.CoreView.ResultFile
{
    /// <summary>
    /// The order differs from CycleStatus, so integer casts between the two change the status:
    /// Rejected is 0 here, while Trending is 0 there.
    /// </summary>
    [DataContract]
    public enum Status
    {
        [EnumMember] Rejected,
        [EnumMember] OutOfTolerance,
        [EnumMember] Trending,
        [EnumMember] Ok,
        [EnumMember] MeasuredNextCycle,
        [EnumMember] Uncalculated,
        [EnumMember] FailedToMeasure,
    }
}

namespace Legacy.CoreView.ResultFile.Feature
{
    using Status = Legacy.CoreView.ResultFile.Status;

    /// <summary>
    /// Exposes a result-file status together with an integer critical value.
    /// </summary>
    public interface IStatus
    {
        Status status { get; set; }
        int critical { get; set; }
    }
}
