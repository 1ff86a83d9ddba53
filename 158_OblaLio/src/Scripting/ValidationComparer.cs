namespace OblaLio.Scripting
{ 
    /// <summary>
    /// How a selection count is compared with the required Count.
    /// </summary>
    public enum ValidationComparer
    {
        GreaterThan,
        LessThan,
        Equal,
        /// <summary>No comparison: any count is accepted.</summary>
        None,
        /// <summary>The count is at least the required Count.</summary>
        GreaterThanOrEqual,
        AtLeast = GreaterThanOrEqual,
        Min = GreaterThanOrEqual,
        AnyAccept = None
    }
}
