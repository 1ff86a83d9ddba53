namespace OblaLio
{
    /// <summary>
    /// What to do when a symbol picked from a library is already in the document in another
    /// version: use the document's copy, replace it with the library's, or keep both.
    /// </summary>
    public enum ImportBlockDialogOption
    {
        Use = 0,
        Replace = 1,
        KeepBoth = 2,

        // The default of the symbol pick: the library's version overwrites the document's.
        overwrite = Replace
    }
}
