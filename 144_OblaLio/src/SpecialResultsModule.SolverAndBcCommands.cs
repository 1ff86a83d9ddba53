/*
 * Wires the special-results commands to the solver, boundary-condition tools, gravity, cut-plane
 * and sphere display toggles, and file export. Solver control is a small state machine held in
 * solverUIState: StartSolver and PauseSolver move it between NotStarted, Running and Paused,
 * raising OnSolverStateChanging before each solver call and OnSolverStateChanged after the field
 * is set. Most commands come in Execute/Update pairs, where Update recomputes Enabled, Visible,
 * Checked, text and hint from SpecialResultsUpdateInfo, the SolutionManager and the active tool.
 * Boundary-condition commands for many types share handlers built by CreateSetBcTypeUIHandler and
 * CreateBCUpdateHandler, which close over the type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using UserSettings = OblaLio.UserSettings;

namespace OblaLio
{
	internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
	{
        /// <summary>
        /// Toggles the solver: NotStarted goes to Running through StartAsync, Running goes to
        /// Paused when canPause is true, and Paused goes back to Running. With canPause false and
        /// the solver Running, no call is made but OnSolverStateChanged is still raised.
        /// </summary>
        internal void StartSolver(bool canPause = true)
		{
			// While a stop is pending, every start, pause or resume request is ignored.
			if (isWaitingForSolverStop)
			{
				return;
			}

			// A running solver passes this guard even when CanStartSolver is false, so it can
			// still be paused. A Paused or NotStarted solver with no current solution or no active
			// bodies returns here: for example, Paused with no active bodies stays Paused.
			if (!CanStartSolver && solverUIState != UISolverState.Running)
			{
				return;
			}

			// With no solver object, the UI state is reset and listeners are notified, so buttons
			// do not stay stuck showing Running or Paused.
			if (Solver == null)
			{
				ResetSolverUIState();
				OnSolverStateChanged();
				return;
			}

			if (solverUIState == UISolverState.NotStarted)
			{
				var state = UISolverState.Running;
				// Listeners get the target state before the solver call, and solverUIState only
				// takes the new value after the call returns.
				OnSolverStateChanging(state);
                Solver.StartAsync();

				solverUIState = state;
			}
			else if (solverUIState == UISolverState.Running && canPause)
			{
				var state = UISolverState.Paused;
				OnSolverStateChanging(state);
				Solver.Pause();

				solverUIState = state;
			}
			else if (solverUIState == UISolverState.Paused)
			{
				var state = UISolverState.Running;
				OnSolverStateChanging(state);
				Solver.Unpause();
				solverUIState = state;
			}

			OnSolverStateChanged();
		}

        /// <summary>
        /// Pauses only from Running, unlike StartSolver it never starts or resumes, and it notifies
        /// only when a transition happened.
        /// </summary>
        internal void PauseSolver()
        {
            if (isWaitingForSolverStop)
            {
                return;
            }

            if (Solver != null && solverUIState == UISolverState.Running)
            {
                var state = UISolverState.Paused;
                OnSolverStateChanging(state);
                Solver.Pause();

                solverUIState = state;
                OnSolverStateChanged();
            }
        }

        /// <summary>
        /// Clears the completed-solve state before the session is destroyed, then returns the UI
        /// solver state to its reset value.
        /// </summary>
        internal void DestroyActiveSession()
		{
            ResetSolveComplete();
            ApolloDocumentHelper.DestroySession();

            ResetSolverUIState();
		}

        internal void EnableFlashlight(bool on)
		{
			var window = (IHostWindow)ActiveWindow;
			// The flashlight is enabled only for the pull and transform tools; any other active
			// tool turns it off even when on is true. ActiveWindow must be an IHostWindow or the
			// cast throws.
			window.ToolSupportsFlashlight = on && (ActiveTool is PullTool || ActiveTool is TransformTool);
		}

		/// <summary>
		/// Finds all Calculators (recursively) in the document and updates them (introspection).
		/// </summary>
        public static void UpdateCalculators(IDocument document, params CalculationDomainType[] domainTypes)
		{
			// Collects the alive calculations of every alive solution under the document's root
			// part; dead solutions and dead calculations are both skipped.
			var properties =
				ApolloHelper.GetDocRootPart(document)
				.GetChildren<ISpecialResultsSolution>()
				.Where(s => NominalHelper.IsAlive(s))
				.SelectMany(s => s.GetChildren<ISpecialResultsCalculation>().Where(c => NominalHelper.IsAlive(c)));

            foreach (var calc in properties)
            {
                // An empty domainTypes array means every calculation is updated; otherwise only
                // those whose DomainType is listed, e.g. passing one type updates only
                // calculations of that type.
                if (domainTypes.Any() && !domainTypes.Contains(calc.DomainType))
                    continue;

                calc.UpdateCalcDomain();
            }
		}

        /// <summary>
        /// Updates spacialised bcs in the solution.
        /// </summary>
        /// <param name="updateAddedBcs">Should updated just-added bcs too. These are real bc's that plug into the solve.</param>
        internal static void UpdateSpecialResultsSolutionItems(IDocument document, bool updateAddedBcs = false)
        {
            // Selects which boundary conditions need their solution-item locations recomputed,
            // then updates them in one pass and refreshes the boundary-conditions tree.
            var part = ApolloHelper.GetDocRootPart(document);
            var bcsToUpdate = new HashSet<INominalBoundaryCondition>();
            ICollection<INominalBoundaryCondition> changedBcs = SrChangeTracker.Instance.ChangedBcs;
            // Just-added bcs are merged into the changed set, so they pass the changedBcs test
            // below.
            if (updateAddedBcs)
            {
                // Add possibly added bcs that need updating
                changedBcs.AddUnique(SrChangeTracker.Instance.AddedBcs);
            }

            foreach (var i in part.GetChildren<INominalBoundaryCondition>())
            {
                // Dead and default bcs are never updated.
                if (!NominalHelper.IsAlive(i)) continue;
                if (i.IsDefaultBc) continue;

                // For a fluid solution whose active bodies include a volume body, every remaining
                // bc is updated regardless of its flags; otherwise a bc needs
                // ShouldUpdateSolutionItem, NeedLocationUpdate or membership in the changed set.
                if (MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution() &&
                    SrBodyManagerHelper.ActiveSolutionBodies.Any(b => b is INominalVolumeBody))
                {
                }
                else
                {
                    if (!i.Definition.ShouldUpdateSolutionItem && !i.Definition.NeedLocationUpdate && !changedBcs.Contains(i)) continue;
                }

                bcsToUpdate.Add(i);
            }
            // When nothing qualifies, the tree is not refreshed either.
            if (!bcsToUpdate.Any()) return;
            // The IgnoreSessionCommandCompleted flag is held only while the locations are updated,
            // around all of the per-bc calls.
            using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted))
            {
                foreach (var bc in bcsToUpdate)
                {
                    bc.Definition.UpdateSolutionItemLocations();
                }
            }
            MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.UpdateTree();
        }

        #region Capture Design
        private void SpecialResultsCaptureDesign_Execute(object sender, UICommandEventArgs e)
        {
            var cmd = (UICommand)sender;
        }

        private void SpecialResultsCaptureDesign_Update(object sender, EventArgs e)
        {
        } 
        #endregion

		#region SrCreateSL Commands

		/// <summary>
		/// Toggles the cut plane, mirrors the new value into the command's check mark, then
		/// switches to the normal selection tool, suspending the current context.
		/// </summary>
		private void SpecialResultsCreateSLTool_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			ResultDisp.CutPlaneOn = !ResultDisp.CutPlaneOn;
			command.Checked = ResultDisp.CutPlaneOn;

			SetToolCommand.Execute(ActiveWindow, new SelectionTool(ActiveWindow, SelectionToolMode.Normal), command.Text, SetToolOperation.SuspendContext);
		}

		private void SpecialResultsCreateSLTool_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
			cmd.Checked = ResultDisp.CutPlaneOn;
		}
		#endregion

		/// <summary>
		/// Does nothing without an active interaction window; otherwise the solution manager flips
		/// between transient and static time integration.
		/// </summary>
		private void srToggleTransient_Execute(object sender, UICommandEventArgs e)
        {
			if (InteractionWindow.ActiveWindow == null)
				return;

			this.SolutionManager.ToggleTransient();
        }

		/// <summary>
		/// The command is disabled without a window or a current solution; otherwise it is enabled
		/// by CanChangeTimeIntegrationType and checked when the solution is transient.
		/// </summary>
		private void srToggleTransientCommand_Update(object sender, EventArgs e)
        {
			var cmd = (UICommand)sender;
			if (InteractionWindow.ActiveWindow == null)
			{
				cmd.Enabled = false;
				return;
			}

			var solutionManager = MainForm.Instance.SpecialResults.SolutionManager;
			if (solutionManager == null || solutionManager.CurrentSolution == null)
			{
				cmd.Enabled = false;
				return;
			}

			cmd.Enabled = solutionManager.CanChangeTimeIntegrationType;
			cmd.Checked = SpecialResultsUpdateInfo.Instance.IsTransientSolution;
		}

		/// <summary>
		/// When there is no window, the command is not a UICommand or there is no current solution,
		/// the method returns and the command keeps its previous state.
		/// </summary>
		private void specialResultsSetTransientCommand_Update(object sender, EventArgs e)
        {
			if (InteractionWindow.ActiveWindow == null)
				return;

			var cmd = sender as UICommand;
			if (cmd == null)
				return;

			var solutionManager = this.SolutionManager;
			if (solutionManager.CurrentSolution == null)
				return;

			cmd.Enabled = cmd.Visible = solutionManager.CanChangeTimeIntegrationType;
			cmd.Checked = SpecialResultsUpdateInfo.Instance.IsTransientSolution;

			// The label offers the opposite of the current mode: a checked, transient solution
			// shows the make-static text, and a static one shows the make-transient text.
			string text = cmd.Checked ? Properties.Resources.SrMakeSolutionStatic :
				Properties.Resources.SrMakeSolutionTransient;
			// Text and hint are assigned only when they differ, so a value that is already correct
			// is not written again on each update.
			if (cmd.Text != text)
				cmd.Text = text;

			var hint = cmd.Checked ? Properties.Resources.SrMakeSolutionStaticHint :
				Properties.Resources.SrMakeSolutionTransientHint;

			if (cmd.Hint != hint)
				cmd.Hint = hint;
        }

		/// <summary>
		/// Only acts when the solver is a transient fluid solver; other solvers leave the command
		/// with no effect.
		/// </summary>
		private void specialResultsSetTimeAveragedResultCommand_Execute(object sender, UICommandEventArgs e)
        {
			var solver = this.Solver as ApolloAdapter.IApolloTransientFluidSolver;
			if (solver == null)
				return;

			solver.TimeResultFiltering = !solver.TimeResultFiltering;

			if (this.SolutionManager.CurrentSolution != null)
            {
				var settings = this.SolutionManager.CurrentSolution.Settings;
				// The solution definition gets a new settings object carrying the new filtering
				// flag plus the previous end time and fidelity; any other settings field takes its
				// SrSolutionSettings default.
				this.SolutionManager.CurrentSolution.Definition.Settings = new SrSolutionSettings
				{
					TimeAveragedResult = solver.TimeResultFiltering,
					SolverEndTime = settings.SolverEndTime,
					Fidelity = settings.Fidelity,
				};
			}
		}

		private void specialResultsSetTimeAveragedResultCommand_Update(object sender, EventArgs e)
        {
			var cmd = (UICommand)sender;
			var solver = this.Solver as ApolloAdapter.IApolloTransientFluidSolver;
			cmd.Enabled = cmd.Visible = solver != null;
			// A solver that is not a transient fluid solver leaves the command disabled and
			// unchecked; the ternary keeps solver from being read when it is null.
			cmd.Checked = !cmd.Enabled ? false : solver.TimeResultFiltering;
		}

		#region Reset and Start Solver commands
		/// <summary>
		/// Uses canPause true, so pressing the button while Running pauses the solver.
		/// </summary>
		private void SpecialResultsStartSolve_Execute(object sender, UICommandEventArgs e)
		{
			StartSolver(true);
		}

		private void SpecialResultsStartSolve_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
			// The check mark and the image both follow Running, so the same button shows a stop
			// image while the solver runs and a start image otherwise.
			cmd.Checked = this.solverUIState == UISolverState.Running;
			cmd.Enabled = CanStartSolver;
			// Visibility follows DisplayOptionsVisible only when the ring control is not shown;
			// otherwise Visible is left as it is.
			if (!IncubatorOptions.ShowSrRingControl)
			{
				cmd.Visible = DisplayOptionsVisible;
			}

			cmd.ImageResource = this.solverUIState == UISolverState.Running ? "SR_StopSolver" : "SR_StartSolver";
		}

        /// <summary>
        /// The solver can start only when there is a current solution and at least one active body.
        /// </summary>
        private bool CanStartSolver
        {
            get
            {
                return SpecialResultsUpdateInfo.Instance.HasCurrentSolution && SpecialResultsUpdateInfo.Instance.AnyActiveBodies;
            }
        }

        private void SpecialResultsResetSolver_Execute(object sender, UICommandEventArgs e)
		{
			ResetSolver();
		}

		/// <summary>
		/// Resets the solver (INTERNAL USE ONLY)
		/// </summary>
        internal void ResetSolver()
        {
            if (Solver == null)
                return;

            using (new SetFlag(ApolloTopologyOptimizationInstance.ResettingSolver))
            {
                OnResettingSolver();
                ResetSolveComplete();
                Solver.Reset();

                // If the solver is still running after the reset, the pause button animation is
                // started.
                if (IsSolverRunning)
                {
                    AnimateSolverPauseButton(true);
                }
            }
        }


        /// <summary>
        /// Raised from ResetSolver before the solver state is reset.
        /// </summary>
        public event EventHandler ResetingSolver;
        private void OnResettingSolver()
        {
            if (ResetingSolver != null)
                ResetingSolver(this, EventArgs.Empty);
        }

		private void SpecialResultsResetSolver_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
            // Reset is available only when a current solution exists and some body is active.
            cmd.Enabled = SolutionManager.CurrentSolution != null && SrBodyManagerHelper.AnyActiveBodies;

			if (!IncubatorOptions.ShowSrRingControl)
			{
				cmd.Visible = DisplayOptionsVisible;
			}
		}
		#endregion

		#region SrCreateBC Commands
		private  void SpecialResultsBoundaryCondition_Execute(object sender, UICommandEventArgs e)
		{
			var cmd = (UICommand)sender;
			// Starts the boundary-condition tool with default options, suspending the current
			// context.
			SetToolCommand.Execute(ActiveWindow, new SpecialResultsBCTool(ActiveWindow, this.MainForm, SpecialResultsBCToolOptions.Default), cmd.Text, SetToolOperation.SuspendContext);
		}

		private void SpecialResultsBoundaryCondition_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
            cmd.Checked = ActiveTool is SpecialResultsBCTool;
            // Enabled when the model has closed bodies or meshes to place conditions on.
            cmd.Enabled = this.UpdateInfo.HasClosedNomBodies || this.UpdateInfo.HasMeshes;
		}

		/// <summary>
		/// Returns one of three handlers: for Support with exitWhenDone, the support command runs
		/// at once on the current selection with supportType; for Support without it, the support
		/// tool is started; for any other type, the BC tool is started with bcType and exitWhenDone
		/// in its options.
		/// </summary>
		internal UICommandEventHandler CreateSetBcTypeUIHandler(BoundaryConditionType bcType, SupportType supportType = SupportType.None, bool exitWhenDone = false)
		{
			if (bcType == BoundaryConditionType.Support)
			{
				if (exitWhenDone)
				{
					return (sender, e) =>
					{
						var window = InteractionWindow.ActiveWindow;
						if (window == null)
							return;

						// This variant does nothing when there is no active window at click time;
						// the window, solution and selection are read when the click happens, not
						// when the handler is built.
						SpecialResultsSupportBCCommand.Execute(window, MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution, window.RootContext.Selection, supportType);
					};
				}

				return (sender, e) =>
				{
					var cmd = (UICommand)sender;
					SetToolCommand.Execute(ActiveWindow, new SpecialResultsSupportBcTool(ActiveWindow), cmd.Text, SetToolOperation.SuspendContext);
				};
			}

			return (sender, e) =>
			{
				var cmd = (UICommand)sender;
                var options = new SpecialResultsBCToolOptions() {BcType = bcType, ExitWhenDone = exitWhenDone};

				var success = SetToolCommand.Execute(ActiveWindow, new SpecialResultsBCTool(ActiveWindow, this.MainForm, options), 
                    cmd.Text, exitWhenDone ? SetToolOperation.ExitEditContext : SetToolOperation.SuspendContext);

                if (success && exitWhenDone)
                {
                    // Weird bug - sometimes there is an ENonFocusedInteractionTool underlying the BCTool.
                    // Removes the tool if it's not needed.
                    var needsValue = NominalBoundaryCondition.IsNoValueBCType(bcType);
                    // The extra tool is popped only when the tool was set, exitWhenDone is true,
                    // more than one tool is on the stack and IsNoValueBCType returns true for
                    // bcType.
                    if (InteractionWindow.ActiveWindow.ToolStack.Count > 1 && needsValue)
                        InteractionWindow.ActiveWindow.PopTool();
                }
			};
		}

		/// <summary>
		/// An iterator, so IsBcTypeAllowed runs on each enumeration and reflects the state at that
		/// moment, not at the time of the call.
		/// </summary>
		public IEnumerable<BoundaryConditionType> GetAllowableBcTypes(SrSolutionType solutionType)
        {
			foreach (var type in SrDataTypeFilteringSettings.GetAllowDataTypes(solutionType))
			{
				if (IsBcTypeAllowed(type))
                {
					yield return type;
                }
			}
        }

		/// <summary>
		/// Fluid solutions label pressure conditions as outlet pressure; every other solution type
		/// uses plain pressure, each with separate edit and new texts.
		/// </summary>
		public static string GetPressureCommandText(SrSolutionType solutionType, bool isEdit)
		{
			if (solutionType == SrSolutionType.FluidSolutionType)
            {
				return isEdit ? Properties.Resources.SrBcMinitoolbarOutletPressure :
					Properties.Resources.SrBcMinitoolbarNewOutletPressure;
            }
            else
            {
				return isEdit ? Properties.Resources.SrBcMinitoolbarPressure :
					Properties.Resources.SrBcMinitoolbarNewPressure;
            }
		}

        /// <summary>
        /// Checks if the current solution has any active rotational velocity BCs
        /// </summary>
        public bool CurrentSolutionHasRotationalVelocity
		{
            get
            {
				// Returns false when there is no solution manager, no current solution or no
				// parent; otherwise it checks the parent's bcs for one of rotational-velocity type
				// in the active solution.
				var currentSolutionManager = MainForm.Instance.SpecialResults.SolutionManager;
                if (currentSolutionManager == null || currentSolutionManager.CurrentSolution == null)
                    return false;

                var solution = currentSolutionManager.CurrentSolution.Parent;
                if (solution == null)
                    return false;

                return solution.GetChildren<INominalBoundaryCondition>()
                                .Any(b => b.Type == BoundaryConditionType.RotationalVelocity && b.IsInActiveSolution);
            }
        }

		/// <summary>
		/// Check whether the given bc type is allowed to be created in the current solution.
		/// </summary>
		public bool IsBcTypeAllowed(BoundaryConditionType type)
		{
			// The checks run in order and the first match decides: Frictionless depends only on
			// the test option and ElementSize is always refused, whatever the solution.
			var solutionManager = this.SolutionManager;

            // Due to melmedex wb restrictions for frictionless BC
            // Available as a test flag for now, to allow for testing of creation and deleteion of
            // Frictionless BC except that it dosn't result in an error during Solve.
            if (type == BoundaryConditionType.Frictionless)
                return IncubatorOptions.EnableFrictionlessSupport;

            // Disable element sizing bc in the CAD version.
            if (type == BoundaryConditionType.ElementSize)
				return false;

			// Initial temperature is refused only when the solution manager disables its creation.
			if (type == BoundaryConditionType.InitialTemperature && solutionManager.EnableInitialTemperatureBcCreation == false)
            {
				return false;
            }

			// At most one rotational-velocity condition is allowed: once the current solution has
			// one, another is refused.
			if (type == BoundaryConditionType.RotationalVelocity && this.CurrentSolutionHasRotationalVelocity)
            {
				return false;
            }

            return true;
		}

        //Basically applies to structural and fluid solutions
		private bool IsCreatableType(SrSolutionType solutionType, BoundaryConditionType bcType)
        {
            // Delegates to the shared update info, which decides creatability per solution type
            // and bc type.
            return SpecialResultsUpdateInfo.Instance.IsCreatableType(solutionType, bcType);
        }

        /// <summary>
        /// Creates an update handler for the given bc type.
        /// </summary>
		private EventHandler CreateBCUpdateHandler(BoundaryConditionType bcType)
        {
            // The handler closes over bcType, so each command registered with it updates itself
            // for its own type.
            return (sender, e) =>
            {
                var cmd = (UICommand)sender;
                var info = SpecialResultsUpdateInfo.Instance;
                var solutionType = info.CurrentSolutionType;
                // With no current solution type the command is hidden and disabled, and the check
                // mark is left unchanged.
                if (solutionType == null)
                {
                    cmd.Visible = cmd.Enabled = false;
                    return;
                }
                if (bcType == BoundaryConditionType.InitialTemperature)
                {
                    // Initial temperature needs creation enabled on the solution manager and a
                    // creatable type to be shown, and is enabled only when shown and there are
                    // closed bodies or meshes.
                    cmd.Visible = SolutionManager.EnableInitialTemperatureBcCreation && IsCreatableType(solutionType.Value, bcType);
                    cmd.Enabled = cmd.Visible && (this.UpdateInfo.HasClosedNomBodies || this.UpdateInfo.HasMeshes);
                }
                else
                {
                    cmd.Enabled = SpecialResultsUpdateInfo.Instance.HasCurrentSolution && (this.UpdateInfo.HasClosedNomBodies || this.UpdateInfo.HasMeshes);
                    // Other types are visible only when enabled and either a multi-physics mapping
                    // exists for this solution and bc type or the type is creatable in the
                    // solution.
                    cmd.Visible = cmd.Enabled &&

                        (MultiPhysicsHelper.GetMultiPhysicsFromBcType(solutionType.Value, bcType) != null
                        || IsCreatableType(solutionType.Value, bcType)) ;

                    // The pressure command's text and hint switch to outlet pressure for fluid
                    // solutions, matching GetPressureCommandText.
                    if (bcType == BoundaryConditionType.Pressure)
                    {
                        //This is to override the text and hint for the command based on the type of solution being run.
                        bool isFluidSolution = info.IsFluidSolution;
                        string text = isFluidSolution ? Properties.Resources.SpecialResultsSetBcOutletPressureText : 
                            Properties.Resources.SpecialResultsSetBcPressureText;
                        string hint = isFluidSolution ? Properties.Resources.SpecialResultsSetBcOutletPressureHint :
                            Properties.Resources.SpecialResultsSetBcPressureHint;
                        if (cmd.Text != text)
                            cmd.Text = text;
                        if (cmd.Hint != hint)
                            cmd.Hint = hint;
                    }
                }

                var tool = ActiveTool as SpecialResultsBCTool;
                if (tool == null)
                {
                    cmd.Checked = false;
                    return;
                }

                // The command is checked when the active BC tool is placing this command's type.
                cmd.Checked = bcType == tool.BcType;
            };
        }

		/// <summary>
		/// Always starts the BC tool for a Fixed condition.
		/// </summary>
		private void SpecialResultsBoundaryConditionSingle_Execute(object sender, UICommandEventArgs e)
		{
			var cmd = (UICommand)sender;
            var bcType = BoundaryConditionType.Fixed;
            var options = new SpecialResultsBCToolOptions(){BcType = bcType};
            SetToolCommand.Execute(ActiveWindow, new SpecialResultsBCTool(ActiveWindow, this.MainForm, options), 
                cmd.Text, SetToolOperation.SuspendContext);
			
		}

		private void SpecialResultsBoundaryConditionSingle_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
		    var bcType = BoundaryConditionType.Fixed;
            var solutionType = SrSolutionType.StructuralSolutionType;


            // Shown only for structural solutions, though its Enabled value does not depend on the
            // solution type.
            cmd.Visible = SolutionManager.CurrentSolution != null &&
                          SolutionManager.CurrentSolution.SolutionType == solutionType;
            cmd.Enabled = SolutionManager.CurrentSolution != null && 
                          (this.UpdateInfo.HasClosedNomBodies || this.UpdateInfo.HasMeshes);

			var tool = this.ActiveTool as SpecialResultsBCTool;
			if (tool == null)
			{
				cmd.Checked = false;
				return;
			}

			cmd.Checked = bcType == tool.BcType;
		}

		private void SpecialResultsClearAllBcs_Execute(object sender, UICommandEventArgs e)
		{
			var window = InteractionWindow.ActiveWindow;
			if (window == null)
				return;

			var clearBCsCommand = new ClearBCsCommand(window, SolutionManager.CurrentSolution);
			// Clearing runs as a session command; the selection tool is set only when that command
			// reports success.
			bool success = Session.Current.ExecuteCommand(clearBCsCommand);

            if (success)
            {
                SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), null, SetToolOperation.SuspendContext);
            }
		}

		/// <summary>
		/// Tries to enable the "Clear all BCs" command
		/// </summary>
		private void SpecialResultsClearAllBcs_Update(object sender, EventArgs e)
		{
			// Without an active window the command keeps its previous visibility and enabled
			// state.
			if (InteractionWindow.ActiveWindow == null)
				return;

			var cmd = (UICommand)sender;
			cmd.Visible = SolutionManager.CurrentSolution != null;
			cmd.Enabled = SolutionManager.CurrentSolution != null && 
                          (this.UpdateInfo.HasClosedNomBodies || this.UpdateInfo.HasMeshes);
		}
		#endregion

		#region SetGravity command handler
		/// <summary>
		/// Needs both a window and a current solution; with either missing nothing happens.
		/// </summary>
		public void SetGravity(IInteractionWindow window)
		{
			if (window == null)
				return;

			var solution = SolutionManager.CurrentSolution;
			if (solution == null)
				return;

            SpecialResultsSetGravityCommand.Execute(window, solution);
		}

		private void specialResultsSetGravityCommand_Execute(object sender, UICommandEventArgs e)
		{
			SetGravity(InteractionWindow.ActiveWindow);
		}

		private void specialResultsSetGravityCommand_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
			if (cmd == null)
				return;

			cmd.Enabled = this.GravityCommandEnabled;
			var solutionType = SpecialResultsUpdateInfo.Instance.CurrentSolutionType;
			// Visible only when enabled, with a known solution type that either maps gravity to a
			// multi-physics entry or can create gravity directly.
			cmd.Visible = cmd.Enabled && solutionType != null &&
                 (MultiPhysicsHelper.GetMultiPhysicsFromBcType(solutionType.Value, BoundaryConditionType.Gravity) != null 
                || IsCreatableType(solutionType.Value, BoundaryConditionType.Gravity));
		}
        
        public bool GravityCommandEnabled
        {
            get
            {
                return SpecialResultsUpdateInfo.Instance.GravityCommandEnabled;
            }
        }

		#endregion

		/// <summary>
		/// Exposes the base module's MainForm at internal scope.
		/// </summary>
		internal MainForm MainForm
		{
			get { return base.MainForm; }
		}

		private void SpecialResultsCreateCutPlane_Execute(object sender, UICommandEventArgs e)
		{
			var cmd = (UICommand)sender;
			// Enable cutplane when there isn't currently a result shown
			if (ResultDisp.ResultShown == false && ResultDisp.CutPlaneOn == true)
			{
				ResultDisp.ResultShown = true;
			}
			else
			{
				ResultDisp.CutPlaneOn = !ResultDisp.CutPlaneOn;
			}
			cmd.Checked = ResultDisp.CutPlaneOn;
		}

        private void SpecialResultsCreateCutPlane_Update(object sender, EventArgs e)
        {
            bool isSectionMode = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                // Section mode counts only when scene clipping with the grid is set and the
                // window's section mode is not InPlace.
                isSectionMode = UserSettings.Default.ClipSceneWithGrid && window.SectionMode != SectionMode.InPlace;
            }

			var cmd = (UICommand)sender;
			// Checked only when the cut plane is on and results are visible, matching the case
			// that the Execute handler above treats specially.
			cmd.Checked = ResultDisp.CutPlaneOn && ResultDisp.ResultShown;

	        // Disabled in section mode and while deformation is shown; it also needs a current
	        // solution, active bodies, and either permission for surface bodies or closed bodies
	        // or meshes.
	        cmd.Enabled = !isSectionMode &&
	                      !ResultDisp.DeformationOn &&
	                      SpecialResultsUpdateInfo.Instance.HasCurrentSolution &&
	                      SpecialResultsUpdateInfo.Instance.AnyActiveBodies && (
							BodyManagerHelper.AllowSurfaceBodiesForAnalysis ||
                            this.UpdateInfo.HasClosedNomBodies || this.UpdateInfo.HasMeshes);

            if (!IncubatorOptions.ShowSrRingControl)
            {
                cmd.Visible = DisplayOptionsVisible;
            }
        }

		private void SpecialResultsCreateSphere_Execute(object sender, EventArgs e)
		{
			// The sphere flag is flipped first and then passed to the graphics, so the sphere cut
			// matches the command's check mark.
			sphereOn = !sphereOn;
			var cmd = (UICommand)sender;
			cmd.Checked = sphereOn;
			ApolloAdapter.ApolloGraphics.Instance.CreateSphereCut(sphereOn);
		}

		private void SpecialResultsCreateSrFile_Execute(object sender, EventArgs e)
		{
			// The suggested file name is the document's file name with its extension changed to
			// .sr.
			var documentFileName    = Path.GetFileName(DocManager.Instance.GetDocumentPath(InteractionWindow.ActiveWindow.Document));
			var defaultFilename     = Path.ChangeExtension(documentFileName, ".sr");

			var saveFileDialog      = new System.Windows.Forms.SaveFileDialog
			{
				Title               = "Save SR file",
				Filter              = "SR files (*.sr)|*.sr|All files (*.*)|*.*",
				DefaultExt          = "sr",
				FileName            = defaultFilename,
				OverwritePrompt     = true
			};
			
			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				ApolloAdapter.ApolloInputManager.Instance.SaveSR(saveFileDialog.FileName);
			}
		}

		private void SpecialResultsSaveSrDatabase_Execute(object sender, EventArgs e)
		{
			var documentFileName    = Path.GetFileName(DocManager.Instance.GetDocumentPath(InteractionWindow.ActiveWindow.Document));
			var defaultFilename     = Path.ChangeExtension(documentFileName, ".rh");

			var saveFileDialog      = new System.Windows.Forms.SaveFileDialog
			{
				Title               = "Save SR Database",
				Filter              = "SR Database (*.rh)|*.rh|All files (*.*)|*.*",
				DefaultExt          = "rh",
				FileName            = defaultFilename,
				OverwritePrompt     = true
			};

			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
			    // The .sr file is written first under the chosen name with its extension changed
			    // to .sr, the database is saved next, and then that .sr file is deleted, so only
			    // the .rh file remains. An existing file with that .sr name is overwritten and
			    // then removed.
			    string tmpSrFilename = Path.ChangeExtension(saveFileDialog.FileName, ".sr");
                ApolloAdapter.ApolloInputManager.Instance.SaveSR(tmpSrFilename);
				ApolloAdapter.ApolloInputManager.Instance.SaveDatabase(saveFileDialog.FileName);
                File.Delete(tmpSrFilename);
            }
		}

		private void SpecialResultsCreateSphere_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
			cmd.Checked = sphereOn;
		}

		private void SpecialResultsShadowsOn_Execute(object sender, UICommandEventArgs e)
		{
			// Only the local flag is toggled; the Update handler mirrors it into the check mark.
			shadowsOn = !shadowsOn;

			var cmd = (UICommand)sender;
			cmd.Checked = shadowsOn;
		}

		private void SpecialResultsShadowsOn_Update(object sender, EventArgs e)
		{
			var cmd = (UICommand)sender;
			cmd.Checked = shadowsOn;
		}

		private void SpecialResultsCreateChart_Execute(object sender, UICommandEventArgs e)
		{
		}

		private void SpecialResultsCreateChart_Update(object sender, EventArgs e)
		{
		}
    }
}
