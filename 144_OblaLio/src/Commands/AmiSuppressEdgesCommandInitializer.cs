using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiSuppressEdgesCommand: the picked edges (as a script selection)
    /// and whether they are unsuppressed (else suppressed).
    /// </summary>
    public class AmiSuppressEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly List<SelectionPoint> selectionPoints;

        public AmiSuppressEdgesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, bool isUnsuppress, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.selectionPoints = selectionPoints == null ? new List<SelectionPoint>() : selectionPoints.ToList();
            IsUnsuppress = isUnsuppress;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(
                this.selectionPoints.Cast<ISelectionPoint>().ToList());
        }

        /// <summary>The picked edges, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>Whether the edges are unsuppressed (else suppressed).</summary>
        public bool IsUnsuppress { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiSuppressEdgesCommand(window ?? InteractionWindow.ActiveWindow, selectionPoints.Cast<ISelectionPoint>(), IsUnsuppress);
        }
    }
}
