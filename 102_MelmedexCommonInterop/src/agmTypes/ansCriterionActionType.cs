namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Action codes 0 to 3, with 0 as no action.
/// </summary>
public enum ansCriterionActionType
{
    ANS_CRITERION_ACTION_NONE = 0,
    ANS_CRITERION_ACTION_ADD = 1,
    ANS_CRITERION_ACTION_FILTER = 2,
    ANS_CRITERION_ACTION_CONVERT = 3,
}
