using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the window's clip view: a clip shape of the given radius placed at the frame.
    /// </summary>
    public class SetClipVolumeCommand : WindowCommand, ICommand
    {
        private readonly ClipViewShape shape;
        private readonly IFrame frame;
        private readonly double radius;

        public SetClipVolumeCommand(IInteractionWindow window, ClipViewShape shape, IFrame frame, double radius)
            : base(window)
        {
            Argument.IsNotNull("frame", frame);
            this.shape = shape;
            this.frame = frame;
            this.radius = radius;
        }

        public static bool Execute(IInteractionWindow window, ClipViewShape shape, IFrame frame, double radius)
        {
            if (window == null || frame == null)
                return false;
            return Session.Current.ExecuteCommand(new SetClipVolumeCommand(window, shape, frame, radius));
        }

        public string Name
        {
            get { return "Clip View"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!Accuracy.LengthIsPositive(radius))
                throw CommandException.Create(Name);
            Window.CreateClipView(shape, frame, radius);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
