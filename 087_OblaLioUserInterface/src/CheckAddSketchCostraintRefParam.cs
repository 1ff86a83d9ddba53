using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What GraphicsScene carries, by ref, through CheckAddSketchCostraintRef and TryGetMate while
    /// it groups the sketch constraint icons that land close together.
    /// </summary>
    internal struct CheckAddSketchCostraintRefParam
    {
        /// <summary>How far an icon sits from its anchor, along the anchor's direction.</summary>
        internal double ps;

        /// <summary>The size of a grid cell, in the U parameter of the item's plane.</summary>
        internal double r;

        /// <summary>The square of <see cref="r"/>: the squared distance within which icons group.</summary>
        internal double rr;

        /// <summary>The first ref of each occupied grid cell; its Next chain holds the rest.</summary>
        internal Dictionary<SketchConstraintItemKey, SketchConstraintItemRef> vSet;

        /// <summary>The first ref of each item; its Other ring holds the item's other refs.</summary>
        internal Dictionary<SketchConstraintItem, SketchConstraintItemRef> hSet;
    }
}
