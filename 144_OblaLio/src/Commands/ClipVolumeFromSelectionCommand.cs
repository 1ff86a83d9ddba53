using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the window's clip view around the selection: a clip shape centred on the box of the
    /// selected objects, with the world axes, and as large as the box (half its diagonal).
    /// </summary>
    public class ClipVolumeFromSelectionCommand : WindowCommand, ICommand
    {
        private readonly ClipViewShape shape;

        public ClipVolumeFromSelectionCommand(IInteractionWindow window, ClipViewShape shape)
            : base(window)
        {
            this.shape = shape;
        }

        public static bool Execute(IInteractionWindow window, ClipViewShape shape)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ClipVolumeFromSelectionCommand(window, shape));
        }

        public string Name
        {
            get { return "Clip View from Selection"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Box box = Box.Empty;
            foreach (IBounded bounded in Window.RootContext.Selection.OfType<IBounded>())
                box = Box.Unite(box, bounded.GetBoundingBox(Matrix.Identity));
            if (box.IsEmpty)
                throw CommandException.Create(Name);

            Frame frame = new Frame(box.Center, Frame.World.DirX, Frame.World.DirY);
            Window.CreateClipView(shape, frame, box.Diameter / 2);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
