// Stand-in for the electronics layout database library's Layout: the layout of a cell: its layer collection and the
// nets, groups, primitives, padstack instances, pin groups and terminals put into it.
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell
{
    public class Layout
    {
        private LayerCollection layers = new LayerCollection();

        internal Layout(Cell cell)
        {
            Cell = cell;
        }

        internal Cell Cell { get; }

        internal List<LayoutObj> Objects { get; } = new List<LayoutObj>();

        internal List<Net> NetList { get; } = new List<Net>();

        internal List<NetClass> NetClasses { get; } = new List<NetClass>();

        public IEnumerable<Net> Nets => NetList.ToList();

        public IEnumerable<Group> Groups => Objects.OfType<Group>().ToList();

        /// <summary>
        /// The cell instances placed in the layout: none, as the stand-in places none.
        /// </summary>
        public IEnumerable<CellInstance> CellInstances => new List<CellInstance>();

        public IEnumerable<Primitive.Primitive> Primitives => Objects.OfType<Primitive.Primitive>().ToList();

        public IEnumerable<PadstackInstance> PadstackInstances => Objects.OfType<PadstackInstance>().ToList();

        public IEnumerable<PinGroup> PinGroups => Objects.OfType<PinGroup>().ToList();

        public IEnumerable<Terminal.Terminal> Terminals => Objects.OfType<Terminal.Terminal>().ToList();

        public bool IsNull()
        {
            return Cell == null || Cell.IsNull();
        }

        public Cell GetCell()
        {
            return Cell;
        }

        /// <summary>
        /// A copy of the layout's layers; a change to it is the layout's once given to SetLayerCollection.
        /// </summary>
        public LayerCollection GetLayerCollection()
        {
            return new LayerCollection(layers);
        }

        public LayoutInstance.LayoutInstance GetLayoutInstance()
        {
            return new LayoutInstance.LayoutInstance(this);
        }

        public bool SetLayerCollection(LayerCollection collection)
        {
            layers = new LayerCollection(collection);
            return true;
        }

        /// <summary>
        /// The region around the nets' polygon primitives, moved out by the expansion, the pieces united
        /// (corners rounded when roundCorners, else mitred); the last argument (1 or 0 at the callers) shows no
        /// meaning and is not read: as
        /// it is (Conforming), its bounding box or its convex hull. A unitless expansion is that fraction of the
        /// larger side of the nets' bounding box. A null polygon when the nets have no polygons; the largest piece
        /// when the region falls apart.
        /// </summary>
        public PolygonData GetExpandedExtentFromNets(IList<Net> nets, ExtentType extentType, double expansion,
            bool expansionUnitless, bool roundCorners, int lastArgument)
        {
            var shapes = Primitives.OfType<Polygon>()
                .Where(p => nets.Contains(p.GetNet()) && p.Shape != null && p.Shape.IsClosed() && !p.Shape.IsNull())
                .Select(p => p.Shape).ToList();
            var pieces = PolygonData.Unite(shapes);
            if (pieces.Count == 0)
            {
                return new PolygonData(new List<PointData>(), true);
            }
            if (expansionUnitless)
            {
                var box = PolygonData.GetBBoxOfBoxes(pieces.Select(p => p.GetBBox()));
                expansion *= Math.Max(box.Item2.X.ToDouble() - box.Item1.X.ToDouble(), box.Item2.Y.ToDouble() - box.Item1.Y.ToDouble());
            }
            if (expansion != 0)
            {
                pieces = PolygonData.Unite(pieces.SelectMany(p => p.Expand(expansion, Math.Abs(expansion) * 1e-3, roundCorners, 8 * Math.Abs(expansion))).ToList());
            }
            if (pieces.Count == 0)
            {
                return new PolygonData(new List<PointData>(), true);
            }
            switch (extentType)
            {
                case ExtentType.BoundingBox:
                    var bbox = PolygonData.GetBBoxOfBoxes(pieces.Select(p => p.GetBBox()));
                    return new PolygonData(bbox.Item1.X.ToDouble(), bbox.Item1.Y.ToDouble(), bbox.Item2.X.ToDouble(), bbox.Item2.Y.ToDouble());
                case ExtentType.ConvexHull:
                    return PolygonData.GetConvexHull(pieces.SelectMany(p => p.Points).ToList());
                default:
                    return pieces.OrderByDescending(p => p.Area()).First();
            }
        }
    }
}
