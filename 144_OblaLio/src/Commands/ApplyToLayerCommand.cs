using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives a layer a color and a fill style of its own (the values an object shows, pushed onto its layer).
    /// </summary>
    public class ApplyToLayerCommand : PresentationCommand
    {
        private readonly ILayer layer;
        private readonly Color color;
        private readonly FillStyle fillStyle;

        public ApplyToLayerCommand(IInteractionWindow window, ILayer layer, Color color, FillStyle fillStyle)
            : base(window)
        {
            Argument.IsNotNull("layer", layer);
            this.layer = layer;
            this.color = color;
            this.fillStyle = fillStyle;
        }

        public static bool Execute(IInteractionWindow window, ILayer layer, Color color, FillStyle fillStyle)
        {
            return Session.Current.ExecuteCommand(new ApplyToLayerCommand(window, layer, color, fillStyle));
        }

        public override string Name
        {
            get { return "Apply Style to Layer"; }
        }

        public override void Apply()
        {
            if (layer.IsDeleted)
                return;
            if (layer.Color != color)
                layer.Color = color;
            if (layer.FillStyle != fillStyle)
                layer.FillStyle = fillStyle;
        }
    }
}
