namespace OblaLio
{
    /// <summary>
    /// The children of one type of an evaluation, seen together as one bounded geometric object.
    /// </summary>
    public interface IBoundedGeometricChildCollection<TChild> : IBoundedGeometric, IHasMoniker<IBoundedGeometricChildCollection<TChild>>
        where TChild : class, IBoundedGeometric
    {
        new IMoniker<IBoundedGeometricChildCollection<TChild>> Moniker { get; }
        new IMoniker<IBoundedGeometricChildCollection<TChild>> GetTargetMoniker(IEvalContext sourceContext);
    }
}
