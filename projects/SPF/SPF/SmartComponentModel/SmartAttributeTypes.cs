/*
 * Lists attribute value kinds, including the three-state YesNoNull.
 */
namespace SPF.SmartComponentModel
{
    public enum SmartAttributeTypes
    {
        Date,
        Boolean,
        Text,
        Numeric,
        YesNo,
        YesNoNull,
        Links,
        Enumerated
    }
}
