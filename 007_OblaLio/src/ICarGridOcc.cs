namespace OblaLio
{
    /// <summary>
    /// An occurrence of a <see cref="ICarGrid"/> through an instance.
    /// </summary>
    public interface ICarGridOcc : ICarGrid, IOccurrence<ICarGrid>, IOccurrence<IHasLayer>
    {
        new ICarGrid Original { get; }

        new ICarGrid Master { get; }
    }
}
