using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a fill: the objects filled and the guides (as picked; no guides is
    /// null), the environment it was asked in (sketch, section, layout, 3D) and the fill options.
    /// </summary>
    public class FillCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FillCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selection, ICollection<SelectionPoint> secondarySelection,
            FillMode mode, FillOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("selection", selection);
            this.window = window;
            Selection = selection;
            SecondarySelection = secondarySelection;
            Mode = mode;
            Options = options ?? FillOptions.Default;
            Name = "Fill";
        }

        public ICollection<SelectionPoint> Selection { get; private set; }

        public ICollection<SelectionPoint> SecondarySelection { get; private set; }

        public FillMode Mode { get; private set; }

        public FillOptions Options { get; private set; }

        public override ICommand GetCommand()
        {
            return new FillCommand(InteractionWindow.ActiveWindow ?? window, Selection, SecondarySelection, Options);
        }
    }
}
