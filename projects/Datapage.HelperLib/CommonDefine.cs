/*
 * Declares small option sets for label mirroring, datum selection, part and transaction retrieval,
 * Excel export, polyline merging, value additions, period queries, report headers and add-on
 * window placement. Most sets give explicit values starting at 0, so the numbers stay fixed even
 * if members are reordered. None of them holds logic.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public enum LabelMirrorModes
    {
        None = 0,   // No mirror.
        Vertical,   // Vertical Mirror.
        Horizontal  // Horizontal mirror.
    }

    public enum DatumDefineType
    {
        AllPoints = 0,
        DefinedRange = 1,
        DefinedArea = 2
    }

    public enum RetrievePartModes
    {
        Existing = 0,
        New = 1,
        FromStatement = 2              
    }

    public enum RetrieveTransactionModes
    {
        New = 0,
        FromOneStatement = 1,
        FromTwoStatement = 2
    }

    public enum ExcelSaveAsTypes
    {
        Excel = 0,
        CSV = 1
    }

    public enum EMergePosition
    {
        NOT_MERGED= 0,
        MERGE_POLYLINE_START= 1,
        MERGE_POLYLINE_END= 2,
    }

    public enum AdditionOps
    {
        None,
        Const,
        Merge,
        SplitBySeparator,
        SplitByCharCount
    }

    public enum RFTPeriodQueryMode
    {
        DayToDay = 0,
        WeekToWeek = 1,
        OneYear = 2,
        MultiYear = 3,
        Currently = 4,
        /// <summary>
        /// Daily is an alias with the same value 0 as DayToDay: a value compares equal to both,
        /// ToString may return either name, and a switch cannot have a case for each.
        /// </summary>
        Daily = DayToDay,
    }

    public enum RFTApplyToEnum
    {
        First = 0,
        Last = 1,
        Parts = 2,
    }

    public enum DataReportHeaderTypes
    {
        Description = 0,
        Statistic = 1,
        Transactions = 2,
        Cause = 3,
        Trace = 4,
        Variables = 5
    }

    public enum AddonWindowLocation
    {
        None,
        Right,
        Bottom
    }
}
