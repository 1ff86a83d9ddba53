namespace OblaLio
{
    /// <summary>
    /// A car grid of a part: a layered reference grid placed by its frame.
    /// </summary>
    public interface ICarGrid : IHasLayer, IHasMoniker<ICarGrid>
    {
        new IMoniker<ICarGrid> Moniker { get; }

        new IMoniker<ICarGrid> GetTargetMoniker(IEvalContext sourceContext);

        new ICarGridDef Definition { get; }

        new IPart Parent { get; }

        Geometry.IFrame Frame { get; }
    }
}
