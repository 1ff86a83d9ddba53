namespace OblaLio.Journal
{
    /// <summary>
    /// The kinds of measured value a validation step compares as a set (each face's area, each edge's length).
    /// </summary>
    public enum JournalValidation
    {
        Area,
        Length
    }
}
