namespace JTOpen
{
    /// <summary>
    /// The kind of entity a JT reference entity names; the reference entity only keeps it.
    /// </summary>
    enum JtkReferenceEntityType
    {
    }
}
