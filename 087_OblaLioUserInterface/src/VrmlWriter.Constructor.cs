using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal partial class VrmlWriter
    {
        /// <summary>
        /// A writer of the root part as the view renders it, its lengths in the given unit.
        /// </summary>
        public VrmlWriter(IPart rootPart, GraphicsScene scene, IAbstractView abstractView, LengthType lengthType)
        {
            this.rootPart = rootPart;
            this.scene = scene;
            this.abstractView = abstractView;
            this.lengthType = lengthType;
            DetermineScaleFactor();
        }
    }
}
