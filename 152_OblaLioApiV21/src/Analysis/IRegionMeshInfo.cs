namespace OblaLio.Api.V21.Analysis
{
    /// <summary>
    /// Values are returned as object; the generic form below gives typed access.
    /// </summary>
    public interface IRegionMeshInfo
    {
        object Id { get; }

        object NodeCount { get; }

        object NumNodes();
    }

    /// <summary>
    /// Uses new to hide the object-typed members with typed ones. Through the base interface,
    /// callers still get object.
    /// </summary>
    public interface IRegionMeshInfo<T> : IRegionMeshInfo
    {
        new T Id { get; }

        new T NodeCount { get; }

        new T NumNodes();
    }
}
