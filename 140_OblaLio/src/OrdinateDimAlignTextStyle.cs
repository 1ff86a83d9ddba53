/*
 * Values are implicit (0 to 2), so inserting a member renumbers every member after it.
 */
namespace OblaLio
{
    public enum OrdinateDimAlignTextStyle
    {
        HideCommonDimensionLineTextVertical,

        ShowCommonDimensionLineTextVertical,

        ShowCommonDimensionLineTextHorizontal,
    }
}
