// Stand-in for the electronics layout database library's LayoutObjInstanceGeometry: a geometry of a placed layout
// object; its 2D kind is a polygon of a layer.
namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public abstract class LayoutObjInstanceGeometry
    {
        public abstract bool Is2DGeometry();
    }
}
