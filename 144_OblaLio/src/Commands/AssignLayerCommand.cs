using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts one object on a layer.
    /// </summary>
    public class AssignLayerCommand : PresentationCommand
    {
        private readonly IHasLayer layered;
        private readonly ILayer layer;

        public AssignLayerCommand(IInteractionWindow window, IHasLayer layered, ILayer layer)
            : base(window)
        {
            Argument.IsNotNull("layered", layered);
            Argument.IsNotNull("layer", layer);
            this.layered = layered;
            this.layer = layer;
        }

        public static bool Execute(IInteractionWindow window, IHasLayer layered, ILayer layer)
        {
            if (window == null || layered == null || layer == null)
                return false;
            return Session.Current.ExecuteCommand(new AssignLayerCommand(window, layered, layer));
        }

        public override string Name
        {
            get { return "Assign Layer"; }
        }

        public override void Apply()
        {
            if (layer.IsDeleted || ((IEvaluation)layered).IsDeleted)
                return;
            AppearanceHelper.SetLayer(layered, layer);
        }
    }
}
