/*
 * Turns calculator requests from the special results dialog and the current selection into
 * calculator commands, and offers whole-solution operations on existing calculators: editing,
 * clearing history, reading values, starting new series, toggling visibility and CSV export.
 * CreateCalculator picks one of three routes: run a create command directly, build a quick
 * calculation from chosen faces or points, or push an interactive tool that finishes the work.
 * Each operation across solutions calls TryGetActiveTopoOptSolution first, so an active topology
 * optimisation replaces the current solution with its own set of solutions. Changes that affect
 * the view end with DrawFlags or an UpdateScene call on the active special results scene.
 */
namespace OblaLio
{
    #region Using directives
    using ApolloAdapter;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.Nominal;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.SpecialResultsFoundation.Commands;
    using OblaLio.SpecialResultsFoundation.Commands.Calculators;
    using OblaLio.SpecialResultsFoundation.TopologyOptimization;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    #endregion

    public static class SpecialResultsCalculatorHelper
    {
        public static ISpecialResultsCalculation CreateQuickCalculation(IInteractionWindow window, string name, QuickCalcType quickCalcType, int frequencyIndex, CalculationDomainType domainType, CalculatorDisplayType dispType, ICollection<SelectionPoint> selectionPoints, ICollection<SelectionPoint> diffSelectionPoints, ISpecialResultsSolution parentSolution = null)
        {
            // The caller's solution wins; the solution manager's current solution is only a
            // fallback when none is passed.
            ISpecialResultsSolution parSolution = parentSolution;
            if (parentSolution == null)
            {
                parSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            }

            // Only each point's Target evaluation is kept, so any other data a SelectionPoint
            // carries does not reach the overload below.
            List<IEvaluation> selection = selectionPoints.Select(p => p.Target).ToList();
            List<IEvaluation> diffSelection = diffSelectionPoints.Select(p => p.Target).ToList();
            return CreateQuickCalculation(parSolution, name, quickCalcType, frequencyIndex, domainType, dispType, selection, diffSelection);
        }

