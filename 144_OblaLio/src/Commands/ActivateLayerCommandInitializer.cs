using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ActivateLayerCommand in the active window: the layer, by name, that
    /// becomes the current layer.
    /// </summary>
    public class ActivateLayerCommandInitializer : CommandInitializer
    {
        public ActivateLayerCommandInitializer(string layerName)
        {
            LayerName = layerName;
        }

        /// <summary>The name of the layer made current.</summary>
        public string LayerName { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            return new ActivateLayerCommand(window, PresentationCommand.FindLayerByName(window, LayerName));
        }
    }
}
