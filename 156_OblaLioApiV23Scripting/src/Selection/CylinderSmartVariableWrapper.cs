/*
 * Adds cylinder values to a face wrapper by casting the face's surface geometry to Cylinder. On a
 * non-cylindrical face the cast yields null, and Origin, Axis and Radius throw.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Private;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class CylinderSmartVariableWrapper : FaceSmartVariableWrapper, ICylinderFaceItem
    {
        public Cylinder Cylinder { get => this.Face.Shape.Geometry as Cylinder; }
        public Point Origin { get => this.Cylinder.Frame.Origin; }
        public Line Axis { get => this.Cylinder.Axis; }
        public double Radius { get => this.Cylinder.Radius; }

        internal CylinderSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
