/*
 * Names four overall comparison states for an item, numbered one to four.
 */
namespace SPF.Common.DifferenceClasses
{
    public enum DifferenceOverallState
    {
        New = 1,
        Updated = 2,
        Deleted = 3,
        Identical = 4
    }
}
