using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{
    /// <summary>
    /// Members have no explicit values, so reordering or inserting changes their numbers, e.g.
    /// MiddleOfAllText is 3.
    /// </summary>
    public enum TextSideConnectPointLocation
    {
        MiddleOfTopLine,
        BelowTopLine,
        UnderlineTopLine,
        MiddleOfAllText,
        MiddleOfBottomLine,
        BelowBottomLine,
        UnderlineBottomLine,
        BelowTopBaseLine,
        BelowBottomBaseLine,
    }
}
