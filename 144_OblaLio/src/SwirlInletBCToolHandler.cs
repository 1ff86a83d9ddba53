/*
 * Drives creating or editing a swirl inlet boundary condition. It tracks a picked origin and its
 * reference, a direction vector and a swirl velocity, and shows them in a swirl inlet dimensioning
 * scheme with a direction handle. OnEnabled resets defaults and seeds the origin from an existing
 * remote condition. HandleSelectionChanged then finds a live condition of the tool's type on the
 * selection, rebuilds the scheme and subscribes to its ValueChanged. In edit mode, edits arriving
 * at dimSchemeSwirlInlet_ValueChanged run a swirl inlet command at once; otherwise
 * ExecuteBcCommand builds the same command from the scheme's values when the tool completes.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
namespace OblaLio
{
	internal class SwirlInletBCToolHandler : VectorBCToolHandler
	{
		/// <summary>
		/// Swirl velocity handed to each new scheme. It is reset to 1.0 on enable and then
		/// overwritten from an existing condition or from scheme edits.
		/// </summary>
		protected double currentSwirlInletVelocityValue;
		public SwirlInletBCToolHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options) : base(tool, window, mainForm, options)
		{
		}
		protected override void OnEnabled()
		{
			// Defaults come before any seeding: velocity 1.0 and the X unit vector as the fallback
			// direction the scheme uses when no non-zero vector is available.
			this.currentSwirlInletVelocityValue = 1.0;
			this.lastNoneZeroVector = Direction.DirX.UnitVector;
			this.SetDefaultExpandVector();
			// Skipped while the undo manager is rolling, so undo or redo does not reseed the
			// origin or rebuild the dimensions.
			if (!UndoManagerBase.Instance.IsRolling)
			{
				IRemoteCondition remoteCondition = this.editBc as IRemoteCondition;
				if (remoteCondition != null)
				{
					// Only a set origin is copied, but the origin reference is copied even when it
					// is null.
					if (remoteCondition.Origin.IsSet)
					{
						this.selectedOrigin = new Point3D?(remoteCondition.Origin);
					}
					this.selectedOriginReference = remoteCondition.OriginReference;
				}
				this.HandleSelectionChanged();
			}
		}

		public override Point3D? SelectedOrigin
		{
			get
			{
				return this.selectedOrigin;
			}
		}

		/// <summary>
		/// With a preselection, that object becomes the origin reference and its point the origin,
		/// and the last selection point later anchors the scheme. A direction is derived from the
		/// object only when no vector is set yet. Without a preselection, the origin and its
		/// reference are cleared. Both paths end with selection handling and a redraw of all
		/// scenes.
		/// </summary>
		protected override void StartClickOrigin()
		{
			IEvaluation preselection = this.CurrentContext.Preselection;
			if (preselection != null)
			{
				this.selectedOriginReference = preselection;
				this.selectedOrigin = new Point3D?(NominalBoundaryCondition.GetPointFromEval(preselection));
				this.SetEditBc(preselection);
				IRootContext rootContext = base.Window.RootContext;
				this.lastSelectionPoint = rootContext.SelectionPoints.LastOrDefault<SelectionPoint>().ApproximatePoint;
				if (!this.CurrentVectorValue.HasValue)
				{
					Direction? directionFromObject = TransformHelper.GetDirectionFromObject(preselection, out this.selectedDirOrigin);
					base.UpdateCurrentVectorValue(directionFromObject);
				}
				base.ToolSelectionMode = BaseBCToolHandler.SelectionMode.Normal;
			}
			else
			{
				this.SetEditBc(preselection);
				this.selectedOriginReference = null;
				this.selectedOrigin = null;
			}
			this.HandleSelectionChanged();
			base.Window.UpdateScenes(UpdateSceneType.AllScenes, false, true);
		}

		/// <summary>
		/// The tuple carries vector, velocity and origin. The magnitude is taken from the vector's
		/// length, and the origin is taken only when the scheme reports a custom origin.
		/// </summary>
		private void dimSchemeSwirlInlet_ValueChanged(object sender, ValueChangedEventArgs<Tuple<Vector, double, Point3D?>> e)
		{
			using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField, false, true))
			{
				SpecialResultsSwirlInletDimensioningScheme specialResultsSwirlInletDimensioningScheme = sender as SpecialResultsSwirlInletDimensioningScheme;
				this.CurrentVectorValue = new Vector?(e.NewValue.Item1);
				this.currentMagnitude = new double?(e.NewValue.Item1.Magnitude);
				this.currentSwirlInletVelocityValue = e.NewValue.Item2;
				if (specialResultsSwirlInletDimensioningScheme.HasCustomOrigin)
				{
					this.selectedOrigin = e.NewValue.Item3;
				}
				// When not editing, no command runs: only the scheme and the handle are rebuilt,
				// at the selected origin or else the scheme's origin.
				if (!this.IsEdit)
				{
					this.HandleSelectionChanged();
					if (this.CurrentVectorValue.HasValue && specialResultsSwirlInletDimensioningScheme != null)
					{
						this.ClearHandle();
						this.SetupHandle(this.SelectedOrigin ?? specialResultsSwirlInletDimensioningScheme.Origin, this.CurrentVectorValue.Value.Direction);
					}
					return;
				}
				Point3D origin = specialResultsSwirlInletDimensioningScheme.Origin;
				Point3D pointFromEval = NominalBoundaryCondition.GetPointFromEval(this.selectedOriginReference);
				// True only when the value did not come from selection, both the scheme origin and
				// the reference's point are set, and they differ. For example, a reference at
				// (0,0,0) with the scheme origin moved to (1,0,0) gives true.
				bool isEditWithMovedOrigin = false;
				if (!this.isSettingValueBySelection)
				{
					if (origin.IsSet && pointFromEval.IsSet && pointFromEval != origin)
					{
						isEditWithMovedOrigin = true;
					}
				}
				SpecialResultsBCSwirlInletCommand specialResultsBCSwirlInletCommand = new SpecialResultsBCSwirlInletCommand(base.Window, this.CurrentSolutionEval, this.EditBcs, this.GetCurrentSelection(), new Vector(e.NewValue.Item1.X, e.NewValue.Item1.Y, e.NewValue.Item1.Z), e.NewValue.Item2, this.selectedOriginReference, this.SelectedOrigin, isEditWithMovedOrigin);
				// On success the dimensions and handle are rebuilt at the selected origin; on
				// failure all dimensions are cleared.
				if (Session.Current.ExecuteCommand(specialResultsBCSwirlInletCommand))
				{
					this.HandleSelectionChanged();
					if (this.CurrentVectorValue.HasValue && this.selectedOrigin.HasValue && this.selectedOrigin.Value.IsSet && specialResultsSwirlInletDimensioningScheme != null)
					{
						this.ClearHandle();
						this.SetupHandle(this.selectedOrigin.Value, this.CurrentVectorValue.Value.Direction);
						return;
					}
				}
				else
				{
					this.ClearAllDimensions();
				}
			}
		}
		/// <summary>
		/// Replays the scheme's current state through the ValueChanged handler as if the user had
		/// edited it. The old tuple is the scheme's vector and origin. The new tuple is the current
		/// vector value, or else the scheme vector, with the selected origin or else the scheme
		/// origin. The velocity is the same in both.
		/// </summary>
		protected override void UpdateOriginDirection()
		{
			this.ClearHandle();
			SpecialResultsSwirlInletDimensioningScheme specialResultsSwirlInletDimensioningScheme = this.dimScheme as SpecialResultsSwirlInletDimensioningScheme;
			if (specialResultsSwirlInletDimensioningScheme != null)
			{
				double Velocity = specialResultsSwirlInletDimensioningScheme.Velocity;
				Vector vector = specialResultsSwirlInletDimensioningScheme.Vector;
				Point3D point3D = specialResultsSwirlInletDimensioningScheme.Origin;
				Point3D value = this.SelectedOrigin ?? point3D;
				if (!this.CurrentVectorValue.HasValue)
				{
					this.CurrentVectorValue = new Vector?(vector);
				}
				Vector value2 = this.CurrentVectorValue.Value;
				using (new SetFlag(this.isSettingValueBySelection, true, true))
				{
					this.dimSchemeSwirlInlet_ValueChanged(specialResultsSwirlInletDimensioningScheme, new ValueChangedEventArgs<Tuple<Vector, double, Point3D?>>(new Tuple<Vector, double, Point3D?>(vector, Velocity, new Point3D?(point3D)), new Tuple<Vector, double, Point3D?>(value2, Velocity, new Point3D?(value))));
				}
			}
		}
		/// <summary>
		/// Clears the dimensions first. When there is neither a selection nor a live edit
		/// condition, it exits the tool. When no live swirl inlet condition is being edited, it
		/// looks up the first live condition of the tool's type for the selection in the current
		/// solution and copies its origin, reference, vector and velocity. A new scheme is built
		/// only if the tool can complete.
		/// </summary>
		internal override void HandleSelectionChanged()
		{
			this.ClearAllDimensions();
			IEvaluation evalOfSelection = this.GetEvalOfSelection();
			if (evalOfSelection != null || NominalHelper.IsAlive(this.editBc))
			{
				ISwirlInletCondition editBc = this.editBc as ISwirlInletCondition;
				if (!NominalHelper.IsAlive(editBc))
				{
					IPart rootPart = CurrentPartHelper.GetRootPart(base.Window);
					IEnumerable<INominalBoundaryCondition> source = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(evalOfSelection, this.SolutionManager.CurrentSolution, rootPart);
					// The match is by type only; if the found condition is not a swirl inlet
					// condition, the cast below yields null and nothing is copied.
					this.editBc = source.FirstOrDefault((INominalBoundaryCondition b) => NominalHelper.IsAlive(b) && b.Type == this.BcType);
					editBc = (this.editBc as ISwirlInletCondition);
					if (editBc != null)
					{
						if (editBc.Origin.IsSet)
						{
							this.selectedOrigin = new Point3D?(editBc.Origin);
						}
						if (editBc.OriginReference != null)
						{
							this.selectedOriginReference = editBc.OriginReference;
						}
						this.CurrentVectorValue = new Vector?(editBc.VectorValue);
						this.currentSwirlInletVelocityValue = editBc.Velocity;
					}
				}
				if (!this.CanComplete)
				{
					return;
				}
				SpecialResultsSwirlInletDimensioningScheme specialResultsSwirlInletDimensioningScheme = new SpecialResultsSwirlInletDimensioningScheme(base.Window.RootUIObject, this.lastSelectionPoint, this.SelectedOrigin, this.CurrentVectorValue, this.currentMagnitude, this.currentSwirlInletVelocityValue, this.lastNoneZeroVector);
				this.dimScheme = specialResultsSwirlInletDimensioningScheme;
				specialResultsSwirlInletDimensioningScheme.ValueChanged += new EventHandler<ValueChangedEventArgs<Tuple<Vector, double, Point3D?>>>(this.dimSchemeSwirlInlet_ValueChanged);
				// The distance is 0. The scheme opens expanded if the vector components were
				// requested by default or the multi-field dimension was already expanded.
				specialResultsSwirlInletDimensioningScheme.Update(evalOfSelection, this.editBc, 0.0, this.showVectorCompByDefault || this.multiFliedDimExpanded);
				// The default-expand request is one-shot and applies only to the first scheme
				// built after it is set.
				this.showVectorCompByDefault = false;
				if (!this.CurrentVectorValue.HasValue)
				{
					this.CurrentVectorValue = new Vector?(specialResultsSwirlInletDimensioningScheme.Vector);
				}
				this.ClearHandle();
				// The handle follows the scheme's resolved origin and vector, which may differ
				// from the selected origin.
				this.SetupHandle(specialResultsSwirlInletDimensioningScheme.Origin, specialResultsSwirlInletDimensioningScheme.Vector.Direction);
				return;
			}
			this.ClearAllDimensions();
			this.TryExitTool();
		}
		/// <summary>
		/// Returns null when the tool cannot complete, the current scheme is not a swirl inlet
		/// scheme, or the command fails. Otherwise it returns the command's resulting conditions
		/// after post-processing them.
		/// </summary>
		protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
		{
			if (!this.CanComplete)
			{
				return null;
			}
			ICollection<IEvaluation> currentSelection = this.GetCurrentSelection();
			SpecialResultsSwirlInletDimensioningScheme specialResultsSwirlInletDimensioningScheme = this.dimScheme as SpecialResultsSwirlInletDimensioningScheme;
			if (specialResultsSwirlInletDimensioningScheme != null)
			{
				Vector vector = specialResultsSwirlInletDimensioningScheme.Vector;
				double velocity = specialResultsSwirlInletDimensioningScheme.Velocity;
				Point3D point3D = specialResultsSwirlInletDimensioningScheme.Origin;
				Point3D pointFromEval = NominalBoundaryCondition.GetPointFromEval(this.selectedOriginReference);
				// Same moved-origin rule as in the value handler, but with no check for a
				// selection-driven update.
				bool isEditWithMovedOrigin = pointFromEval.IsSet && point3D.IsSet && pointFromEval != point3D;
				SpecialResultsBCSwirlInletCommand specialResultsBCSwirlInletCommand = new SpecialResultsBCSwirlInletCommand(base.Window, this.CurrentSolutionEval, this.EditBcs, currentSelection, vector, velocity, this.selectedOriginReference, this.SelectedOrigin, isEditWithMovedOrigin);
				if (Session.Current.ExecuteCommand(specialResultsBCSwirlInletCommand))
				{
					this.PostCommandExecute(specialResultsBCSwirlInletCommand.ResultBCs);
					return specialResultsBCSwirlInletCommand.ResultBCs;
				}
			}
			return null;
		}
	}
}
