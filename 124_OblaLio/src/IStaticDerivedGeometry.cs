namespace OblaLio
{
    /// <summary>
    /// Marks derived geometry whose result does not follow the model: it holds its geometry itself
    /// (a free point, a fixed segment) rather than deriving it from other evaluations.
    /// </summary>
    public interface IStaticDerivedGeometry
    {
    }
}
