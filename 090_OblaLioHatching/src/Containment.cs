namespace OblaLio.Hatching
{
    /// <summary>
    /// Where a point or shape lies against a box or loop; Error when it cannot be told.
    /// </summary>
    public enum Containment
    {
        Inside,
        Outside,
        Boundary,
        Error
    }
}
