/*
 * Names where text connects at its side. Nine base locations take the values 0 to 8, many
 * alternate names alias them, and explicit values then run from 9 through 38 with none skipped.
 * Because aliases share a value, a switch can list only one name for each value, and turning a
 * value back into a name may give any of its aliases.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Xml;

namespace OblaLio
{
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
        /// <summary>
        /// From here to MiddleOfTextLine no new value is added; each name equals one of the nine
        /// above.
        /// </summary>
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
        Top = MiddleOfTopLine,
        Bottom = MiddleOfBottomLine,
        BelowBottom = BelowBottomLine,
        UnderlineBottom = UnderlineBottomLine,
        InterlineTop = BelowTopLine,
        HorizontalTextBase = BelowTopBaseLine,
        Center = MiddleOfAllText,
        Middle = MiddleOfAllText,
        Centered = MiddleOfAllText,
        MiddleCenter = MiddleOfAllText,
        MiddleOfTextLine = MiddleOfAllText,
        /// <summary>
        /// Explicit numbering resumes at 9, right after BelowBottomBaseLine (8), so no new member
        /// collides with an alias.
        /// </summary>
        MiddleOfUnderline = 9,
        Left = 10,
        Right = 11,
        OutsideFrame = 12,
        ImportedTermination = 13,
        Unknown = 14,
        Auto = 15,
        LeftSideLimitNoteMiddle = 16,
        RightSideLimitNoteMiddle = 17,
        BottomLeft = 18,
        BottomRight = 19,
        TopLeft = 20,
        SelectDynamic = 21,
        CenterDynamic = 22,
        Mid_Top = 23,
        Mid_Bottom = 24,
        Left_Bottom = 25,
        CenterTop = 26,
        CenterBottom = 27,
        LeftCenter = 28,
        /// <summary>
        /// CenterLeft and MiddleLeft both equal LeftCenter, 28; MiddleRight then continues at 29.
        /// </summary>
        CenterLeft = LeftCenter,
        MiddleLeft = LeftCenter,
        MiddleRight = 29,
        StackedLeft = 30,
        StackedRight = 31,
        Inside_Right = 32,
        Straddle_Left = 33,
        Straddle_Right = 34,
        // A note above or below the detail view's arrow (the next values).
        AboveArrow = 35,
        BelowArrow = 36,
        // A dimension's text above or below its dimension line (126's drawing export tells these from text on the line).
        AboveDimensionLine = 37,
        /// <summary>
        /// BelowDimensionLine, 38, is the highest value.
        /// </summary>
        BelowDimensionLine = 38
    }
}
