namespace OblaLio
{
    /// <summary>
    /// Which way the arrows of a cross section point: towards the view (To) or away from it (From).
    /// </summary>
    public enum CrossSectionArrowDisplayStyle
    {
        To,
        From,

        /// <summary>
        /// Names callers use for the style whose arrows are reversed against the section plane
        /// normal, the default of the JIS settings (To).
        /// </summary>
        TowardsViewAwayFromModel = To,
        AwayFromModel = To,
        JISCompilant = To,
        LeftRight = To,
    }
}
