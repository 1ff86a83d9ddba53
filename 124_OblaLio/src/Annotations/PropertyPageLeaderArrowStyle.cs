namespace OblaLio.Annotations
{
    /// <summary>
    /// Smart is explicitly 0; the other styles follow by order. None is a style value, not zero.
    /// </summary>
    public enum PropertyPageLeaderArrowStyle
    {
        /// <summary>
        /// Previous version properties read smart, otherwise leader is closed filled
        /// </summary>
        Smart = 0,

        /// <summary>
        /// Closed filled arrow
        /// </summary>
        ClosedFilled,

        /// <summary>
        /// Closed blank arrow
        /// </summary>
        ClosedBlank,

        /// <summary>
        /// Closed arrow
        /// </summary>
        Closed,

        /// <summary>
        /// Open arrow
        /// </summary>
        Open,

        /// <summary>
        /// Dot filled arrow
        /// </summary>
        DotFilled,

        /// <summary>
        /// Dot blank arrow
        /// </summary>
        DotBlank,

        /// <summary>
        /// Dot closed arrow
        /// </summary>
        DotClosed,

        /// <summary>
        /// No arrow
        /// </summary>
        None,

        /// <summary>
        /// Oblique line
        /// </summary>
        Oblique,
        // No style chosen; and an open arrow drawn filled.
        Undefined = -1,
        OpenFilled = 10,
        // The dimension arrow commands' spelling: no style specified is the smart style.
        NotSpecified = Smart,
    }
}
