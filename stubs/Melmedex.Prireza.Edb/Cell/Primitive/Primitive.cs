// Stand-in for the electronics layout database library's Primitive: a shape of a layout on one of its layers and a
// net.
using System.Linq;

namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public abstract class Primitive : Connectable
    {
        private ILayerReadOnly layer;

        protected Primitive(Layout layout, Net net, ILayerReadOnly layer)
            : base(layout, net)
        {
            this.layer = layer;
        }

        public override LayoutObjType GetObjType()
        {
            return LayoutObjType.Primitive;
        }

        public abstract PrimitiveType GetPrimitiveType();

        public ILayerReadOnly GetLayer()
        {
            return layer;
        }

        public bool SetLayer(ILayerReadOnly newLayer)
        {
            if (newLayer == null || newLayer.IsNull())
            {
                return false;
            }
            layer = newLayer;
            return true;
        }

        // The layer of the layout of that name; a null layer when the layout has none.
        internal static ILayerReadOnly LayerOf(Layout layout, string layerName)
        {
            return Layer.FindByName(layout.GetLayerCollection(), layerName);
        }
    }
}
