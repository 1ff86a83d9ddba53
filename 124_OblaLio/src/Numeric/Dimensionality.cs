namespace OblaLio.Numeric
{
    /// <summary>
    /// The physical dimension of a quantity that a <see cref="PhysicalValueInfo"/> describes.
    /// </summary>
    public sealed class Dimensionality
    {
    }
}
