/*
 * Turns a finished selection into a new calculation on the current solution, then leaves the tool.
 * The dialog result given to the constructor picks the path. A non-custom choice goes to the
 * quick-calculation helper with the primary and secondary selection points. A custom choice builds
 * a single-domain command when the tool has no secondary mode, and a difference command otherwise.
 * Both paths draw on the base handler's clicked points and on the current context's selections.
 * Each path exits the tool only after its helper or the session reports success.
 */
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;

namespace OblaLio
{
    internal class SpecialResultsCalculationsHandler : SpecialResultsCalculationsBaseHandler
    {
        /// <summary>
        /// Held as the concrete tool type so Mode, SecondaryMode and ExitTool can be reached; the
        /// base constructor receives the same instance.
        /// </summary>
        private UserInterface.SpecialResultsCalculationsTool _tool;
        /// <summary>
        /// May be null; then ProcessSelection does nothing and CanComplete falls back to the base
        /// rule.
        /// </summary>
        private NewCalculationFormResults dialogResult;

        public SpecialResultsCalculationsHandler(IInteractionWindow window, UserInterface.SpecialResultsCalculationsTool tool, NewCalculationFormResults dialogResult)
            : base(window, tool)
        { 
            _tool = tool;
            this.dialogResult = dialogResult;
        }

        internal override bool CanComplete
        {
            get
            {
                // Only a non-custom probe-face choice with no quick calculation type gets the
                // stricter rule: a non-empty selection that also has both an inlet and an outlet.
                if (dialogResult != null && !dialogResult.CustomSelected && dialogResult.QuickCalcType == QuickCalcType.None && dialogResult.DomainType == CalculationDomainType.ProbeFace)
                {
                    return CurrentContext.Selection.Any() && HasInletAndOutlet(CurrentContext.Selection);
                }
                return base.CanComplete;
            }
        }

        protected override void ProcessSelection()
        {
            // No command is built while the undo manager reports IsRolling.
            if (!CanComplete || UndoManager.Instance.IsRolling)
            {
                return;
            }

            ISpecialResultsSolution coreSelectedSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            
            if (dialogResult == null)
            {
                return;
            }

            if (!dialogResult.CustomSelected)
            {
                // A null result means nothing was created, so the tool stays open; either way the
                // custom path below is not reached.
                if (SpecialResultsCalculatorHelper.CreateQuickCalculation(Window, dialogResult.CalcName, dialogResult.QuickCalcType,
                    dialogResult.FrequencyIndex, dialogResult.DomainType, dialogResult.CalcDisplayType, CurrentContext.SelectionPoints,
                    CurrentContext.SecondarySelectionPoints, null) != null)
                {
                    _tool.ExitTool();
                }
                return;
            }

            var selection = CurrentContext.Selection;
            // Domain types that need no reference may go on with an empty selection; every other
            // type needs at least one selected evaluation.
            if (!CreateCalculatorCommandHelper.IsNoReferenceDomainType(_tool.Mode) && selection.Count == 0)
            {
                return;
            }

            CreateCalculatorCommandBase cmd = null;

            var p = clickedPoint;
            // Enclosure volume and curve domains depend on a clicked point, so without one no
            // command is built.
            if (_tool.Mode == CalculationDomainType.EnclosureVolume ||
                _tool.Mode == CalculationDomainType.EnclosureCurve)
            {
                if (p == null)
                {
                    return;
                }
            }
            
            if (_tool.SecondaryMode == CalculationDomainType.None)
            {
                cmd = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(coreSelectedSolution,
                    dialogResult.CalcName, dialogResult.DomainType, dialogResult.Result, dialogResult.IntegrantType,
                    dialogResult.ComponentType, dialogResult.Direction, dialogResult.DiscreteOperator, dialogResult.StatOperator,
                    dialogResult.CalcDisplayType, selection, p);
            }
            else
            {
                var secondarySelection = CurrentContext.SecondarySelection;
                // Applies to the secondary selection the same empty-selection rule as the primary.
                if (!CreateCalculatorCommandHelper.IsNoReferenceDomainType(_tool.SecondaryMode) && secondarySelection.Count == 0)
                {
                    return;
                }
                var sp = secondaryClickedPoint;

                cmd = SpecialResultsCalculatorCommandHelper.GetDiffCalculatorCommand(coreSelectedSolution,
                    dialogResult.CalcName, dialogResult.DomainType, dialogResult.DiffDomainType, dialogResult.Result, dialogResult.IntegrantType,
                    dialogResult.ComponentType, dialogResult.Direction, dialogResult.DiscreteOperator, dialogResult.StatOperator,
                    dialogResult.CalcDisplayType, selection, secondarySelection, p, sp);
            }

            // Either helper may return null, and then nothing is executed and the tool stays
            // active.
            if (cmd == null)
            {
                return;
            }

            // The scene is refreshed and the tool exited only when the session reports the command
            // ran; on failure the user can adjust the selection and try again.
            if (Session.Current.ExecuteCommand(cmd))
            {
                GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene(UpdateSceneType.Basic, false, false);
                _tool.ExitTool();
            }
        }
    }
}
