/*
 * Exposes a selected planar face's plane, origin and normal by reading the trimmed surface behind
 * the wrapped face, with Origin and Normal both built on the Plane property.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PlaneSmartVariableWrapper : FaceSmartVariableWrapper, IPlaneFaceItem
    {
        internal PlaneSmartVariableWrapper(OblaLio.IScriptSmartVariable smartVariable) : base(smartVariable)
        {
            
        }

        public OblaLio.Api.V23.Geometry.Plane Plane
        {
            get
            {
                // The face is cast directly, so a face without a trimmed surface throws; a shape
                // that is not a surface shape, or a surface whose geometry is not a plane, yields
                // null instead.
                var swsurf = ((OblaLio.Api.V23.Geometry.IHasTrimmedSurface) Face).Shape as OblaLio.Api.V23.Geometry.ISurfaceShape;
                if (swsurf == null)
                    return null;
                var plane = swsurf.Geometry as OblaLio.Api.V23.Geometry.Plane;
                if (plane == null)
                    return null;
                return plane;
            }
        }

        public OblaLio.Api.V23.Geometry.Point Origin
        {
            get
            {
                return Plane.Frame.Origin;
            }
        }

        public OblaLio.Api.V23.Geometry.Direction Normal
        {
            get
            {
                // The reversal flag is read from the same trimmed-surface shape that Plane
                // inspects.
                bool reversed = ((OblaLio.Api.V23.Geometry.IHasTrimmedSurface) Face).Shape.IsReversed;
                OblaLio.Api.V23.Geometry.Plane plane = Plane;
                // When the shape is flagged reversed, the frame's Z direction is negated so the
                // normal follows the face's orientation rather than the plane's own frame.
                if (!reversed)
                    return plane.Frame.DirZ;
                return -plane.Frame.DirZ;
            }
        }
    }
}
