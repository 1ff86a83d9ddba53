namespace OblaLio
{
    /// <summary>
    /// Marks a topology optimization constraint row that constrains the solution's response (a
    /// target frequency, a compliance increase) rather than the geometry.
    /// </summary>
    internal interface ISolutionConstraintNode
    {
    }
}
