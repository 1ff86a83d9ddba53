// Stand-in for the electronics layout database library's OpenRegionType: the open region of an HFSS extent.
namespace Melmedex.Prireza.Edb.Utility
{
    public enum OpenRegionType
    {
        Radiation,
        PML,
    }
}
