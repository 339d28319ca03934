/*
 * Defines the choices for a status rule: its type, the comparison operator, the status it tests,
 * and the action it triggers.
 */
namespace Legacy.CoreView
{
    public enum RuleAction
    {
        SendEmail,
        Event,
        NoAction,
        Undefined,
        Null
    }

    /// <summary>
    /// Like each enum in this file, it ends with separate Undefined and Null members.
    /// </summary>
    public enum RuleConditionOperand
    {
        Uncalculated,
        FailedToMeasure,
        Rejected,
        OutOfTolerance,
        Trending,
        Ok,
        Undefined,
        Null
    }

    public enum RuleConditionOperator
    {
        EqualTo,
        NotEqualTo,
        GreaterThan,
        LessThan,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        Undefined,
        Null
    }

    public enum RuleType
    {
        Status,
        StatusCheck,
        Deviation,
        Undefined,
        Null
    }
}
