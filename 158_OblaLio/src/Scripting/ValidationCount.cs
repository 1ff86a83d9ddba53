namespace OblaLio.Scripting
{
    /// <summary>
    /// Named selection counts for SelectionValidationAttribute's count (an int, so these are
    /// constants): One_OrMore is the count 1 the "one or more" rules are written with.
    /// </summary>
    public static class ValidationCount
    {
        public const int One_OrMore = 1;
    }
}
