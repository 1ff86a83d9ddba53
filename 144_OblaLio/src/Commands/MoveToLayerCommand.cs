using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts objects (the window's selection, or the objects given) on a layer; a face or edge moves its body.
    /// </summary>
    public class MoveToLayerCommand : PresentationCommand
    {
        private readonly ICollection<IEvaluation> objects;
        private readonly ILayer layer;

        /// <param name="objects">the objects; null for the window's selection as it is when the command runs</param>
        public MoveToLayerCommand(IInteractionWindow window, ICollection<IEvaluation> objects, ILayer layer)
            : base(window)
        {
            Argument.IsNotNull("layer", layer);
            this.objects = objects;
            this.layer = layer;
        }

        public static bool Execute(IInteractionWindow window, ILayer layer)
        {
            return Session.Current.ExecuteCommand(new MoveToLayerCommand(window, null, layer));
        }

        public override string Name
        {
            get { return "Move to Layer"; }
        }

        public override void Apply()
        {
            ICollection<IEvaluation> targets = objects ?? new List<IEvaluation>(RootContext.Selection);
            foreach (IHasLayer layered in SetLineStyleCommand.GetLayeredObjects(targets))
            {
                if (layered is ILayer)
                    continue;
                AppearanceHelper.SetLayer(layered, layer);
            }
        }
    }
}
