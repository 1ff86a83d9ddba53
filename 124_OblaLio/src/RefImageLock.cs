using System;

namespace OblaLio
{
    /// <summary>
    /// Under Flags the implicit values are None 0, Size 1 and Location 2. All is 3, which equals
    /// Size | Location.
    /// </summary>
    [Serializable]
    [Flags]
    public enum RefImageLock
    {
        None,
        Size,
        Location,

        All,
        /// <summary>
        /// The scene's handle code spells the size lock as the rectangle (rotate, scale and skew)
        /// lock and the location lock as the anchor (position) lock.
        /// </summary>
        Rectangle = Size,
        RotateScaleSkew = Size,
        Anchor = Location,
        Position = Location,
        // The move tool's spelling: a locked placement is the locked location.
        Placement = Location,
        // The 2D drag host's spelling of the size lock (144 DragHost2D).
        Resize = Size,
        // The selection cache's spelling (144 SelectionCache): the image's geometry is locked when
        // both its size and its location are.
        Geometry = All
    }
}
