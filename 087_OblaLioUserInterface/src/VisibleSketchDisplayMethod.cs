/*
 * A callback that displays a sketch item of a render part item, given the last transform to the
 * master and the master's sectional-view and sketch planes.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public delegate void VisibleSketchDisplayMethod(RenderPartItem item, RenderSketchItem sketchItem, Matrix lastTransformToMaster, IPlane masterSectionalViewPlane, IPlane masterSketchPlane);
}
