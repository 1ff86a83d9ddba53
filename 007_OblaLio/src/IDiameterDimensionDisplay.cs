namespace OblaLio
{
    /// <summary>
    /// The display of a diameter dimension: its curve spans the circle through the draw-through
    /// point.
    /// </summary>
    public interface IDiameterDimensionDisplay : IDiaRadDimensionDisplay
    {
    }
}
