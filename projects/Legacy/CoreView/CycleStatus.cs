/*
 * Lists the outcomes a measurement cycle can be given.
 */
namespace Legacy.CoreView
{
    public enum CycleStatus
    {
        Trending,
        OK,
        OutOfTolerance,
        Rejected,
        FailedToMeasure,
        NextCycle,
        Uncalculated
    }
}
