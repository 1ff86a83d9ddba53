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
        AnyAccept = None,
        /// <summary>The count is at most the required Count.</summary>
        LessThanOrEqual = 5,
        LessThanOrEquals = LessThanOrEqual,
        Max = LessThanOrEqual,

        /// <summary>
        /// Other spellings of the comparisons above.
        /// </summary>
        Default = GreaterThan,
        Greater = GreaterThan,
        MoreThan = GreaterThan,
        OneOrMore = GreaterThan,
        Require = GreaterThan,
        Less = LessThan,
        EqualTo = Equal,
        Equals = Equal,
        Exactly = Equal,
        EquivalentTo = Equal,
        GreaterThanOrEqualTo = GreaterThanOrEqual,
        GreaterOrEqual = GreaterThanOrEqual,
        GreaterThanEqual = GreaterThanOrEqual,
        EqualOrMore = GreaterThanOrEqual,
        Minimum = GreaterThanOrEqual,
        Ignore = None,
        Continue = None,
        IsAssignableFrom = None
    }
}
