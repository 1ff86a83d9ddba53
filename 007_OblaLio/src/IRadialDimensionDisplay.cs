namespace OblaLio
{
    using OblaLio.Geometry;

    /// <summary>
    /// The display of a radial dimension: its curve runs from the draw-through point to the arc.
    /// </summary>
    public interface IRadialDimensionDisplay : IDiaRadDimensionDisplay
    {
        Point3D DrawThroughPoint { get; }
    }
}
