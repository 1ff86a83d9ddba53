using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public sealed partial class RenderList
    {
        /// <summary>
        /// The part items of the list, in build order.
        /// </summary>
        public IList<RenderPartItem> Parts
        {
            get { return parts; }
        }

        /// <summary>
        /// False once an item of the list was taken from incomplete (stored) data.
        /// </summary>
        public bool IsComplete
        {
            get { return isComplete; }
        }

        /// <summary>
        /// The box of everything in the list, and of what of it is visible.
        /// </summary>
        public Box EntireBoundBox
        {
            get { return entireBox; }
        }

        public Box VisibleBoundBox
        {
            get { return visibleBox; }
        }
    }
}
