/*
 * Drives the interactive creation and editing of a rotational velocity boundary condition, where
 * clicks pick either an origin point or a direction and a dimension scheme lets the user type the
 * vector and origin. Click handlers and typed edits both end in
 * rotVelDimScheme_ValueChangedVector. If no condition exists in the active solution, that method
 * rebuilds the dimensions and may create one through ExecuteBcCommand. If one exists, it runs a
 * rotational velocity command against it instead. UpdateRotationalVelocityDims rebuilds the scheme
 * and handle after enabling, undo rolls and commands, using the shared selectedOrigin,
 * CurrentVectorValue and currentMagnitude state.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static OblaLio.UserInterface.SpecialResultsBCTool;

namespace OblaLio
{
    internal class RotationalVelocityBCToolHandler : VectorBCToolHandler
    {
        public RotationalVelocityBCToolHandler(
			SpecialResultsBCTool tool, 
			IInteractionWindow window, 
			MainForm mainForm, 
			SpecialResultsBCToolOptions options) : base(tool, window, mainForm, options)
        { }
        

        /// <summary>
        /// Holding Ctrl forces Normal mode whatever is stored, and otherwise the window's
        /// NextSelectionAlt forces Direction; only after both checks is the stored mode returned.
        /// </summary>
        public override SelectionMode ToolSelectionMode
		{
            get
            {
				if (ModifierKeyHelper.IsPressed(Keys.Control))
				{
					return SelectionMode.Normal;
				}
                else if (Window.NextSelectionAlt)
				{
					return SelectionMode.Direction;
				}
				else
				{
					return selectionMode;
				}
            } 
            set
            {
                // The early return skips a redundant scene refresh; setting a new mode keeps the
                // window's NextSelectionAlt in step with Direction mode.
                if (selectionMode == value)
				{
					return;
				}

				selectionMode = value;

				Window.NextSelectionAlt = selectionMode == SelectionMode.Direction;
				Window.UpdateScenes(UpdateSceneType.Selection);
            }
        }

        protected override void OnEnabled()
        {
            // The X unit vector is the fallback direction that dimension schemes use when the
            // current vector is zero or missing.
            lastNoneZeroVector = Direction.DirX.UnitVector;
            SetDefaultExpandVector();
            // During an undo or redo roll, only the fallback and expand vectors are reset;
            // Session_Rolled rebuilds the dimensions instead.
            if (!UndoManagerBase.Instance.IsRolling)
            {
                // Starting in Direction mode makes the first click define the rotation axis.
                if (ToolSelectionMode == SelectionMode.Normal)
                {
                    ToolSelectionMode = SelectionMode.Direction;
                }

				if (editBc is IRotationalVelocityCondition bc)
				{
					selectedOrigin = bc.Origin;
				}

                UpdateRotationalVelocityDims();
            }
        }


        /// <summary>
        /// A preselected object supplies both the origin point and the origin reference, and it
        /// also supplies the direction, but only when no vector has been set yet.
        /// </summary>
        protected override void StartClickOrigin()
        {
			IEvaluation eval = CurrentContext.Preselection;
			if (eval != null)
			{
				selectedOriginReference = eval;
				selectedOrigin = NominalBoundaryCondition.GetPointFromEval(eval);
				if (!CurrentVectorValue.HasValue)
				{
					Direction? dir = TransformHelper.GetDirectionFromObject(eval, out selectedDirOrigin);
					UpdateCurrentVectorValue(dir);
				}
				UpdateOriginDirection();
			}
			else
			{
				// TryCompleteAndExitTool returns false here, so clicking empty space only
				// re-renders.
				TryCompleteAndExitTool();
			}
			Window.UpdateScenes(UpdateSceneType.Render);
		}

        /// <summary>
        /// Objects without a direction are treated as points, and two successive clicks form the
        /// axis. For example, a first click at (0,0,0) is stored as the start, and a second at
        /// (0,0,5) yields direction +Z, after which both points are cleared for the next pair.
        /// Until then, a null direction is passed on.
        /// </summary>
        protected override void StartClickDirection()
        {
			IEvaluation eval = CurrentContext.Preselection;
			if (eval != null)
			{
				Direction? dir = TransformHelper.GetDirectionFromObject(eval, out selectedDirOrigin);
				if (!dir.HasValue)
				{
					if (!dirPointStart.HasValue)
					{
						dirPointStart = NominalBoundaryCondition.GetPointFromEval(eval);
					}
					else if (!dirPointEnd.HasValue)
					{
						dirPointEnd = NominalBoundaryCondition.GetPointFromEval(eval);
					}
					// The pending start point replaces whatever origin the direction lookup
					// returned through its out parameter.
					selectedDirOrigin = dirPointStart;
					if (dirPointStart.HasValue && dirPointEnd.HasValue)
					{
						dir = (dirPointEnd.Value - dirPointStart.Value).Direction;
						dirPointStart = null;
						dirPointEnd = null;
					}
				}
				else
				{
					// A direction object with a set origin becomes the origin reference only if no
					// origin was picked before.
					if (selectedOriginReference == null)
					{
						if (selectedDirOrigin.HasValue && selectedDirOrigin.Value.IsSet)
						{
							selectedOriginReference = eval;
						}
					}
					dirPointStart = null;
					dirPointEnd = null;
				}
				UpdateCurrentVectorValue(dir);
				UpdateOriginDirection();
			}
			else
			{
				TryCompleteAndExitTool();
			}
		}

		/// <summary>
		/// Typed edits and selection-driven updates (via UpdateOriginDirection) both land here.
		/// Max-value field focusing is disabled for the whole call, so focus returns to the edited
		/// field.
		/// </summary>
		private void rotVelDimScheme_ValueChangedVector(object sender, ValueChangedEventArgs<Tuple<Point3D, Vector>> e)
        {
			using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField, false, true))
            {
				CurrentVectorValue = e.NewValue.Item2;
				currentMagnitude = CurrentVectorValue.Value.Magnitude;

				// Selection-driven updates outside Origin mode carry the direction's origin, so
				// the selected rotation origin is kept.
				if (!isSettingValueBySelection || ToolSelectionMode == SelectionMode.Origin)
				{
					selectedOrigin = e.NewValue.Item1;
				}
				else
				{
					selectedDirOrigin = e.NewValue.Item1;
				}
				if (SolutionRotationalVelocity == null)
				{
					UpdateRotationalVelocityDims();
					if (CurrentVectorValue.HasValue)
					{
						if (SelectedOrigin.HasValue)
						{
							ClearHandle();
							SetupHandle(SelectedOrigin.Value, CurrentVectorValue.Value.Direction);
						}
					}
					// The command runs straight from the dimension only when the tool is meant to
					// exit and the change was typed with the multi-field dimension collapsed.
					if (exitWhenDone && !multiFliedDimExpanded && !isSettingValueBySelection)
					{
						var res = ExecuteBcCommand();
						if (TryExitTool())
						{
							SetSelection(res);
						}
					}
				}
				else
				{
					// An existing condition is modified in place. If the command fails, the
					// dimensions are cleared rather than rebuilt.
					var command = new SpecialResultsFoundation.Commands.SpecialResultsBCRotationalVelocityCommand(
                            Window,
                            CurrentSolutionEval,
                            SolutionRotationalVelocity,
                            e.NewValue.Item1,
                            e.NewValue.Item2);
					if (Session.Current.ExecuteCommand(command))
					{
						if (!multiFliedDimExpanded && !isSettingValueBySelection && TryExitTool())
						{
							SetSelection(command.ResultBCs);
						}
						else
						{
							UpdateRotationalVelocityDims();
							if (CurrentVectorValue.HasValue && SelectedOrigin.HasValue)
							{
								ClearHandle();
								SetupHandle(SelectedOrigin.Value, CurrentVectorValue.Value.Direction);
							}
						}
					}
					else
					{
						ClearAllDimensions();
					}
				}
			}
        }

        /// <summary>
        /// After an undo or redo, the dimensions are rebuilt from the condition now in the active
        /// solution.
        /// </summary>
        protected override void Session_Rolled(object sender, SessionCore.SessionRollEventArgs e)
        {
            UpdateRotationalVelocityDims();
        }

        protected override bool TryCompleteAndExitTool()
        {
            // This always reports failure, so empty clicks never finish the tool.
            return false;
		}

        /// <summary>
        /// Selection changes are replayed through the same handler as typed edits. The old value is
        /// the scheme's origin and velocity, and the new value is the selected origin (or the
        /// scheme's) with the current vector. A missing current vector first falls back to the
        /// scheme's velocity.
        /// </summary>
        protected override void UpdateOriginDirection()
        {
            ClearHandle();
			if (dimScheme is SpecialResultsRotationalVelocityDimensioningScheme scheme)
			{
				var rosVec = scheme.RotationalVelocity;
				if (!CurrentVectorValue.HasValue)
				{
					CurrentVectorValue = rosVec;
				}
				var localRotationVec = CurrentVectorValue.Value;
				var lastRotationOrigin = scheme.Origin;
				var localRotationOrinin = SelectedOrigin ?? scheme.Origin;
				using (new SetFlag(isSettingValueBySelection, true, true))
				{
					rotVelDimScheme_ValueChangedVector(scheme, new ValueChangedEventArgs<Tuple<Point3D, Vector>>(new Tuple<Point3D, Vector>(lastRotationOrigin, rosVec), new Tuple<Point3D, Vector>(localRotationOrinin, localRotationVec)));
				}
			}
		}

		/// <summary>
		/// An existing active-solution condition takes priority: it is forced into the selection
		/// with validation suspended, and its origin and vector override the tool's. The old scheme
		/// is cleared before the new one subscribes, so only one scheme raises ValueChanged. The
		/// method always returns true.
		/// </summary>
		private bool UpdateRotationalVelocityDims()
        {
			ClearAllDimensions();
			var solution = SolutionRotationalVelocity;
			var pnt = SelectedOrigin;
			if (solution != null)
			{
				if (!CurrentContext.Selection.Contains(solution))
				{
					using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
					{
						CurrentContext.Selection = CollectionHelper.Create<IEvaluation>(solution);
					}
				}
				pnt = solution.Origin;
				CurrentVectorValue = solution.VectorValue;
			}
			dimScheme = new SpecialResultsRotationalVelocityDimensioningScheme(Window.RootUIObject, lastSelectionPoint, pnt, CurrentVectorValue, currentMagnitude, lastNoneZeroVector);
			var scheme = (SpecialResultsRotationalVelocityDimensioningScheme) dimScheme;

            scheme.ValueChanged += rotVelDimScheme_ValueChangedVector;

			// Vector components are shown when expanded, or once after showVectorCompByDefault is
			// set; that flag is cleared right after.
			scheme.Update(null, solution, 0.0, showVectorCompByDefault || multiFliedDimExpanded);
			showVectorCompByDefault = false;
			ClearHandle();
			if (!CurrentVectorValue.HasValue)
			{
				CurrentVectorValue = scheme.RotationalVelocity;
			}
			// The handle sits at the selected or solution origin, falling back to the scheme's
			// origin.
			SetupHandle(pnt ?? scheme.Origin, scheme.RotationalVelocity.Direction);
			return true;
		}

		/// <summary>
		/// The lookup is repeated on every access, giving the first condition under the root part
		/// that belongs to the active solution, or null.
		/// </summary>
		private IRotationalVelocityCondition SolutionRotationalVelocity
        {
			get { return CurrentPartHelper.GetRootPart(Window).GetChildren<IRotationalVelocityCondition>().FirstOrDefault(b => b.IsInActiveSolution); }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("BcToolGuideSelectDirection"));
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("BcToolGuideSelectOrigin"));
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }

        /// <summary>
        /// Temperature completes with no selection, RemoteForce also needs an origin reference, and
        /// every other type needs a non-empty selection.
        /// </summary>
        public override bool CanComplete
        {
            get
            {
                if (!IsActive)
                {
                    return false;
                }
                if (bcType == BoundaryConditionType.Temperature)
                {
                    return true;
                }
                var evals = GetCurrentSelection();
                if (bcType == BoundaryConditionType.RemoteForce)
                {
                    return selectedOriginReference != null && evals.Any();
                }
                return evals.Any();
            }
        }

        /// <summary>
        /// This returns null when the tool cannot complete, when no rotational velocity scheme
        /// exists, or when the command fails. On success, the result is post-processed, origin and
        /// direction are reset and the dimensions are rebuilt.
        /// </summary>
        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if(!CanComplete)
            {
                return null;
            }
            var bcEvals = GetCurrentSelection();
            var scheme = dimScheme as SpecialResultsRotationalVelocityDimensioningScheme;

            if (scheme != null)
            {
                var distance = scheme.RotationalVelocity;
                var origin = SelectedOrigin ?? scheme.Origin;
                var command = new SpecialResultsFoundation.Commands.SpecialResultsBCRotationalVelocityCommand(
                            Window,
                            CurrentSolutionEval,
                            SolutionRotationalVelocity,
                            origin,
                            distance);
                if (Session.Current.ExecuteCommand(command))
                {
                    PostCommandExecute(command.ResultBCs);
                    ClearHandle();
                    ResetDirectionAndOrigin();
                    UpdateRotationalVelocityDims();
                    return command.ResultBCs;
                }
            }
            return null;
		}

		protected override bool ClearAllDimensions()
		{
			// The handle is cleared only when a multi-field scheme was removed; the result tells
			// callers whether anything was cleared.
			if (ClearDimSchemeMultiField())
			{
				ClearHandle();
				return true;
			}
			else if(ClearDimScheme())
			{
				return true;
			}

			return false;
		}

        protected override void PostCommandExecute(ICollection<INominalBoundaryCondition> resultBcs)
        {
            using (new SetFlag(isPostCommandExecute, true, true))
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                {
                    // When the tool exits after completing, the last created condition becomes the
                    // edited one; in that case the dimensions are rebuilt if the tool is still
                    // enabled, and otherwise the results are selected.
                    if (exitWhenDone)
                    {
                        editBc = resultBcs.LastOrDefault();
                        editOnly = true;
                        if (IsEnabled)
                        {
                            UpdateRotationalVelocityDims();
                        }
                        else
                        {
                            SetSelection(resultBcs);
                        }
                    }
                    else
                    {
                        InteractionWindow.ActiveWindow.RootContext.ClearSelection();
                    }
                }
            }
        }

		public override void Complete()
		{
			if (!IsActive)
			{
				return;
			}
			// The result may be null, and it is still passed to SetSelection before the tool
			// exits.
			var res = ExecuteBcCommand();
			if (ClearAllDimensions())
			{
				editBc = null;
				ClearHandle();
				ResetDirectionAndOrigin();
				Window.UpdateScenes(UpdateSceneType.Selection);
			}

			SetSelection(res);

			tool.ExitTool();
		}

		public override bool ProcessKeyDown(KeyEventArgs e)
        {
			if (!e.Handled)
			{
				// Return only drops focus from the dimension fields, which commits the typed
				// value, and consumes the key.
				if (e.KeyCode == Keys.Return)
				{
					Window.RootUIObject.ClearFocus();
					e.Handled = true;
					return true;
				}
				else if (e.KeyCode == Keys.Escape && IsEdit)
				{
					tool.ExitTool();
					return true;
				}
			}
			return false;


		}

        /// <summary>
        /// The Direction guide button is always enabled while active, and it is checked only in
        /// Direction mode.
        /// </summary>
        protected override void BcToolGuideSelectDirection_Update(Object sender, EventArgs e)
        {
            if (!IsActive) { return; }
            (sender as UICommands.UICommand).Enabled = true;
            (sender as UICommands.UICommand).Checked = ToolSelectionMode == SelectionMode.Direction;
        }

    }
}
