/*
 * Defines the choices that drive filtering and statistics views: which dimensions to show, what
 * level statistics group by, what kind of item is selected, and which index is in focus.
 */
using System.Runtime.Serialization;

namespace Legacy.CoreView
{
    [DataContract]
    public enum FilterOptions
    {
        [EnumMember] ShowAll,
        [EnumMember] UndefinedLimits,
        [EnumMember] DefinedLimits,
        [EnumMember] CriticalDimensions,
        [EnumMember] NonCriticalDimensions,
    }

    /// <summary>
    /// Adds Cycle to the Feature and Dimension levels of StatisticsMode below; the shared names
    /// belong to separate types, so neither converts to the other.
    /// </summary>
    [DataContract]
    public enum HistoricalStatisticsMode
    {
        [EnumMember] Cycle,
        [EnumMember] Feature,
        [EnumMember] Dimension
    }

    [DataContract]
    public enum SelectedItemType
    {
        [EnumMember] Part,
        [EnumMember] Feature,
        [EnumMember] Dimension,
        [EnumMember] None
    }

    [DataContract]
    public enum StatisticFocus
    {
        [EnumMember] CP,
        [EnumMember] CPK,
        [EnumMember] PIST
    }

    [DataContract]
    public enum StatisticsMode
    {
        [EnumMember] Feature,
        [EnumMember] Dimension
    }
}
