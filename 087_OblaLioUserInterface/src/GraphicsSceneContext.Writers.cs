using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext
    {
        /// <summary>A VRML writer of the root part as the view renders it, in the given length unit.</summary>
        public static IVrmlWriter GetVrmlWriter(IPart rootPart, GraphicsScene view, IAbstractView abstractView, LengthType lengthType)
        {
            return new VrmlWriter(rootPart, view, abstractView, lengthType);
        }

        /// <summary>An OBJ writer of what the view renders.</summary>
        public static ObjWriter GetObjWriter(GraphicsScene view, IAbstractView abstractView)
        {
            return new ObjWriter(view, abstractView);
        }

        /// <summary>A POV-Ray writer of what the view renders.</summary>
        public static PovWriter GetPovWriter(GraphicsScene view, IAbstractView abstractView)
        {
            return new PovWriter(view, abstractView);
        }
    }
}
