namespace OblaLio.Api.V18.Scripting
{
    /// <summary>
    /// Selection counts the V18 commands give their SelectionValidation attributes (the attribute's
    /// count is an int, so these are int constants): each is the number of items its name says.
    /// </summary>
    public static class SelectionCardinality
    {
        /// <summary>One item.</summary>
        public const int AtLeastOne = 1;

        /// <summary>Two items.</summary>
        public const int AtLeastTwo = 2;
    }
}
