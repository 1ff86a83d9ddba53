/*
 * Results of setting a column's intrinsic value, from success through bad input to no change.
 */
namespace OblaLio
{
    public enum SetColumnIntrinsicValueStatus
    {
        ChangedSuccessfully,
        SetOverrideValueInstead,
        BadUserInput,
        ReadOnly,
        NoChange
    }
}
