namespace OblaLio.Api.V18.Scripting
{
    /// <summary>
    /// Selection counts the V18 facet commands give their SelectionValidation attributes (the
    /// attribute's count is an int, so these are int constants): each is the number its name says.
    /// </summary>
    public static class SelectionCount
    {
        /// <summary>One item.</summary>
        public const int AtLeastOne = 1;
    }
}
