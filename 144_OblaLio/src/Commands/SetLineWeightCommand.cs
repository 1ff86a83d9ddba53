using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the line weight of the selected objects (of the body of a selected face or edge);
    /// <see cref="LineWeight.None"/> removes their own weight, so that they take their layer's. With nothing
    /// selected it sets the current layer's weight.
    /// </summary>
    public class SetLineWeightCommand : PresentationCommand
    {
        private readonly LineWeight lineWeight;

        public SetLineWeightCommand(IInteractionWindow window, LineWeight lineWeight)
            : base(window)
        {
            this.lineWeight = lineWeight;
        }

        public static bool Execute(IInteractionWindow window, LineWeight lineWeight)
        {
            return Session.Current.ExecuteCommand(new SetLineWeightCommand(window, lineWeight));
        }

        /// <summary>
        /// Runs the line weight step of a journal: the weight's invariant string
        /// (<see cref="LineWeight.GetLineWeightInvariantString"/>); an empty or unknown string is none.
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            string[] parameters = e.Parameters;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (parameters.Length < 1 || window == null)
                return;
            Execute(window, LineWeight.GetDefaultLineWeight(parameters[0]));
        }

        public override string Name
        {
            get { return "Set Line Weight"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            ICollection<IEvaluation> selection = RootContext.Selection;
            if (selection.Count == 0)
            {
                if (lineWeight.IsValid)
                    AppearanceHelper.SetLineWeight(RootContext.CurrentLayer, lineWeight, null);
                return;
            }
            foreach (IHasLayer layered in SetLineStyleCommand.GetLayeredObjects(selection))
            {
                IHasLineWeight hasLineWeight = layered as IHasLineWeight;
                if (hasLineWeight != null && hasLineWeight.IsReadOnly)
                    continue;
                if (layered is ILayer)
                {
                    // A layer's own weight cannot be removed.
                    if (lineWeight.IsValid)
                        AppearanceHelper.SetLineWeight(layered, lineWeight, null);
                    continue;
                }
                AppearanceHelper.SetLineWeight(layered, lineWeight, overrides);
            }
        }
    }
}
