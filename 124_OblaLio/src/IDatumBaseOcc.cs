namespace OblaLio
{
    /// <summary>
    /// An occurrence of a datum.
    /// </summary>
    public interface IDatumBaseOcc : IDatumBase, IOccurrence<IDatumBase>, IGeometricOcc
    {
    }
}
