// Stand-in for the electronics layout database library's ExtentType: the shapes of an extent around nets.
namespace Melmedex.Prireza.Edb.Utility
{
    public enum ExtentType
    {
        BoundingBox,
        Conforming,
        ConvexHull,
    }
}
