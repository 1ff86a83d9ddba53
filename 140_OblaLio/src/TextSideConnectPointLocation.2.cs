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
        MiddleOfTheTopLine = MiddleOfTopLine,
        BelowTheTopLine = BelowTopLine,
        UnderTopLine = UnderlineTopLine,
        UnderlineOfTopLine = UnderlineTopLine,
        MiddleOfText = MiddleOfAllText,
        MiddleOfTotalNominalText = MiddleOfAllText,
        UnderBottomLine = UnderlineBottomLine,
        UnderlineOfBottomLine = UnderlineBottomLine,
        BaseLineOfTopLine = BelowTopBaseLine,
        BaseLineOfBottomLine = BelowBottomBaseLine,
    }
}
