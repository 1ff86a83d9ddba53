namespace OblaLio.UserInterface
{
    public enum SelectionToolProxyAction
    {
        /// <summary>
        /// None means no action.
        /// </summary>
        None,
        SetFaceOffset,
        SetFilletRadius,

        /// <summary>
        /// Each pattern group has a count, count plus, count minus, overall and spacing action.
        /// </summary>
        SetPatternCount,
        SetPatternCountPlus,
        SetPatternCountMinus,
        SetPatternOverallDimension,
        SetPatternSpacingDimension,

        /// <summary>
        /// The same action set as above, for X.
        /// </summary>
        SetPatternXCount,
        SetPatternXCountPlus,
        SetPatternXCountMinus,
        SetPatternXOverallDimension,
        SetPatternXSpacingDimension,

        /// <summary>
        /// The same action set as above, for Y.
        /// </summary>
        SetPatternYCount,
        SetPatternYCountPlus,
        SetPatternYCountMinus,
        SetPatternYOverallDimension,
        SetPatternYSpacingDimension,

        /// <summary>
        /// Actions for circular patterns.
        /// </summary>
        SetPatternCircularRadius,
        SetPatternCircularCount,
        SetPatternCircularOverallDimension,
        SetPatternCircularSpacingDimension,

        // This action is fired as a result of user typing values in the HUD fields for Linear patterns.
        SetPatternLinearCount,
        SetPatternLinearSpacingDimension,
        /// <summary>
        /// Length of a linear pattern.
        /// </summary>
        SetPatternLengthDimension,

        // This action is fired as a result of user typing value in the percentage HUD field for Linear patterns.
        SetPatternPercent,

        /// <summary>
        /// Sets the mid surface thickness.
        /// </summary>
        SetMidSurfaceThickness
    }
}
