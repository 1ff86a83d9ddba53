using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a SubD torus in the window's current part, round the Z axis through origin (its
    /// centre), of the major and minor radius.
    /// </summary>
    public sealed class SubDCreateTorusCommand : WindowCommand, ICommand
    {
        private readonly Point3D origin;
        private readonly double majorRadius;
        private readonly double minorRadius;

        public SubDCreateTorusCommand(IInteractionWindow window, Point3D origin, double majorRadius, double minorRadius)
            : base(window)
        {
            this.origin = origin;
            this.majorRadius = majorRadius;
            this.minorRadius = minorRadius;
        }

        /// <summary>The SubD body made, once the command has run; null when the modeler made none.</summary>
        public INominalBody CreatedBody { get; private set; }

        public string Name
        {
            get { return "Create SubD Torus"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ISolidBody body = SubDivHelper.CreateSubDivTorusBody(origin, majorRadius, minorRadius, false);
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
