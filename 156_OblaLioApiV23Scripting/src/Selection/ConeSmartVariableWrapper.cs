/*
 * Presents a face smart variable as a cone face: Cone is read from the face's surface geometry on
 * every access and is null when that surface is not a cone, so Origin, Axis, HalfAngle and Radius
 * need a conical face to be resolved.
 */
using OblaLio.Api.V23.Geometry;


namespace OblaLio.Api.V23.Scripting.Selection
{
    public class ConeSmartVariableWrapper : FaceSmartVariableWrapper, IConeFaceItem
    {
        internal ConeSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable) { }
        public Cone Cone
        {
            get { return ((ISurfaceShape)Face.Shape).Geometry as Cone; }
        }
        public Point Origin
        {
            get { return Cone.Frame.Origin; }
        }
        public Line Axis
        {
            get { return Cone.Axis; }
        }
        public double HalfAngle
        {
            get { return Cone.HalfAngle; }
        }
        public double Radius
        {
            get { return Cone.Radius; }
        }
    }
}
