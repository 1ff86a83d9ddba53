/*
 * Exposes the torus data of a smart variable's face, reading the geometry again from Face on each
 * access.
 */
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class TorusSmartVariableWrapper : FaceSmartVariableWrapper, ITorusFaceItem
    {
        internal TorusSmartVariableWrapper(IScriptSmartVariable smartVariable)
            : base(smartVariable)
        {
        }

        /// <summary>
        /// Null when the surface geometry is not a Torus.
        /// </summary>
        public Torus Torus => ((ISurfaceShape)Face.Shape).Geometry as Torus;
        public Point Origin => Torus.Frame.Origin;
        public Line Axis => Torus.Axis;
        public double MinorRadius => Torus.MinorRadius;
        public double MajorRadius => Torus.MajorRadius;
    }
}
