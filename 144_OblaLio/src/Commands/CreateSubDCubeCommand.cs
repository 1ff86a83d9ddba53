using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a SubD block in the window's current part: the control cage is the box from origin
    /// (its lowest corner) with the lengths along X, Y and Z (one side length: a cube).
    /// </summary>
    public sealed class CreateSubDCubeCommand : WindowCommand, ICommand
    {
        private readonly Point3D origin;
        private readonly double xLength;
        private readonly double yLength;
        private readonly double zLength;

        /// <summary>A cube of the side length from origin (its lowest corner).</summary>
        public CreateSubDCubeCommand(IInteractionWindow window, Point3D origin, double sideLength)
            : this(window, origin, sideLength, sideLength, sideLength)
        {
        }

        public CreateSubDCubeCommand(IInteractionWindow window, Point3D origin, double xLength, double yLength, double zLength)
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
            get { return "Create SubD Block"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ISolidBody body = SubDivHelper.CreateSubDivCubeBody(origin, xLength, yLength, zLength, false);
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
