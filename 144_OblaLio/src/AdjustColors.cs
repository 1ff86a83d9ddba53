/*
 * Yes/no setting whose conversion goes through AdjustColorsConverter.
 */
using System.ComponentModel;

namespace OblaLio
{
    [TypeConverter(typeof(AdjustColorsConverter))]
    public enum AdjustColors
    {
        No,
        Yes,
    }
}
