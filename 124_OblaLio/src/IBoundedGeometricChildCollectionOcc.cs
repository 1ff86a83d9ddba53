namespace OblaLio
{
    /// <summary>
    /// An occurrence of a child collection.
    /// </summary>
    public interface IBoundedGeometricChildCollectionOcc<TChild> : IBoundedGeometricChildCollection<TChild>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometricChildCollection<TChild>>
        where TChild : class, IBoundedGeometric
    {
        new IBoundedGeometricChildCollection<TChild> Original { get; }
        new IBoundedGeometricChildCollection<TChild> Master { get; }
    }
}
