using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates an origin (a coordinate system with its axes) of a part on a frame
    /// (CoordinateSystem.Create, with the generated coordinate-system name).
    /// </summary>
    public class CreateOriginCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly IFrame frame;

        public CreateOriginCommand(IInteractionWindow window, IPart part, IFrame frame)
            : base(window)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("frame", frame);
            this.part = part;
            this.frame = frame;
        }

        public static bool Execute(IInteractionWindow window, IPart part, IFrame frame)
        {
            if (window == null || part == null || frame == null)
                return false;
            return Session.Current.ExecuteCommand(new CreateOriginCommand(window, part, frame));
        }

        /// <summary>The origin the command made; null before it runs.</summary>
        public ICoordinateSystem Result { get; private set; }

        public string Name
        {
            get { return "Create Origin"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Result = CoordinateSystem.Create(part, frame, null);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
