/*
 * Highlights a geometry in the scene in the given color when it is a plane, sizing the highlight
 * to the part's bodies when a part is supplied.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    public static class GDTDrawMethodsExtensions
    {
        public static void DrawGDTPlane(this GraphicsScene scene, IGeometry geometry, Color color, IPart part)
        {
            IPlane plane = geometry as IPlane;
            // Geometry that is not an IPlane draws nothing.
            if (plane != null)
            {
                // With no part, the extent stays BoxUV.Empty and is passed to HighLightPlane as
                // is.
                BoxUV extent = BoxUV.Empty;
                if (part != null)
                {
                    extent = DatumPlaneDisplay.GetPartExtent(scene.HostWindow, part.WalkAllBodies, plane);
                }
                scene.HighLightPlane(plane, extent, color);
            }
        }
    }
}
