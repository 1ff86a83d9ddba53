namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of a datum axis
    /// <remarks>
    /// This interface represents an object in an assembly that has been positioned
    /// </remarks>
    /// </summary>
    public interface IDatumAxisOcc : IDatumAxis, IOccurrence<IDatumAxis>, IDatumLineOcc, IBoundedGeometricOcc
    {
        /// <summary>Gets the original datum axis</summary>
        new IDatumAxis Original { get; }
        /// <summary>Gets the master datum axis</summary>
        new IDatumAxis Master { get; }
    }
}
