// Stand-in for the electronics layout database library's PadGeometryType: the pad shapes of padstacks the callers name.
namespace Melmedex.Prireza.Edb.Definition
{
    public enum PadGeometryType
    {
        NoGeometry,
        Circle,
        Square,
        Rectangle,
    }
}
