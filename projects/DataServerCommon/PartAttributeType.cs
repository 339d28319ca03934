/*
 * Data-contract enumeration of part attribute categories; the values number implicitly from zero,
 * so General is 0 and None is 7.
 */
using System.Runtime.Serialization;

namespace DataServerCommon
{
    [DataContract]
    public enum PartAttributeType
    {
        [EnumMember]
        General,
        [EnumMember]
        TraceField,
        [EnumMember]
        UserAttribute,
        [EnumMember]
        UserAttributesGeneral,
        [EnumMember]
        UserAttributesPart,
        [EnumMember]
        UserAttributesOutput,
        [EnumMember]
        MeasurementInformation,
        [EnumMember]
        None
    }
}
