namespace OblaLio
{
    /// <summary>
    /// The cushion of an enclosure: how far it stands off the bodies it encloses (a box, cylinder or sphere
    /// cushion, each converted from another with its ConvertFrom).
    /// </summary>
    public interface IEnclosureCushion
    {
    }
}
