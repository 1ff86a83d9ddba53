namespace OblaLio
{
    /// <summary>
    /// An occurrence of an angular dimension.
    /// </summary>
    public interface IAngularDimensionOcc : IAngularDimension, IOccurrence<IAngularDimension>, IOccurrence
    {
        new IAngularDimension Original { get; }
        new IAngularDimension Master { get; }
    }
}
