// Stand-in for the electronics layout database library's LayoutObjInstance2DGeometry: the polygon of a placed layout
// object on a layer.
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public class LayoutObjInstance2DGeometry : LayoutObjInstanceGeometry
    {
        private readonly PolygonData polygon;

        internal LayoutObjInstance2DGeometry(PolygonData polygon, string material = "")
            : base(material)
        {
            this.polygon = polygon;
        }

        public override bool Is2DGeometry()
        {
            return true;
        }

        /// <summary>
        /// The polygon; with approximateArcs its arcs are left as stored (the stand-in has no arc approximation).
        /// </summary>
        /// <summary>
        /// Whether the geometry is a void cut out of its layer: the stand-in's geometries are its polygons' own
        /// shapes, none a void.
        /// </summary>
        public bool IsNegative()
        {
            return false;
        }

        public PolygonData GetPolygonData(bool approximateArcs)
        {
            return polygon;
        }
    }
}
