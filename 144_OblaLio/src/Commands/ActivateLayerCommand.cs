using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a layer the window's current layer, the one new objects are put on.
    /// </summary>
    public class ActivateLayerCommand : PresentationCommand
    {
        private readonly ILayer layer;

        public ActivateLayerCommand(IInteractionWindow window, ILayer layer)
            : base(window)
        {
            Argument.IsNotNull("layer", layer);
            this.layer = layer;
        }

        /// <param name="asCommand">true: the change runs as a session command (one undo step); false: the current
        /// layer is set at once, without an undo step (as when a window is restored)</param>
        public static bool Execute(IInteractionWindow window, ILayer layer, bool asCommand)
        {
            if (window == null || layer == null)
                return false;
            ActivateLayerCommand command = new ActivateLayerCommand(window, layer);
            if (asCommand)
                return Session.Current.ExecuteCommand(command);
            command.Apply();
            return true;
        }

        public override string Name
        {
            get { return "Activate Layer"; }
        }

        public override void Apply()
        {
            if (layer.IsDeleted)
                return;
            PresentationHelper.SetLayer(RootContext, layer);
        }
    }
}
