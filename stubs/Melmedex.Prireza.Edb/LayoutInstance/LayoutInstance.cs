// Stand-in for the electronics layout database library's LayoutInstance: the placed geometry of a layout's objects,
// computed from what the layout holds: a polygon's shape on its layer, a padstack instance's position, a group's
// members. No geometry engine stands behind it: a path, bondwire or terminal gives no shape.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell;

namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public class LayoutInstance
    {
        private readonly Layout layout;

        internal LayoutInstance(Layout layout)
        {
            this.layout = layout;
        }

        public bool IsNull()
        {
            return layout == null || layout.IsNull();
        }

        /// <summary>
        /// The instance of the object, its geometry on the given nets only when nets are given (null or empty: all).
        /// </summary>
        public LayoutObjInstance GetLayoutObjInstance(LayoutObj obj, IList<string> nets)
        {
            return new LayoutObjInstance(this, obj, nets);
        }

        /// <summary>
        /// The instances of the objects on the layer (on the given nets only when nets are given).
        /// </summary>
        public LayoutObjInstanceCollection GetLayoutObjInstance(ILayerReadOnly layer, IList<string> nets)
        {
            return new LayoutObjInstanceCollection(layout.Objects.ToList()
                .Select(o => new LayoutObjInstance(this, o, nets))
                .Where(i => i.GetGeometries(layer).Any())
                .ToList());
        }

        public LayoutObjInstanceCollection GetAllLayoutObjInstances()
        {
            return new LayoutObjInstanceCollection(layout.Objects.ToList().Select(o => new LayoutObjInstance(this, o, null)).ToList());
        }

        internal LayoutInstanceContext TopContext => new LayoutInstanceContext(this);

        internal Layout Layout => layout;

        // The boxes of every object's geometry.
        internal IEnumerable<System.Tuple<Geometry.PointData, Geometry.PointData>> AllBoxes()
        {
            return layout.Objects.ToList().Select(o => new LayoutObjInstance(this, o, null).GetBBox(false)).Where(b => b != null);
        }
    }
}
