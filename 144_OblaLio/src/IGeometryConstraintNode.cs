namespace OblaLio
{
    /// <summary>
    /// Marks a topology optimization constraint row that constrains the geometry (a target volume,
    /// a percent reduction, a pull direction) rather than the solution's response.
    /// </summary>
    internal interface IGeometryConstraintNode
    {
    }
}
