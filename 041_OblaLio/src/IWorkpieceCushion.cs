namespace OblaLio
{
    /// <summary>
    /// The cushion of a workpiece: how far it stands off the bodies it is made around (a box, cylinder or sphere
    /// cushion, each converted from another with its ConvertFrom).
    /// </summary>
    public interface IWorkpieceCushion
    {
    }
}