        public static ISpecialResultsCalculation CreateQuickCalculation(ISpecialResultsSolution parent, string name, QuickCalcType quickCalcType, int frequencyIndex, CalculationDomainType domainType, CalculatorDisplayType dispType, ICollection<IEvaluation> selection, ICollection<IEvaluation> diffSelection)
        {
            // The creator may return null for combinations it cannot build, and then this method
            // returns null without running anything.
            var createCalculationCommand = SpecialResultsCalculationCreator.CreateQuickCalculation(parent, name, quickCalcType, frequencyIndex, domainType, dispType, selection, diffSelection);

            if (createCalculationCommand != null)
            {
                // The scene is redrawn only when the session reports that the command ran, so a
                // failed or rejected command leaves the view untouched.
                if (Session.Current.ExecuteCommand(createCalculationCommand))
                {
                    GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene();
                    // Only commands derived from CreateCalculatorCommandBase expose the new
                    // Calculator; any other command type still runs, but the caller receives null.
                    CreateCalculatorCommandBase createCmd = createCalculationCommand as CreateCalculatorCommandBase;
                    if (createCmd != null)
                    {
                        return createCmd.Calculator;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns as soon as one route has finished; every case not handled in the branches
        /// (custom creation whose command is null or fails, custom domains other than FaceCut,
        /// ProbeOnSurface or Volume, and quick domains other than ProbeOnSurface, ForceBalance and
        /// FaceBalance) falls through to the calculations tool at the end.
        /// </summary>
        public static void CreateCalculator(IInteractionWindow window, NewCalculationFormResults dialogResult)
        {
            var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            if (dialogResult.CustomSelected)
            {
                // Surface-based custom calculators are created at once, and DiffDomainType chooses
                // the command class; any other DiffDomainType leaves the command null.
                if (dialogResult.DomainType == CalculationDomainType.FaceCut ||
                    dialogResult.DomainType == CalculationDomainType.ProbeOnSurface)
                {
                    CreateCalculatorCommandBase createSurfaceCalcCmd = null;

                    if (dialogResult.DiffDomainType == CalculationDomainType.Volume)
                    {
                        // A Volume diff domain gets a plain volume calculator command, even though
                        // the main domain is a surface type.
                        createSurfaceCalcCmd = new CreateVolumeCalculatorCommand(dialogResult.Result, dialogResult.IntegrantType,
                            dialogResult.ComponentType, dialogResult.Direction, dialogResult.DiscreteOperator,
                            dialogResult.StatOperator, dialogResult.CalcDisplayType, currentSolution, dialogResult.CalcName);
                    }
                    else if (dialogResult.DiffDomainType == CalculationDomainType.ProbeOnSurface ||
                        dialogResult.DiffDomainType == CalculationDomainType.FaceCut)
                    {
                        createSurfaceCalcCmd = SpecialResultsCalculatorCommandHelper.GetDiffCalculatorCommand(
                            currentSolution, dialogResult.CalcName,
                            dialogResult.DomainType,
                            dialogResult.DiffDomainType,
                            dialogResult.Result,
                            dialogResult.IntegrantType,
                            dialogResult.ComponentType,
                            dialogResult.Direction,
                            dialogResult.DiscreteOperator,
                            dialogResult.StatOperator,
                            dialogResult.CalcDisplayType);
                    }

                    if (createSurfaceCalcCmd != null)
                    {
                        // The region-setting step below runs only after the command succeeds,
                        // because it needs the Calculator that the command has created.
                        if (Session.Current.ExecuteCommand(createSurfaceCalcCmd))
                        {
                            if (dialogResult.DomainType == CalculationDomainType.FaceCut)
                            {
                                // A region is fitted to the selection only when the selection is
                                // not made up solely of a calculator; in every other FaceCut case
                                // the user places the region interactively with the region tool.
                                if (window.RootContext.Selection.Count > 0 && !(window.RootContext.SingleSelection is ISpecialResultsCalculation))
                                {
                                    // Calculators are removed from the selection first, so the
                                    // bounding box below covers only geometry.
                                    List<IEvaluation> newSelection = window.RootContext.Selection.Where(e => !(e is ISpecialResultsCalculation)).ToList();
                                    window.RootContext.Selection = newSelection;
                                    ModifyCommand.Execute(() =>
                                        {
                                            GraphicsScene activeView = window.ActiveView;
                                            Box bb = activeView.GetSelectionBoundingBox(window.RootContext, Matrix.Identity);

                                            if (!bb.IsEmpty)
                                            {
                                                // The radius is half the bounding box diameter, with
                                                // a floor of eight pixels so the region stays
                                                // visible and can be picked. Example: diameter 0.002
                                                // with a pixel size of 0.001 gives 0.001, which is
                                                // raised to 0.008.
                                                double radius = bb.Diameter / 2;
                                                if (radius < activeView.PixelSize * 8)
                                                {
                                                    radius = activeView.PixelSize * 8;
                                                }

                                                // The region frame sits at the box centre with world
                                                // X and Y axes, and the new calculator becomes the
                                                // only selection afterwards.
                                                IFrame frame = new Frame(bb.Center, Direction.DirX, Direction.DirY);
                                                createSurfaceCalcCmd.Calculator.Definition.SetRegion(frame, radius, true);
                                                window.RootContext.Selection = new[] { createSurfaceCalcCmd.Calculator };
                                            }
                                        }, Properties.Resources.SrCalculatorSetRegionFromSelection, false);
                                }
                                else
                                {
                                    // Push keeps the current tool on the stack beneath the region
                                    // tool.
                                    SetToolCommand.Execute(window, new SpecialResultsCalcRegionTool(window, createSurfaceCalcCmd.Calculator), null, SetToolOperation.Push);
                                }
                            }
                            GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene();
                            return;
                        }
                    }
                }
                else if (dialogResult.DomainType == CalculationDomainType.Volume)
                {
                    // Custom volume calculators are fully defined through the calculations tool,
                    // not through a command.
                    SetToolCommand.Execute(window, new SpecialResultsCalculationsTool(window, dialogResult));
                    return;
                }
            }
            else
            {
                // In quick mode, ProbeOnSurface uses the window's current selection points as they
                // are, with no diff selection.
                if(dialogResult.DomainType == CalculationDomainType.ProbeOnSurface)
                {
                    CreateQuickCalculation(window, dialogResult.CalcName, dialogResult.QuickCalcType, dialogResult.FrequencyIndex, dialogResult.DomainType, 
                        dialogResult.CalcDisplayType, window.RootContext.SelectionPoints, EmptyCollection<SelectionPoint>.Default);
                    return;
                }

                bool createDefaultCalc = false;
                // A HashSet combined with AddUnique keeps each face only once when several
                // boundary conditions share an evaluation.
                ICollection<IEvaluation> newFaceSelection = new HashSet<IEvaluation>();
                if (dialogResult.DomainType == CalculationDomainType.ForceBalance)
                {
                    var apollo = MainForm.Instance.SpecialResults.SolutionManager;
                    // Only boundary conditions that belong to the active solution are scanned, and
                    // only their evaluations are collected.
                    foreach (var sfbc in CurrentPartHelper.GetCurrentPart(window).GetChildren<INominalBoundaryCondition>()
                        .Where(b => b.IsInActiveSolution))
                    {
                        // Force balance gathers only the faces of fluid outlets, while face
                        // balance below gathers both inlet and outlet faces.
                        if (CreateCalculatorCommandHelper.IsFluidOutlet(sfbc))
                        {
                            foreach (IEvaluation eval in sfbc.Evals)
                            {
                                newFaceSelection.AddUnique(eval);
                            }
                        }
                    }

                    createDefaultCalc = true;
                }
                else if (dialogResult.DomainType == CalculationDomainType.FaceBalance)
                {
                    var apollo = MainForm.Instance.SpecialResults.SolutionManager;
                    foreach (var sfbc in CurrentPartHelper.GetCurrentPart(window).GetChildren<INominalBoundaryCondition>()
                        .Where(b => b.IsInActiveSolution))
                    {
                        if (NominalBoundaryCondition.IsInletType(sfbc.Type) || NominalBoundaryCondition.IsOutletType(sfbc.Type))
                        {
                            foreach (IEvaluation eval in sfbc.Evals)
                            {
                                newFaceSelection.AddUnique(eval);
                            }
                        }
                    }

                    createDefaultCalc = true;
                }

                // When no matching boundary conditions exist, no calculation is created, but the
                // balance cases still return below without opening a tool.
                if (newFaceSelection.Any())
                {
                    CreateQuickCalculation(window, dialogResult.CalcName, dialogResult.QuickCalcType, dialogResult.FrequencyIndex, dialogResult.DomainType,
                        dialogResult.CalcDisplayType, newFaceSelection.Select(e => new SelectionPoint(e)).ToList(), EmptyCollection<SelectionPoint>.Default);
                }

                // Set for both balance domains whether or not any faces were found, so those
                // domains never reach the tool fallback.
                if (createDefaultCalc)
                {
                    return;
                }
            }

            // Shared fallback for every route that did not return earlier.
            SetToolCommand.Execute(window, new SpecialResultsCalculationsTool(window, dialogResult));
        }

        public static void EditCalculator(ISpecialResultsCalculation calculatorEval)
        {
            // Only data calculators open the edit form; the call returns quietly for any other
            // kind.
            if (!ApolloCalculatorHelper.IsDataCalculator(calculatorEval))
                return;
            SpecialResultsNewCalculationForm.ShowForm(false, calculatorEval);
        }

        public static void UpdateCalculator(NewCalculationFormResults results, ISpecialResultsCalculation calculatorEval)
        {
            if (!calculatorEval.IsAlive())
            {
                return;
            }

            // Either null input ends the edit before any command or undo entry is created.
            if (results == null || calculatorEval == null)
                return;

            // The whole edit runs inside one modify command labelled SrEditCalculator, so
            // validation, the update, the undo entry and the journal line form a single step.
            SpecialResultsModifyCommand.Execute(() =>
                {
                    // Read before UpdateCalculator runs, so it captures the definition as it stood
                    // before this edit and is handed to the undo action afterwards.
                    var srCalcInfo = SpecialResultCalcUndoActionBase.SrCalcInfo.GetCalcInfo(calculatorEval.Definition);

                    // With no statistical operator, a diff calculator whose domain or diff domain
                    // is in SupportNoneStatOperatorDomainTypes goes to
                    // ThrowIfInvalidDomainForStatOpTypeNone, and so does any calculator whose own
                    // domain is not in that set.
                    if (results.StatOperator == StatisticalOperatorType.None)
                    {
                        ISpecialResultsDiffCalculation diffCalc = calculatorEval as ISpecialResultsDiffCalculation;
                        if (diffCalc != null &&
                            (CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(diffCalc.DomainType) ||
                            CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(diffCalc.DiffDomainType)))
                        {
                            CreateCalculatorCommandBase.ThrowIfInvalidDomainForStatOpTypeNone();
                        }

                        if (!CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(calculatorEval.DomainType))
                        {
                            CreateCalculatorCommandBase.ThrowIfInvalidDomainForStatOpTypeNone();
                        }
                    }

                    try
                    {
                        calculatorEval.Definition.UpdateCalculator(results.IntegrantType, results.DiscreteOperator,
                            results.StatOperator, results.ComponentType, results.Direction, results.CalcName);
                    }
                    catch (InvalidOperationException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        CreateCalculatorCommandBase.ThrowIfInvalidSettings();
                    }
                    SpecialResultUpdateCalcUndoAction.AddUndoAction(calculatorEval, srCalcInfo, UndoActionType.Modify);
                    ApolloGraphicsHelper.SetDrawFlags(DrawFlags.CalculatorEvaluations);

                    GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene();
                    // The step is written only when no journal is running, and the argument order
                    // here is the order the journal line records.
                    if (!JournalManager.Instance.IsJournalRunning)
                    {
                        JournalManager.Instance.WriteJournalStepLine("Special Results Edit Calculator Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=" +
                            "SpecialResultsRedefineCalcCommand",
                                results.CalcName,
                                results.QuickCalcType,
                                results.FrequencyIndex,
                                results.CustomSelected,
                                results.Result,
                                results.DomainType,
                                results.StatOperator,
                                results.DiscreteOperator,
                                results.IntegrantType,
                                results.ComponentType,
                                results.Direction,
                                results.CalcDisplayType
                        );
                    }
                }, Properties.Resources.SrEditCalculator);
        }

        public static void ClearAllCalculatorHistory()
        {
            var apollo = MainForm.Instance.SpecialResults.SolutionManager;
            // Works on the solution chosen in the boundary conditions tree, not on the solution
            // manager's current solution; when there is none, the list stays empty and only the
            // redraw happens.
            var currentSolution = BoundaryConditionsPanel.GetTargetSolutionFromTreeNode();
            var calculators = new List<ISpecialResultsCalculation>();
            if (currentSolution != null)
            {
                calculators = System.Linq.Enumerable.ToList(currentSolution.GetChildren<ISpecialResultsCalculation>());
            }

            foreach (var calc in calculators)
            {
                // Update follows ClearAll so each monitor refreshes from its now-empty history.
                calc.Monitor.ClearAll();
                calc.Monitor.Update();
            }
            ApolloGraphicsHelper.SetDrawFlags(DrawFlags.CalculatorEvaluations);

            GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene();
        }

        /// <summary>
        /// Returns null when there is no active window or current solution, and an empty dictionary
        /// when no calculator qualifies; callers must treat these two results differently.
        /// </summary>
        public static IDictionary<ISpecialResultsCalculation, double> GetActiveSolutionCalculatorValues()
        {
            if (InteractionWindow.ActiveWindow == null)
                return null;

            var solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            if (solution == null)
                return null;

            ICollection<ISpecialResultsSolution> solutions = new List<ISpecialResultsSolution> { solution };

            ICollection<ISpecialResultsSolution> topoOptSolutions;
            bool isTopoOptActive = SpecialResultsCalculatorHelper.TryGetActiveTopoOptSolution(
                solution.Context.Document, out topoOptSolutions);
            if (isTopoOptActive)
            {
                // With topology optimisation active, its solutions take the place of the current
                // one, and the current solution is read only if it is one of them.
                solutions = topoOptSolutions;
            }

            IDictionary<ISpecialResultsCalculation, double> calcResults = new Dictionary<ISpecialResultsCalculation, double>();
            foreach (var sol in solutions)
            {
                foreach (var calculatorEval in sol.GetChildren<ISpecialResultsCalculation>())
                {
                    if (calculatorEval.IsAlive())
                    {
                        // Calculators without a value, and all-modal-frequency calculators, are
                        // left out, so the dictionary may hold fewer entries than there are
                        // calculators.
                        if (calculatorEval.Value.HasValue && !ApolloCalculatorHelper.IsAllModalFrequenciesCalc(calculatorEval))
                        {
                            calcResults.Add(calculatorEval, calculatorEval.Value.Value);
                        }
                    }
                }
            }

            return calcResults;
        }

        /// <summary>
        /// With curveCalcsWithNoStatOpOnly set, only Probe-domain calculators whose settings are
        /// missing or have no statistical operator start a new series; otherwise every live
        /// calculator does.
        /// </summary>
        public static void StartNewSeriesInActiveSolutionCalculators(bool curveCalcsWithNoStatOpOnly = false)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;

            var solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            if (solution == null)
                return;

            ICollection<ISpecialResultsSolution> solutions = new List<ISpecialResultsSolution> { solution };

            ICollection<ISpecialResultsSolution> topoOptSolutions;
            bool isTopoOptActive = SpecialResultsCalculatorHelper.TryGetActiveTopoOptSolution(
                solution.Context.Document, out topoOptSolutions);
            if (isTopoOptActive)
            {
                solutions = topoOptSolutions;
            }

            foreach (var sol in solutions)
            {
                foreach (var calculatorEval in sol.GetChildren<ISpecialResultsCalculation>())
                {
                    if (calculatorEval.IsAlive())
                    {
                        if (curveCalcsWithNoStatOpOnly)
                        {
                            if (calculatorEval.DomainType != CalculationDomainType.Probe)
                                continue;

                            var valueSettings = calculatorEval.Monitor.Calculator.GetSettings();
                            // Null settings count as no operator, so such probes still start a new
                            // series.
                            if (valueSettings != null && valueSettings.StatisticalOperator != StatisticalOperatorType.None)
                                continue;
                        }

                        // Append starts the next series in the monitor, so earlier history is
                        // kept, unlike ClearAll.
                        calculatorEval.Monitor.Append();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true with the active optimisation's solution keys, or false with the out value
        /// set to null when the feature is off or the document has no active optimisation.
        /// </summary>
        public static bool TryGetActiveTopoOptSolution(IDocument doc, out ICollection<ISpecialResultsSolution> topoOptSolutions)
        {
            topoOptSolutions = null;

            if (!ApolloTopologyOptimizationInstance.IsEnabled)
                return false;

            var topoOpt = TopologyOptimizationSessionManager.Instance.GetActive(doc);
            if (topoOpt == null)
                return false;

            // The keys of SolutionSettings define which solutions take part in the optimisation.
            topoOptSolutions = topoOpt.SolutionSettings.Keys;

            return true;
        }

        /// <summary>
        /// Each character not allowed in a file name becomes a hyphen and all others are kept, so
        /// the length never changes; on Windows, "a:b" becomes "a-b". A null input throws when the
        /// loop starts.
        /// </summary>
        internal static string ReplaceInvalidChars(string input)
        {
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in input)
            {
                if (invalidFileNameChars.Contains(c))
                {
                    sb.Append('-');
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Does nothing when no topology optimisation is active for the document.
        /// </summary>
        public static void ShowAllTopoOptCalcs(IDocument doc, bool show)
        {
            ICollection<ISpecialResultsSolution> topoOptSolutions;

            if (!SpecialResultsCalculatorHelper.TryGetActiveTopoOptSolution(doc, out topoOptSolutions))
                return;

            foreach (var sol in topoOptSolutions)
            {
                foreach (var calculatorEval in sol.GetChildren<ISpecialResultsCalculation>())
                {
                    if (calculatorEval.IsAlive())
                    {
                        if (show)
                        {
                            // Showing forces every monitor visible; hiding restores each one to
                            // visible only if its solution is active and its definition's cached
                            // visibility is set.
                            calculatorEval.Monitor.Visible = true;
                        }
                        else
                        {
                            calculatorEval.Monitor.Visible = sol.IsActive && calculatorEval.Definition.CachedVisible;
                        }
                    }
                }
            }
        }

        private static void ExportCalculator(ISpecialResultsCalculation calculatorEval, string filePath)
        {
            ApolloCalculatorHelper.ExportAttachedDataSetsToCsv(calculatorEval, filePath);
        }

        /// <summary>
        /// Probes are skipped, and every other calculator is written to its own CSV file in the
        /// directory, named after the calculator.
        /// </summary>
        private static void ExportAllCalculators(ISpecialResultsSolution solution, string directory)
        {
            // Shared across all calculators in the loop, so each new collision takes the next
            // number and the suffix is never reset per file.
            int counter = 1;
            foreach (var calc in solution.GetChildren<ISpecialResultsCalculation>())
            {
                if (ApolloCalculatorHelper.IsProbe(calc))
                    continue;

                string fileName = SpecialResultsCalculatorHelper.ReplaceInvalidChars(calc.Name);
                string filePath = null;
                bool fileExists = false;
                do
                {
                    // The suffix is added to the name that was already tried, so it builds up: if
                    // "calc.csv" exists the next try is "calc1.csv", and if that exists too,
                    // "calc12.csv".
                    if (fileExists)
                    {
                        fileName = fileName + counter++;
                    }

                    string fileNameWithExt = string.Format("{0}.csv", fileName);

                    filePath = System.IO.Path.Combine(directory, fileNameWithExt);
                    fileExists = System.IO.File.Exists(filePath);
                }
                while (fileExists);

                // Always set after the loop has run at least once; the check leaves the write step
                // unchanged.
                if (filePath != null)
                {
                    ApolloCalculatorHelper.ExportAttachedDataSetsToCsv(calc, filePath);
                }
            }
        }

        internal static void JournalExportCalculator(string filePath = null)
        {
            var interactionWindow = InteractionWindow.ActiveWindow;
            if (interactionWindow == null)
                return;

            var activeContext = interactionWindow.GetActiveContext<IInteractionContext>();
            if (activeContext == null)
                return;

            // A calculator selected in the special results tree takes priority; the first
            // calculator in the viewport selection is used only when the tree holds none.
            var calculatorEval = MainForm.Instance.SpecialResults.GetSelectedEvalsInTree()
                .OfType<ISpecialResultsCalculation>().FirstOrDefault();
            if (calculatorEval == null)
            {
                calculatorEval = activeContext.Selection.Filter<ISpecialResultsCalculation>().FirstOrDefault();
            }

            // Probes have no data to export, so the method stops without writing a file or a
            // journal line.
            if (calculatorEval == null || ApolloCalculatorHelper.IsProbe(calculatorEval))
            {
                return;
            }

            string path;
            // During journal replay the path comes from the argument with no dialog, and its
            // folder is created when missing; interactive use asks for a file name instead.
            if (Session.Current.IsJournalRunning)
            {
                path = filePath;
                string dirName = System.IO.Path.GetDirectoryName(path);
                if (!System.IO.Directory.Exists(dirName))
                {
                    System.IO.Directory.CreateDirectory(dirName);
                }
            }
            else
            {
                using (var dialog = new SaveFileDialog())
                {
                    dialog.Filter = string.Format("{0} (*.csv)|*.csv", "CSV");
                    string calcName = SpecialResultsCalculatorHelper.ReplaceInvalidChars(calculatorEval.Name);
                    // The suggested name is the calculator name with invalid characters replaced,
                    // so the dialog opens with a valid file name.
                    dialog.FileName = string.Format("{0}.csv", calcName);
                    if (dialog.ShowDialog() == DialogResult.Cancel)
                        return;
                    path = dialog.FileName;
                }
            }

            SpecialResultsCalculatorHelper.ExportCalculator(calculatorEval, path);

            // The chosen path is journalled, so a replay exports to the same file.
            JournalManager.Instance.WriteJournalStepLine("Special Results Export Calculator", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=" +
                "SrExportCalcDataCommand", path);
        }

        public static void JournalExportAllCalculators(string directoryPath = null)
        {
            // Exports the solution selected in the boundary conditions tree, and does nothing when
            // no solution is selected there.
            var solution = BoundaryConditionsPanel.GetTargetSolutionFromTreeNode();
            if (solution == null)
            {
                return;
            }

            string directory;
            if (Session.Current.IsJournalRunning)
            {
                directory = directoryPath;
                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
            }
            else
            {
                // Cancelling the dialog returns before anything is exported or journalled; only
                // the path the user picks is used.
                directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.Cancel)
                        return;
                    directory = dialog.SelectedPath;
                }
            }

            SpecialResultsCalculatorHelper.ExportAllCalculators(solution, directory);

            // The directory is recorded after the export, so a replay writes into the same folder.
            JournalManager.Instance.WriteJournalStepLine("Special Results Export All Solution Calculators", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=" +
                "SrExportAllCalcDataCommand", directory);
        }
    }
}
