// Stand-in for the electronics layout database library's LayoutInstanceContext: the context a layout object is
// placed in. Cell instances are not placed by this stand-in, so every object is in the layout's top context.
using System;
using Melmedex.Prireza.Edb.Geometry;

namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public class LayoutInstanceContext
    {
        private readonly LayoutInstance owner;

        internal LayoutInstanceContext(LayoutInstance owner)
        {
            this.owner = owner;
        }

        public bool IsTopOrBlackBox()
        {
            return true;
        }

        public LayoutInstanceContext GetTopOrBlackBox()
        {
            return this;
        }

        /// <summary>
        /// The elevation the context's layout is placed at: 0 for the top context.
        /// </summary>
        public double GetPlacementElevation()
        {
            return 0.0;
        }

        /// <summary>
        /// The context's layout.
        /// </summary>
        public Cell.Layout GetLayout()
        {
            return owner.Layout;
        }

        /// <summary>
        /// The box of everything placed in the context; null when nothing has a geometry.
        /// </summary>
        public Tuple<PointData, PointData> GetBBox(bool exact)
        {
            return PolygonData.GetBBoxOfBoxes(owner.AllBoxes());
        }
    }
}
