/*
 * Pairs a design face with its plane and reports the origin and normal from the plane's frame.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PlaneFaceItem : FaceItem, IPlaneFaceItem
    {
        internal PlaneFaceItem(IDesignFace face, Plane plane) : base(face)
        {
            Plane = plane;
        }

        public Plane Plane { get; }
        public Point Origin => Plane.Frame.Origin;

        public Direction Normal
        {
            get
            {
                // A reversed face shape flips the frame's Z axis, so the normal follows the face's
                // orientation rather than the plane's.
                if (!((IHasTrimmedSurface)Face).Shape.IsReversed)
                {
                    return Plane.Frame.DirZ;
                }
                return -Plane.Frame.DirZ;
            }
        }
    }
}
