using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records the resize of the window's clip view as one step: the clip shape keeps the frame it
    /// had when the pull began and takes the radius the window holds when the command is made.
    /// Nothing is done when the radius has not changed from the one the pull began with.
    /// </summary>
    public class ResizeClipVolumeCommand : WindowCommand, ICommand
    {
        private readonly ClipViewShape shape;
        private readonly IFrame frame;
        private readonly double initialRadius;
        private readonly double radius;

        public ResizeClipVolumeCommand(IInteractionWindow window, ClipViewShape shape, IFrame initialFrame, double initialRadius)
            : base(window)
        {
            Argument.IsNotNull("initialFrame", initialFrame);
            this.shape = shape;
            this.frame = initialFrame;
            this.initialRadius = initialRadius;
            this.radius = window.ClipViewRadius;
        }

        public static bool Execute(IInteractionWindow window, ClipViewShape shape, IFrame initialFrame, double initialRadius)
        {
            if (window == null || initialFrame == null)
                return false;
            if (Accuracy.EqualLengths(window.ClipViewRadius, initialRadius))
                return false;
            return Session.Current.ExecuteCommand(new ResizeClipVolumeCommand(window, shape, initialFrame, initialRadius));
        }

        /// <summary>The radius the clip view had when the pull began.</summary>
        public double InitialRadius
        {
            get { return initialRadius; }
        }

        /// <summary>The radius the clip view is given.</summary>
        public double Radius
        {
            get { return radius; }
        }

        public string Name
        {
            get { return "Resize Clip View"; }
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
