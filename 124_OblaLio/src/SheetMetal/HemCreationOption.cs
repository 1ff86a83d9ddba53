namespace OblaLio.SheetMetal
{
    public enum HemCreationOption
    {
        /// <summary>
        /// Inside is the zero default.
        /// </summary>
        Inside,
        Outside
    }
}
