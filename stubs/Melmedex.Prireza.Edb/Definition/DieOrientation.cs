// Stand-in for the electronics layout database library's DieOrientation: which way an IC die faces.
namespace Melmedex.Prireza.Edb.Definition
{
    public enum DieOrientation
    {
        ChipUp,
        ChipDown,
    }
}
