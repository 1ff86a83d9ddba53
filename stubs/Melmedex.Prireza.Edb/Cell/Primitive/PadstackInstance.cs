// Stand-in for the electronics layout database library's PadstackInstance: a pin or via of a layout: its name,
// position and rotation, the layers it spans, whether it is a component pin, and the terminal made on it.
using Melmedex.Prireza.Edb.Cell.Terminal;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.Utility;

using Melmedex.Prireza.Edb.Definition;

namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public class PadstackInstance : Connectable
    {
        private readonly string name;
        private readonly PointData position;
        private readonly double rotation;
        private ILayerReadOnly topLayer;
        private ILayerReadOnly bottomLayer;
        private readonly bool layoutPin;

        internal PadstackInstance(Layout layout, Net net, string name, PointData position, double rotation,
            ILayerReadOnly topLayer, ILayerReadOnly bottomLayer, bool layoutPin)
            : base(layout, net)
        {
            this.name = name;
            this.position = position;
            this.rotation = rotation;
            this.topLayer = topLayer;
            this.bottomLayer = bottomLayer;
            this.layoutPin = layoutPin;
        }

        private LayerMap layerMap = new LayerMap(UniqueDirection.ForwardUnique);

        internal PadstackInstanceTerminal Terminal { get; set; }

        /// <summary>
        /// A copy of the map from the instance's padstack layers to the layout's layers; a change to it is the
        /// instance's once given to SetLayerMap.
        /// </summary>
        public LayerMap GetLayerMap()
        {
            return layerMap.Copy();
        }

        public bool SetLayerMap(LayerMap map)
        {
            layerMap = map.Copy();
            return true;
        }

        public override LayoutObjType GetObjType()
        {
            return LayoutObjType.PadstackInstance;
        }

        public string GetName()
        {
            return name;
        }

        public bool GetPositionAndRotation(out PointData pos, out double rot)
        {
            pos = position;
            rot = rotation;
            return position != null;
        }

        /// <summary>
        /// The instance's padstack definition: a null definition, as the stand-in places instances without one.
        /// </summary>
        public PadstackDef GetPadstackDef()
        {
            return PadstackDef.FindByName(null, null);
        }

        public bool GetLayerRange(out ILayerReadOnly top, out ILayerReadOnly bottom)
        {
            top = topLayer;
            bottom = bottomLayer;
            return topLayer != null && bottomLayer != null;
        }

        public bool SetLayerRange(ILayerReadOnly top, ILayerReadOnly bottom)
        {
            if (top == null || bottom == null)
            {
                return false;
            }
            topLayer = top;
            bottomLayer = bottom;
            return true;
        }

        public bool IsLayoutPin()
        {
            return layoutPin;
        }

        /// <summary>
        /// The terminal made on the instance; a null terminal when none.
        /// </summary>
        public PadstackInstanceTerminal GetPadstackInstanceTerminal()
        {
            return Terminal != null && !Terminal.IsNull() ? Terminal : PadstackInstanceTerminal.Null;
        }
    }
}
