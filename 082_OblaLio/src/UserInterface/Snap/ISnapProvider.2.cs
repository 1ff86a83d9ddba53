using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// A source of snap results in one category for a cursor point.
    /// </summary>
    public interface ISnapProvider
    {
        IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo);
        /// <summary>
        /// True when the provider needs a curve to work.
        /// </summary>
        bool NeedsCurve { get; }
        SnapCategory Category { get; }
        void Reset();
        IInteractionContext CurrentContext { get; }
    }
}
