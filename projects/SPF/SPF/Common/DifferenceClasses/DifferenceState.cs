/*
 * Lists per-item comparison outcomes; New and Deleted share values with Added and Removed.
 */
namespace SPF.Common.DifferenceClasses
{
    public enum DifferenceState
    {
        Added = 1,
        Changed = 2,
        Matched = 3,
        Removed = 4,
        New = Added,
        Deleted = Removed
    }
}
