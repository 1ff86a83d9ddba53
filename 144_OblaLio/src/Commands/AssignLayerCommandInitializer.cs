using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AssignLayerCommand in the active window: the object and the name of
    /// the layer it is put on.
    /// </summary>
    public class AssignLayerCommandInitializer : CommandInitializer
    {
        public AssignLayerCommandInitializer(IHasLayer layered, string layerName)
        {
            Layered = layered;
            LayerName = layerName;
        }

        /// <summary>The object put on the layer.</summary>
        public IHasLayer Layered { get; private set; }

        /// <summary>The name of the layer.</summary>
        public string LayerName { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            return new AssignLayerCommand(window, Layered, PresentationCommand.FindLayerByName(window, LayerName));
        }
    }
}
