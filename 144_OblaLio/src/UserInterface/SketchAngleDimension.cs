/*
 * Creates a sketch angle dimension by giving it an angular geometry around a vertex from a base
 * direction, oriented by the section plane's Z direction.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    partial class SketchAngleDimension : SketchDimension
    {
        public SketchAngleDimension(SketchHandler sketchHandler, UIObject parent, Point3D vertexPoint, Direction baseLine)
            : this(sketchHandler, parent, vertexPoint, baseLine, false)
        {
        }

        public SketchAngleDimension(SketchHandler sketchHandler, UIObject parent, Point3D vertexPoint, Direction baseLine, bool wrapAround)
            : base(sketchHandler, parent)
        {
            // The fourth argument is always false here; wrapAround is the only option that differs
            // between the two constructors.
            Geometry = new AngleUIDimensionGeometry(vertexPoint, baseLine, false, wrapAround, sketchHandler.SectionPlane.DirZ);
        }
    }
}
