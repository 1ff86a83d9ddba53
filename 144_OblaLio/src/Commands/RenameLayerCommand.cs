using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Renames the layers of a name, in every part of the window's design (<see cref="PresentationHelper.RenameLayer"/>:
    /// the default layer and locked layers keep their names).
    /// </summary>
    public class RenameLayerCommand : PresentationCommand
    {
        private readonly string layerName;
        private readonly string newName;

        public RenameLayerCommand(IInteractionWindow window, string layerName, string newName)
            : base(window)
        {
            this.layerName = layerName;
            this.newName = newName;
        }

        public static bool Execute(IInteractionWindow window, string layerName, string newName)
        {
            if (window == null || string.IsNullOrEmpty(newName) || layerName == newName)
                return false;
            return Session.Current.ExecuteCommand(new RenameLayerCommand(window, layerName, newName));
        }

        public override string Name
        {
            get { return "Rename Layer"; }
        }

        public override void Apply()
        {
            PresentationHelper.RenameLayer(Window, layerName, newName);
        }
    }
}
