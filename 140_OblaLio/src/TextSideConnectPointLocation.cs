/*
 * Sets where leader text connects relative to its shoulder or base line; each member's Description
 * attribute holds its display text.
 */
using System.ComponentModel;

namespace OblaLio
{
    public enum TextSideConnectPointLocation
    {
        [Description("Above Shoulder or Base Line")]
        AboveLine,
        [Description("Centered on Shoulder or Base Line")]
        OnLine,
        [Description("Below Shoulder or Base Line")]
        BelowLine,
    }
}
