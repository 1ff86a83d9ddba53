using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a SubD pyramid in the window's current part: the control cage has the rectangle from
    /// origin (its lowest corner) with the X and Y lengths as its base and its apex above the
    /// base's centre at the Z length (one side length: all three).
    /// </summary>
    public sealed class SubDCreatePyramidCommand : WindowCommand, ICommand
    {
        private readonly Point3D origin;
        private readonly double xLength;
        private readonly double yLength;
        private readonly double zLength;

        /// <summary>A pyramid of the side length (base and height) from origin (its lowest corner).</summary>
        public SubDCreatePyramidCommand(IInteractionWindow window, Point3D origin, double sideLength)
            : this(window, origin, sideLength, sideLength, sideLength)
        {
        }

        public SubDCreatePyramidCommand(IInteractionWindow window, Point3D origin, double xLength, double yLength, double zLength)
            : base(window)
        {
            this.origin = origin;
            this.xLength = xLength;
            this.yLength = yLength;
            this.zLength = zLength;
        }

        /// <summary>The SubD body made, once the command has run; null when the modeler made none.</summary>
        public INominalBody CreatedBody { get; private set; }

        public string Name
        {
            get { return "Create SubD Pyramid"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ISolidBody body = SubDivHelper.CreateSubDivPyramidBody(origin, xLength, yLength, zLength, false);
            if (body == null)
                return;
            IPart part = CurrentPartHelper.GetCurrentPart(Window) ?? CurrentPartHelper.GetRootPart(Window);
            CreatedBody = NominalBody.Create(part, body);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
