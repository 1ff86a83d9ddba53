// Stand-in for the electronics layout database library's Polygon: a polygon primitive of a layout, its shape as given.
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public class Polygon : Primitive
    {
        private readonly PolygonData shape;

        private Polygon(Layout layout, Net net, ILayerReadOnly layer, PolygonData shape)
            : base(layout, net, layer)
        {
            this.shape = shape;
        }

        /// <summary>
        /// A new polygon on the layout's layer of that name; null when the layout has no such layer.
        /// </summary>
        public static Polygon Create(Layout layout, string layerName, Net net, PolygonData shape)
        {
            ILayerReadOnly layer = LayerOf(layout, layerName);
            if (layer.IsNull())
            {
                return null;
            }
            return new Polygon(layout, net, layer, shape);
        }

        public override PrimitiveType GetPrimitiveType()
        {
            return PrimitiveType.Polygon;
        }

        internal PolygonData Shape => shape;
    }
}
