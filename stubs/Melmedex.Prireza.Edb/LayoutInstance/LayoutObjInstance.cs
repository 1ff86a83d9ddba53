// Stand-in for the electronics layout database library's LayoutObjInstance: a layout object as placed: its
// geometries on layers and its bounding box.
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public class LayoutObjInstance
    {
        private readonly LayoutInstance owner;
        private readonly LayoutObj obj;
        private readonly IList<string> nets;

        internal LayoutObjInstance(LayoutInstance owner, LayoutObj obj, IList<string> nets)
        {
            this.owner = owner;
            this.obj = obj;
            this.nets = nets;
        }

        public bool IsNull()
        {
            return obj == null || obj.IsNull();
        }

        public LayoutObj GetLayoutObj()
        {
            return obj;
        }

        public LayoutInstanceContext GetLayoutInstanceContext()
        {
            return owner.TopContext;
        }

        /// <summary>
        /// The object's geometries on the layer.
        /// </summary>
        public IEnumerable<LayoutObjInstanceGeometry> GetGeometries(ILayerReadOnly layer)
        {
            return Shapes().Where(s => layer == null || s.Item1.GetName() == layer.GetName())
                .Select(s => (LayoutObjInstanceGeometry)new LayoutObjInstance2DGeometry(s.Item2, (s.Item1 as IStackupLayerReadOnly)?.GetMaterial(true))).ToList();
        }

        /// <summary>
        /// The layers the object has geometry on, each once.
        /// </summary>
        public IEnumerable<ILayerReadOnly> GetLayers()
        {
            return Shapes().Select(s => s.Item1).GroupBy(l => l.GetName()).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// The names of the cell instances the object is placed through, outermost first: none, as every object is in
        /// the layout's top context here.
        /// </summary>
        public IEnumerable<string> GetContext()
        {
            return new List<string>();
        }

        /// <summary>
        /// The box of the object's geometry (a padstack instance's is its position); null when it has none.
        /// </summary>
        public Tuple<PointData, PointData> GetBBox(bool exact)
        {
            var boxes = Shapes().Select(s => s.Item2.GetBBox()).ToList();
            foreach (var pin in Members().OfType<PadstackInstance>())
            {
                PointData pos;
                double rot;
                if (pin.GetPositionAndRotation(out pos, out rot))
                {
                    boxes.Add(new Tuple<PointData, PointData>(pos, pos));
                }
            }
            return PolygonData.GetBBoxOfBoxes(boxes);
        }

        // The object itself, or a group's members, on the asked nets.
        private IEnumerable<Connectable> Members()
        {
            var group = obj as Group;
            IEnumerable<Connectable> all = group != null ? group.LayoutObjs : (obj is Connectable c ? new[] { c } : new Connectable[0]);
            return all.Where(m => nets == null || nets.Count == 0 || nets.Contains(m.GetNet().GetName()));
        }

        // The polygons among the members, with their layers.
        private IEnumerable<Tuple<ILayerReadOnly, PolygonData>> Shapes()
        {
            return Members().OfType<Polygon>().Where(p => !p.IsNull()).Select(p => new Tuple<ILayerReadOnly, PolygonData>(p.GetLayer(), p.Shape));
        }
    }
}
