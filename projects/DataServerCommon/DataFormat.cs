/*
 * Enumerates data formats as named values for serialization, numbered from zero in declared order,
 * with Unknown as the final value.
 */
using System.Runtime.Serialization;

namespace DataServerCommon
{
    public enum DataFormat
    {
        [EnumMember]
        DataServerMeasuredPart = 0,
        [EnumMember]
        DataServerTheoreticalPart,
        [EnumMember]
        XStats11,
        [EnumMember]
        CoreView,
        [EnumMember]
        DMO,
        [EnumMember]
        DFQ,
        [EnumMember]
        Quindos,
        [EnumMember]
        PCDMIS,
        [EnumMember]
        Unknown
    }
}
