namespace OblaLio.UserInterface
{
    /// <summary>
    /// Exposes the sketch container a plane selector works against, typed as object.
    /// </summary>
    public interface ISketchPlaneSelector
    {
        // the container for the given Sketch
        object Container { get; }
    }
}
