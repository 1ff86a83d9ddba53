// Stand-in for the electronics layout database library's HFSSExtentInfoType: the shapes of an HFSS extent.
namespace Melmedex.Prireza.Edb.Utility
{
    public enum HFSSExtentInfoType
    {
        BoundingBox,
        Conforming,
        ConvexHull,
        Polygon,
    }
}
