using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Debug aid: scales the selected view to the size of a body, so that the body fills it.
    /// </summary>
    public class DebugScaleToSizeCommand : WindowCommand, ICommand
    {
        private readonly INominalBody body;

        public DebugScaleToSizeCommand(IInteractionWindow window, INominalBody body)
            : base(window)
        {
            this.body = body;
        }

        public string Name
        {
            get { return "Debug - Scale To Size"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Box boundingBox = body.GetBoundingBox(Matrix.Identity);
            GraphicsScene selectedView = Window.SelectedView;
            Matrix projection = selectedView.GetZoomExtentsProjection(boundingBox, selectedView.Projection, true);
            selectedView.StartViewProjectionAnimation(projection, false);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
