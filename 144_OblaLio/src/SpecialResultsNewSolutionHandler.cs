/*
 * Drives the interaction that creates a new solution from selected bodies. Enabling or disabling
 * the handler adds or removes the complete command's handlers and window event subscriptions, and
 * sets the window's special-results selection flag. For thermal solutions it also allows enclosure
 * selection while enabled and restores the saved setting afterwards. A click hands off to the
 * window's selection handling. Completion needs at least one allowable body in the selection. It
 * then takes the evaluations from the solution manager, creates the solution and cancels the
 * tool's interaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using scmove = OblaLio.UserInterface;

namespace OblaLio
{
    internal class SpecialResultsNewSolutionHandler : BaseToolHandler, ISupportToolComplete
    {
        private INewSolutionFormResults results;
        /// <summary>
        /// Set only when ProcessSelection reaches solution creation; Complete clears it before
        /// cancelling the interaction.
        /// </summary>
        private bool selectionHandled = false;
        /// <summary>
        /// The window's enclosure-selection setting from before enabling; only thermal solutions
        /// save and restore it.
        /// </summary>
        private bool allowEnclosureSelectionBackup = false;
        private scmove.SpecialResultsNewSolutionTool tool;

        public SpecialResultsNewSolutionHandler(IInteractionWindow window, INewSolutionFormResults results, scmove.SpecialResultsNewSolutionTool tool)
            : base(window)
        {
            this.results = results;
            this.tool = tool;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;

                SetCommandHandlers(value);
                if (results.PhysicsType == SrSolutionType.ThermalSolutionType)
                {
                    // Activate enclosure selection
                    if (value)
                    {
                        // The previous value is saved before it is forced on, so disabling puts
                        // back whatever the window had.
                        allowEnclosureSelectionBackup = Window.AllowSpecialResultsEnclosureSelection;
                        Window.AllowSpecialResultsEnclosureSelection = true;
                    }
                    else
                    {
                        Window.AllowSpecialResultsEnclosureSelection = allowEnclosureSelectionBackup;
                    }
                }
                if (value)
                {
                    base.Window.SelectionChanged += this.SelectionChanged;
                    // Added on enable and removed on disable, so the setter must be called with
                    // false to detach.
                    base.Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    base.Window.SelectionChanged -= this.SelectionChanged;
                    base.Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }
                Window.SrSelectionToolActive = value;
            }
        }

        public override void StartClick(Geometry.ILine cursorRay)
        {
            Window.HandleSelection();
        }

        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Passes each preselection hit list change to ToolHelper.UpselectFacesToBodies.
            ToolHelper.UpselectFacesToBodies(e);
        }

        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
        }

        private void ProcessSelection()
        {
            ICollection<IEvaluation> eval;
            // The solution manager supplies the evaluations through the out parameter; on false
            // nothing is created and selectionHandled stays false, so the tool remains open.
            if (!MainForm.Instance.SpecialResults.SolutionManager.CanCreateSolution(out eval))
            {
                return;
            }

            // The connection call runs before the solution is created.
            SpecialResultsSetupHelper.ConnectToSpecialResults();

            // The evaluations come from the solution manager, not from the current selection; the
            // selection only gates completion through CanComplete.
            MainForm.Instance.SpecialResults.SolutionManager.CreateSolution(results.PhysicsType, results.MaterialName, eval, true);

            selectionHandled = true;
        }


        private void SetCommandHandlers(bool add)
        {
            // With add true the execute and update handlers are attached to the command, and with
            // false they are removed; this is the same name that CompleteCommandName returns.
            UICommandHelper.SetCommandHandlers("SolutionToolGuideComplete",
                                                new UICommandEventHandler(SolutionToolGuideComplete_Execute),
                                                new EventHandler(SolutionToolGuideComplete_Update),
                                                add);

        }

        public override bool ProcessEscape()
        {
            return true;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("SolutionToolGuideComplete"));
        }

        private void SolutionToolGuideComplete_Execute(object sender, UICommandEventArgs e)
        {
            Complete();
        }

        /// <summary>
        /// The sender must be a UICommand, since the direct cast throws otherwise; the button is
        /// enabled whenever CanComplete holds.
        /// </summary>
        private void SolutionToolGuideComplete_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = CanComplete;
        }

        public bool CanComplete
        {
            // True when the filtered selection has at least one body; an empty selection or one
            // with no allowable bodies disables completion.
            get { return BodyManagerHelper.FilterAllowableSolutionBodies(base.CurrentContext.Selection).Any(); }
        }

        public string CompleteCommandName
        {
            get { return "SolutionToolGuideComplete"; }
        }

        public void Complete()
        {
            if (!CanComplete)
            {
                return;
            }
            ProcessSelection();

            // Only a created solution ends the interaction; if creation was refused, the tool
            // stays active so the selection can be changed.
            if (selectionHandled)
            {
                selectionHandled = false;
                tool.CancelInteraction();
            }
        }
    }
}
