using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SetSelectionCommand = OblaLio.Commands.SetSelectionCommand;

namespace OblaLio
{
    /// <summary>
    /// The handler class for no-value type boundary condition tools.
    /// </summary>
    internal class NoValueBCHandler : BaseBCToolHandler
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="tool">SpecialResultsBCTool</param>
        /// <param name="window">IInteractionWindow</param>
        /// <param name="mainForm">MainForm</param>
        /// <param name="options">SpecialResultsBCToolOptions</param>
        public NoValueBCHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options)
        {

        }

        /// <summary>
        /// Override the IsEnabled property in order to re-check the selection as soon as the tool is actived
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                base.IsEnabled = value;
                // Skipped while undo or redo is rolling, so replaying history never runs a command
                // or rebuilds state from the selection.
                if (value && !UndoManagerBase.Instance.IsRolling)
                {
                    // With exitWhenDone set, a selection already holding a valid entity completes
                    // the condition at once; otherwise only the on-screen state is rebuilt from
                    // the selection.
                    if (exitWhenDone && RootContext.Selection.Any(s => IsValid(s, false, true)))
                    {
                        ExecuteBcCommand();
                    }
                    else
                    {
                        HandleSelectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Whether the boundary condition is a vector type.
        /// </summary>
        protected override bool IsVectorType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The override of StartClick to deal with multi-click case.
        /// </summary>
        /// <param name="cursorRay">The cursor ray</param>
        public override void StartClick(ILine cursorRay)
        {
            // In multi-click mode nothing happens here; otherwise the click first tries to finish
            // and leave the tool.
            if (!isMultiClick && !TryCompleteAndExitTool())
            {
                // A preselected existing condition is taken up for editing; only if none is there
                // does the click fall through to ordinary picking.
                if (!SetEditBc(RootContext.Preselection))
                {
                    // Validation is suspended so the pick is accepted even when the entity would
                    // not pass the tool's selection filter.
                    using (new SetFlag(SetSelectionCommand.SuspendValidation))
                    {
                        Window.HandleSelection();
                    }
                }
            }
        }

        /// <summary>
        /// The common command for all boundary conditions that takes no value at the point a boundary condition is created.
        /// </summary>
        /// <returns>The result boundary condition</returns>
        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            // Returns null instead of throwing when the condition cannot be completed, so callers
            // must check for null.
            if (!CanComplete)
            {
                return null;
            }

            var selection = GetCurrentSelection();

            // The trailing 0 is the value passed for a condition that carries none.
            var cmd = new SpecialResultsBCCommand(Window, CurrentSolutionEval, EditBcs, selection, bcType, 0);
            Session.Current.ExecuteCommand(cmd);


            return cmd.ResultBCs;
        }
    }
}
