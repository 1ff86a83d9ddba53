namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Codes 0 to 7 with 0 as none. The four ordering comparisons sit together at 4 to 7, so a single
/// range check on the value finds them.
/// </summary>
public enum ansCriterionOperatorType
{
    ANS_CRITERION_OPERATOR_NONE = 0,
    ANS_CRITERION_OPERATOR_EQUAL = 1,
    ANS_CRITERION_OPERATOR_NOT_EQUAL = 2,
    ANS_CRITERION_OPERATOR_RANGE = 3,
    ANS_CRITERION_OPERATOR_LESS_THAN = 4,
    ANS_CRITERION_OPERATOR_LESS_THAN_OR_EQUAL = 5,
    ANS_CRITERION_OPERATOR_GREATER_THAN = 6,
    ANS_CRITERION_OPERATOR_GREATER_THAN_OR_EQUAL = 7,
}
