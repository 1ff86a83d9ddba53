/*
 * Handles keyboard state, selection-type decisions, mouse-up actions for the alternate select
 * modes, and the option commands of the transform tool's options panel. Each option command is a
 * pair of handlers attached by name in InitializeToolOptionsCommands: an execute handler that
 * flips or sets a field of the tool, and an update handler that sets the command's Enabled,
 * Visible and Checked state from those fields. Most handlers return at once when the tool is not
 * active. Several paths end in ResetHandles, so the handle set is rebuilt from the fields they
 * have just changed. Handlers that use optionsPanel rely on InitializeToolOptions having created
 * it.
 */
using System;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.Collections;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows;
using System.Linq;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// This implements the transformation tool that allows the user to translate
	/// or rotate objects.
	/// </summary>
	partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, IUndoableState<TransformTool.UndoState>, ICustomCursor, IHasToolHints, Commands.IHasRulerDimension, ICustomUIDimensionSelectability, ICustomSortSelectionPostFilter, IHasMinimalInfo, ICurveGroupTool
	{
		/// <summary>
		/// For a selected point on an open body, locks the translate and rotate handles that
		/// would move the point out of the planes of its adjacent faces. If an adjacent face is
		/// not planar or an adjacent edge is not straight, all translate and rotate handles are locked.
		/// </summary>
		private void LockPartialHandlesInTransformPoint()
		{
			// Each selected item is examined in turn. A break at any check below ends the whole
			// scan, not just this item, so items after a point with no adjacent faces, or on a
			// closed or subdivision body, are never examined.
			foreach (var i in SelectionCache.Selection)
			{
				IEdgePoint pt = i as IEdgePoint;
				if (pt == null)
					continue;
				ICollection<IDesignFace> faces = pt.AdjacentFaces;
				if (faces.Count == 0)
					break;
				IDesignBody df;
#pragma warning disable 612
				// The body is taken from the first adjacent face and then replaced by what
				// GetMaster returns, so the closed-body and subdivision tests apply to that body.
				df = ((IDesignFace)faces.GetFirstMember()).Parent;
#pragma warning restore 612
				df = df.GetMaster();
				if (((IBodyWithFacesInternal)df.Form.Body).IsClosedBody)
					break;
				if (df.Form.Body is ISubDivBody)
					break;
				// If any adjacent face is not planar, every translate and rotate handle is locked
				// and the method ends without looking at later selected items.
				foreach (IDesignFace f in faces)
				{
					if (f.GetGeometry<IHasPlaneGeometry>() == null)
					{
						LockAllTranslateRotateHandles();
						return;
					}
				}
				// Adjacent edges follow the same rule: one edge whose curve is not a line locks
				// all handles and ends the method.
				foreach (IDesignEdge e in pt.AdjacentEdges)
				{
					if (e.ModelerEdge.GetCurve<ILine>() == null)
					{
						LockAllTranslateRotateHandles();
						return;
					}
				}
				// Every adjacent face is planar here, so fp below is never null. A translate
				// handle is locked when its direction is not perpendicular to some face normal,
				// because moving along it would take the point off that face's plane. A rotate
				// handle is locked when its axis is not parallel to some face normal. Example:
				// with one adjacent face of normal Z, translating along X stays free, translating
				// along Z is locked, rotating about Z stays free and rotating about X is locked.
				foreach (IInteractionHandler interactionHandler in Handles)
				{
					TranslateHandle translateHandle = interactionHandler as TranslateHandle;
					RotateHandle rotateHandle = interactionHandler as RotateHandle;
					if (translateHandle == null && rotateHandle == null)
						continue;
					foreach (IDesignFace f in faces)
					{
						IHasPlane fp = f.GetGeometry<IHasPlaneGeometry>();
						if (translateHandle == null || fp.Direction.IsPerpendicularTo(translateHandle.Direction))
						{
							if (rotateHandle == null)
								continue;
							if (fp.Direction.IsParallelTo(rotateHandle.Direction))
								continue;
						}
						// Reached when the current face rules this handle out. A handle that is
						// not lockable is left as it is, and in either case the remaining faces
						// are skipped for this handle.
						var lockableHandle = interactionHandler as ILockableHandle;
						if (lockableHandle == null)
							break;
						lockableHandle.IsLocked = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Any key press while Control is held sets ctrlKeyPressed. Outside a drag, the translate
		/// and rotate handles are then re-enabled according to that flag; during a drag they are
		/// left as they are.
		/// </summary>
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
			{
				ctrlKeyPressed = true;
			}

			if (!IsDragging)
			{
				EnableAllTranslateRotateHandles(ctrlKeyPressed);
			}
		}

		/// <summary>
		/// Only a release whose KeyValue is 17 clears the flag, and only when the flag was set, so
		/// other key releases leave the handle state unchanged.
		/// </summary>
		private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 17 && ctrlKeyPressed)
			{
				ctrlKeyPressed = false;

				if (!IsDragging)
				{
					EnableAllTranslateRotateHandles(ctrlKeyPressed);
				}
			}
		}

		/// <summary>
		/// True when radialMoveInformation is set, or when lastTransformations contains at least
		/// two of translate-only, rotate and scale. Example: translate and rotate give 1 + 1 + 0 =
		/// 2 &gt; 1, so the result is true; translate alone gives 1, so it is false.
		/// </summary>
		private bool AllowSweepAndRadialMove
		{
			get
			{
				if (radialMoveInformation != null)
				{
					return true;
				}

				int translate = TransformationsHelper.Contains(lastTransformations, Transformations.Translate3DOnly) ? 1 : 0;
				int rotate = TransformationsHelper.Contains(lastTransformations, Transformations.Rotate) ? 1 : 0;
				int scale = TransformationsHelper.Contains(lastTransformations, Transformations.Scale) ? 1 : 0;
				return translate + rotate + scale > 1;
			}
		}

		/// <summary>
		/// Called to update the ruler dimension after the user has moved mouse pointer over a particular
		/// item.
		/// </summary>
		private void UpdateDimScheme()
		{
			if (dimScheme == null)
			{
				return;
			}

			// The handle behind the current ruler dimension is resolved through GetSurvivor and is
			// kept only if the result is a TrackTransformHandle.
			UIObject dimSchemeHandle = dimScheme.Handle;
			TrackTransformHandle oldHandle = dimSchemeHandle.GetSurvivor() as TrackTransformHandle;

			// When a different track handle has focus, the dimension is treated as stale even if
			// its own handle survives. Focus on a handle of another kind does not count.
			if (FocusedHandle is TrackTransformHandle && FocusedHandle != oldHandle)
			{
				oldHandle = null;
			}

			// Without a usable handle the dimension is removed. Otherwise only translate and
			// rotate handles have it refreshed, and other track handle kinds leave it untouched.
			if (oldHandle == null)
			{
				RemoveRulerDimension();
				return;
			}

			if (oldHandle is TranslateHandle || oldHandle is RotateHandle)
			{
				UpdateRulerDimension(oldHandle);
			}
		}

		private void UpdateSelectedHandle(IInteractionHandler previousSelectedHandle)
		{
			// Keep the selected axis the same. The auto translation handles may have been replaced with ones
			// in the new direction.
			TransformBaseHandle selectedAxis = previousSelectedHandle as TransformBaseHandle;
			// A previous handle that is null or not a TransformBaseHandle leaves focus as it is.
			if (selectedAxis == null)
			{
				return;
			}

			// The new handle set is searched for the first handle with the same axis and exactly
			// the same runtime type. A translate handle is therefore never replaced by a rotate
			// handle on that axis. If nothing matches, focus is left unchanged.
			foreach (IInteractionHandler handle in this.Handles)
			{
				TransformBaseHandle transformBaseHandle = handle as TransformBaseHandle;
				if (transformBaseHandle != null && selectedAxis.HandleAxis == transformBaseHandle.HandleAxis
					 && selectedAxis.GetType() == transformBaseHandle.GetType())
				{
					FocusedHandle = transformBaseHandle;
					break;
				}
			}
		}

		/// <summary>
		/// Ask the tool whether an evaluation is eligible to be selected and
		/// which type it is. This may return values from the selection menu.
		/// </summary>
		public override Tool.UpSelectType GetUpSelectType(IEvaluation evaluation)
		{
			// Instances and a null evaluation always get the base decision. The checks below run
			// in order, and the first one that applies decides.
			if (evaluation is IInstance || evaluation == null)
				return base.GetUpSelectType(evaluation);

			// old behavior: ALT key did nothing when not selecting components
			if (LegacyBehavior.IsLegacy(1.267)
					&& this.AltSelectMode == TransformSelectMode.Component
				&& !(evaluation is INominalFace
					|| evaluation is INominalEdge
					|| evaluation is IEdgePoint
					|| evaluation is IRefImage))
			{
				return base.GetUpSelectType(evaluation);
			}

			// In component mode nothing is selectable while the dimension stalker is the
			// interaction handler, or when the evaluation is a dimension curve handle.
			if (this.AltSelectMode == TransformSelectMode.Component)
			{
				if (this.InteractionHandler is TransformToolDimensionStalker ||
					 evaluation is DimensionCurveHandle)
				{
					return Tool.UpSelectType.None;
				}
			}

			// An evaluation whose context has a source configuration is selected as a component in
			// both None and Component modes.
			if (evaluation.Context.SourceConfiguration != null)
			{
				if (this.AltSelectMode == TransformSelectMode.None
					 || this.AltSelectMode == TransformSelectMode.Component)
				{
					return Tool.UpSelectType.Component;
				}
			}

			// Component mode with no ruler dimension, or with no mouse operation under way,
			// returns ComponentElseBody. Other modes and cases use the base decision.
			if (this.AltSelectMode == TransformSelectMode.Component)
			{
				if (this.RulerDimension == null
					 || this.Window.MouseOperation == MouseOperation.None)
				{
					return Tool.UpSelectType.ComponentElseBody;
				}
			}

			return base.GetUpSelectType(evaluation);
		}

		/// <summary>
		/// Mouse Up handler. Either perform the appropriate action based on the
		/// current Alt Mode, or call the base class behavior.
		/// </summary>
		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			// During a drag, without a context, or with nothing preselected, only the base handler
			// runs. An alternate-mode action can run only on a left click.
			IInteractionContext ic = this.CurrentContextFactory.GetCurrentContext(this.Window);
			if (this.IsDragging || null == ic || null == ic.Preselection)
			{
				base.OnMouseUp(eventArgs, cursorRay);
				return;
			}

			if (eventArgs.Button == System.Windows.Forms.MouseButtons.Left)
			{
				switch (this.AltSelectMode)
				{
				case TransformSelectMode.Anchor:
					// In anchor mode, handleCenter is cleared and the move handle then gets
					// MouseDown and EndDrag with the same ray. After that the mode returns to None
					// and the click is cancelled.
					if (!LegacyBehavior.IsLegacy(1.121))
					{
						if (this.MoveToolHandle != null)
						{
							this.handleCenter = null;
							this.MoveToolHandle.MouseDown(cursorRay.Ray);
							this.MoveToolHandle.EndDrag(cursorRay.Ray);
						}

						this.AltSelectMode = TransformSelectMode.None;
						eventArgs.Cancel = true;
					}
					break;
				// UpTo and OrientTo run their action and cancel the click. The mode itself is not
				// reset here.
				case TransformSelectMode.UpTo:
					MoveUpTo();
					eventArgs.Cancel = true;
					break;
				case TransformSelectMode.OrientTo:
					OrientTo();
					eventArgs.Cancel = true;
					break;
				case TransformSelectMode.Direction:
					if (LegacyBehavior.IsLegacy(1.121))
					{
						break;
					}

					// With Control held, a left click in direction mode does nothing here.
					// Otherwise UpdateDirection(false) runs first, and its result helps choose
					// between two outcomes.
					if (!ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
					{
						bool selectAfterClickUp = UpdateDirection(false);

						IDesignContext ctx = this.Window.GetActiveContext<IDesignContext>();
						List<IEvaluation> selection = new List<IEvaluation>();

						if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
						{
							selection.AddRange(this.CurrentContext.SecondarySelection);
						}

						selection.Add(this.CurrentContext.Preselection);

						// The first outcome applies if UpdateDirection(false) returned false and a
						// curved pattern generator can be built from the pick (NURBS-only base
						// surfaces, !maintainOrientation as its flag). The tool then switches to
						// trajectory mode with the pick as secondary selection, and the click is
						// not cancelled. Otherwise the pick becomes the user-set direction, the
						// mode returns to None and the click is cancelled.
						if (!selectAfterClickUp &&
							 ctx != null &&
							 CurvedPatternGenerator.TryCreate(ctx.RootPart.Context, selection, !maintainOrientation, (CurvedPatternGenerator.BaseSurfaceFlags)CurvedPatternGenerator.BaseSurfaceFlags.NurbsOnly) != null)
						{
							this.AltSelectMode = TransformSelectMode.Trajectory;
							this.CurrentContext.SecondarySelection = selection;
						}
						else
						{
							userSetDirectionEvals = selection;
							userSetDirection = true;

							AltSelectMode = TransformSelectMode.None;

							eventArgs.Cancel = true;
						}
					}
					break;
				}
			}

			// Any action above that cancelled the click is followed by UpdateDirection(true). The
			// base handler runs afterwards in every case, with Cancel as set here.
			if (eventArgs.Cancel)
			{
				UpdateDirection(true);
			}

			base.OnMouseUp(eventArgs, cursorRay);
		}

		/// <summary>
		/// Attaches or detaches each named option command's execute and update handler pair,
		/// passing enable through to every registration.
		/// </summary>
		private void InitializeToolOptionsCommands(bool enable)
		{
			UICommandHelper.SetCommandHandlers("MoveToolMoveSketchPlane",
																 new UICommandEventHandler(moveToolMoveSketchPlane_Execute),
																 new EventHandler(moveToolMoveSketchPlane_Update),
																 enable);

			UICommandHelper.SetCommandHandlers("TransformToolCreatePattern",
																 new UICommandEventHandler(transformToolCreatePattern_Execute),
																 new EventHandler(transformToolCreatePattern_Update),
																 enable);

			UICommandHelper.SetCommandHandlers("TransformToolMaintainOrientation",
																 new UICommandEventHandler(transformToolMaintainOrientation_Execute),
																 new EventHandler(transformToolMaintainOrientation_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("ReverseMoveBeamGeometry",
																 new UICommandEventHandler(reverseMoveBeamGeometry_Execute),
																 new EventHandler(reverseMoveBeamGeometry_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("MoveToolMoveProtrusionExperiment",
																 new UICommandEventHandler(moveToolMoveProtrusionExperiment_Execute),
																 new EventHandler(moveToolMoveProtrusionExperiment_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("TransformToolLightweightPattern",
																 new UICommandEventHandler(transformToolLightweightPattern_Execute),
																 new EventHandler(transformToolLightweightPattern_Update),
																 enable);

			UICommandHelper.SetCommandHandlers("MoveToolUseDefaultOrientation",
																 new UICommandEventHandler(moveToolUseDefaultOrientation_Execute),
																 new EventHandler(moveToolUseDefaultOrientation_Update),
																 enable);

			UICommandHelper.SetCommandHandlers("MoveToolUseStoredOrientation",
																 new UICommandEventHandler(moveToolUseStoredOrientation_Execute),
																 new EventHandler(moveToolUseStoredOrientation_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("MoveToolStoreOrientation",
																 new UICommandEventHandler(moveToolStoreOrientation_Execute),
																 new EventHandler(moveToolStoreOrientation_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("MoveToolUseObjectOrientation",
																 new UICommandEventHandler(moveToolUseObjectOrientation_Execute),
																 new EventHandler(moveToolUseObjectOrientation_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("MoveToolMoveSymmetric",
																 new UICommandEventHandler(moveToolMoveSymmetric_Execute),
																 new EventHandler(moveToolMoveSymmetric_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("MoveToolShowXYZDimension",
																 new UICommandEventHandler(ExecuteShowXYZDimension),
																 new EventHandler(UpdateShowXYZDimension),
																 enable);
			UICommandHelper.SetCommandHandlers("MoveToolSnapAssociatedVertices",
																 new UICommandEventHandler(moveToolSnapAssociatedVertices_Execute),
																 new EventHandler(moveToolSnapAssociatedVertices_Update),
																 enable);
			UICommandHelper.SetCommandHandlers("TransformToolSubDProportional",
																 new UICommandEventHandler(TransformToolSubDProportional_Execute),
																 new EventHandler(TransformToolSubDProportional_Update),
																 enable);
		}

		/// <summary>
		/// Redo the XYZ dimensions when the tool is active.
		/// </summary>
		private void ExecuteShowXYZDimension(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// Focus is dropped before the XYZ dimensions are set up, so no handle is focused when
			// they are created.
			FocusedHandle = null;

			// The dimensions need to be created on the menu command event.
			SetupXYZDimension();
		}

		private void UpdateShowXYZDimension(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// The checkmark shows whether XYZ dimensions exist. The command is usable only with at
			// least one handle and no radial move.
			UICommand command = (UICommand)sender;
			command.Checked = HasXYZDimension();
			command.Enabled = this.Handles.Any() && radialMoveInformation == null;
		}

		/// <summary>
		/// Reads the per-window stored orientation through StoreTransformToolOrientationCommand.
		/// </summary>
		internal TransformToolStoredOrientation GetStoredOrientation()
		{
			return StoreTransformToolOrientationCommand.GetStoredOrientation(Window);
		}

		/// <summary>
		/// Shared by the three orientation commands. The chosen mode is written into the window's
		/// stored orientation and saved back. Then HandleFrame is cleared before ResetHandles
		/// rebuilds the handles.
		/// </summary>
		private void UseOrientationExecute(object sender, UICommandEventArgs e, TransformToolUseOrientation orientation)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = sender as UICommand;
			// When the options panel is present, sender must be a UICommand, because its text is
			// copied into the orientation popup.
			if (optionsPanel != null)
			{
				// assuming the options menu is open, trigger the popup close so that the menu closes as well
				optionsPanel.CloseOrientationPopup();
				optionsPanel.SetOrientationPopupText(command.Text);
			}
			TransformToolStoredOrientation storedOrientation = GetStoredOrientation();
			storedOrientation.UseOrientation = orientation;
			StoreTransformToolOrientationCommand.SetStoredOrientation(Window, storedOrientation);

			HandleFrame = null;
			ResetHandles();
		}
		/// <summary>
		/// The object orientation command maps to TransformToolUseOrientation.Side.
		/// </summary>
		public void moveToolUseObjectOrientation_Execute(object sender, UICommandEventArgs e)
		{
			UseOrientationExecute(sender, e, TransformToolUseOrientation.Side);
		}

		public void moveToolUseDefaultOrientation_Execute(object sender, UICommandEventArgs e)
		{
			UseOrientationExecute(sender, e, TransformToolUseOrientation.Default);
		}

		public void moveToolUseStoredOrientation_Execute(object sender, UICommandEventArgs e)
		{
			UseOrientationExecute(sender, e, TransformToolUseOrientation.Stored);
		}

		/// <summary>
		/// This method stores the current primary selection as determining the orientation of a
		/// TransformTool when TransformToolUseOrientation is set to TransformToolUseOrientation.Stored.
		/// </summary>
		public void moveToolStoreOrientation_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// Needs both a handle frame and an interaction context. The frame is turned into a
			// transform matrix and saved together with the current selection. UseOrientation is
			// left unchanged.
			IInteractionContext ic = this.CurrentContext;
			if (this.HandleFrame == null || ic == null)
			{
				return;
			}

			TransformToolStoredOrientation storedOrientation = GetStoredOrientation();
			var matrix = Matrix.CreateTransformToFrame(HandleFrame);
			storedOrientation.SetOrientation(matrix, ic.Selection);
			StoreTransformToolOrientationCommand.SetStoredOrientation(Window, storedOrientation);
		}

		/// <summary>
		/// Each orientation command is always enabled and is checked only when it matches the
		/// stored mode. The checked command also writes its text into the popup, which needs
		/// optionsPanel to exist.
		/// </summary>
		private void OrientationUpdate(object sender, EventArgs e, TransformToolUseOrientation orientation)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = sender as UICommand;
			command.Enabled = true;
			TransformToolStoredOrientation storedOrientation = GetStoredOrientation();
			command.Checked = storedOrientation.UseOrientation == orientation;
			if (command.Checked)
			{
				optionsPanel.SetOrientationPopupText(command.Text);
			}
		}

		public void moveToolUseObjectOrientation_Update(object sender, EventArgs e)
		{
			OrientationUpdate(sender, e, TransformToolUseOrientation.Side);
		}

		public void moveToolUseDefaultOrientation_Update(object sender, EventArgs e)
		{
			OrientationUpdate(sender, e, TransformToolUseOrientation.Default);
		}

		public void moveToolUseStoredOrientation_Update(object sender, EventArgs e)
		{
			OrientationUpdate(sender, e, TransformToolUseOrientation.Stored);
		}

		/// <summary>
		/// Storing needs a handle frame and a mode other than Default.
		/// </summary>
		public void moveToolStoreOrientation_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = sender as UICommand;
			TransformToolStoredOrientation storedOrientation = GetStoredOrientation();
			command.Enabled = HandleFrame != null &&
				storedOrientation.UseOrientation != TransformToolUseOrientation.Default;
		}

		public void transformToolLightweightPattern_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// Only the field is flipped; nothing is rebuilt here.
			lightweightPattern = !lightweightPattern;
		}

		/// <summary>
		/// Unlike the other update handlers, this one runs even while the tool is inactive. The
		/// command is shown and enabled only when the SheetMetalCutoutPatterns incubator option is
		/// on.
		/// </summary>
		private void transformToolLightweightPattern_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = IncubatorOptions.SheetMetalCutoutPatterns;
			(sender as UICommand).Visible = IncubatorOptions.SheetMetalCutoutPatterns;
			(sender as UICommand).Checked = lightweightPattern;
		}

		public void transformToolMaintainOrientation_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// The new value is pushed into every existing translate handle. Other handle kinds are
			// not touched.
			maintainOrientation = !maintainOrientation;
			foreach (IInteractionHandler handle in this.Handles)
			{
				var translateHandle = handle as TranslateHandle;

				if (translateHandle != null)
				{
					translateHandle.MaintainOrientation = maintainOrientation;
				}
			}
		}

		private void transformToolMaintainOrientation_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			(sender as UICommand).Enabled = true;
			(sender as UICommand).Checked = maintainOrientation;
		}

		public void transformToolCreatePattern_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}
			// userClickedCreatePattern records that the user changed the option, separately from
			// the value createPattern ends up with.
			userClickedCreatePattern = true;
			// flip createPattern flag
			createPattern = !createPattern;
		}

		private void transformToolCreatePattern_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			// Patterns are available only in normal mode without a radial move. The checkmark is
			// shown only while the command is available, even if createPattern is still true.
			bool enable = Mode == TransformToolMode.Normal && radialMoveInformation == null;
			command.Enabled = enable;
			command.Checked = enable && createPattern;
		}

		public void moveToolMoveSketchPlane_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// Toggles between Normal and SectionPlane. After each switch the selection is cleared
			// and the handles are rebuilt.
			Mode = Mode == TransformToolMode.Normal ? TransformToolMode.SectionPlane : TransformToolMode.Normal;
			this.CurrentContext.ClearSelection();
			ResetHandles();
		}

		private void moveToolMoveSketchPlane_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = sender as UICommand;
			// Without the new section modes the command is always disabled and unchecked. With
			// them, it is disabled only while the window is sketching.
			if (!LegacyHelper.NewSectionModes)
			{
				command.Enabled = false;
				command.Checked = false;
				return;
			}

			command.Enabled = !(Window.SectionMode == SectionMode.Sketching);
			command.Checked = Mode == TransformToolMode.SectionPlane;
		}

		/// <summary>
		/// This method reverses the starting geometry of a beam when using the move tool.
		/// </summary>
		public void reverseMoveBeamGeometry_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			reverseMoveBeamGeometry = !reverseMoveBeamGeometry;
		}

		private void reverseMoveBeamGeometry_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			// Usable only when the selection cache holds at least one beam.
			command.Enabled = TransformSelectionCache.SelectedBeams.Count > 0;
			command.Checked = reverseMoveBeamGeometry;
		}

		/// <summary>
		/// Controls Move tool behavior regarding protrusion symmetric move
		/// </summary>
		public void moveToolMoveProtrusionExperiment_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			moveProtrusionExperiment = !moveProtrusionExperiment;
		}

		private void moveToolMoveProtrusionExperiment_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			command.Enabled = true;
			command.Checked = moveProtrusionExperiment;
		}

		public void moveToolMoveSymmetric_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			// Switching symmetric move either way also ends any radial move and clears the
			// window's secondary selection. The focused handle is then passed to
			// UpdateTransformCommandHandle (null if it is not a track handle), and the geometry
			// scenes are redrawn.
			moveSymmetric = !moveSymmetric;
			if (radialMoveInformation != null)
			{
				radialMoveInformation = null;
				this.Window.RootContext.SecondarySelection = EmptyCollection<IEvaluation>.Default;
			}
			UpdateTransformCommandHandle(FocusedHandle as TrackTransformHandle);
			Window.UpdateScenes(UpdateSceneType.Geometry, false, false);
		}

		/// <summary>
		/// This method toggles the option to snap associated vertices together when a point is snapped to a vertex.
		/// </summary>
		public void moveToolSnapAssociatedVertices_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			snapAssociatedVertices = !snapAssociatedVertices;

		}

		private void moveToolSnapAssociatedVertices_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			// The command is hidden, disabled and unchecked unless the update info reports
			// HasBlocking.
			bool show = CoreCommandContainer.Instance.UpdateInfo.HasBlocking;
			command.Enabled = show;
			command.Visible = show;
			command.Checked = show && snapAssociatedVertices;
		}

		/// <summary>
		/// This method return the common axis of all selected nominal faces.
		/// </summary>
		public ILine CommonAxisOfSelectedFaces
		{
			get
			{
				// Returns null for an empty modified selection, for a live face without axis
				// geometry, or when the axes are not coincident. Faces that are not alive are
				// skipped, so if none is alive the result is null. Example: two live faces on one
				// axis return the first face's axis; a third live face on a parallel but offset
				// axis makes the result null.
				if (this.SelectionCache.ModifiedSelection.Count == 0)
				{
					return null;
				}

				ILine commonAxis = null;
				foreach (IEvaluation evaluation in this.SelectionCache.ModifiedSelection)
				{
					INominalFace nominalFace = evaluation as INominalFace;
					if (nominalFace.IsAlive())
					{
						IHasAxisGeometry face = nominalFace.GetGeometry<IHasAxisGeometry>();
						if (face == null)
						{
							return null;
						}

						if (commonAxis == null)
						{
							commonAxis = face.Axis;
						}
						else if (!GeometryComparisonHelper.CoincidentForms(commonAxis, face.Axis))
						{
							// this face does not lie on the same axis.
							return null;
						}
					}
				}

				return commonAxis;
			}
		}

		/// <summary>
		/// Property that return the value if the faces are coaxial.
		/// </summary>
		public bool AllSelectedFaceCoaxial
		{
			get
			{
				// Recomputes the common axis on every read.
				return CommonAxisOfSelectedFaces != null;
			}
		}

		private void moveToolMoveSymmetric_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			// Enabled when at least one selection is not relationshiped, or when the selected
			// faces share one axis even if all are relationshiped.
			command.Enabled = !TransformHelper.AllSelectionsAreRelationshiped(selectionCache.ModifiedSelection)
								  || this.AllSelectedFaceCoaxial;
			command.Checked = moveSymmetric;
		}

		public void TransformToolSubDProportional_Execute(object sender, UICommandEventArgs e)
		{
			if (IsActive == false)
			{
				return; // work around bug: command is executed also if prompt is inactive
			}

			// The proportional mode lives in UserSettings, not in a tool field. The command's
			// checkmark is flipped directly, then the panel's proportional controls are enabled
			// and the handles rebuilt.
			UserSettings.Default.SubDProportionalMode = !UserSettings.Default.SubDProportionalMode;
			UICommand uiCommand = (UICommand)sender;
			uiCommand.Checked = !uiCommand.Checked;
			optionsPanel.SubDOptions.EnableProportionalInputControls();
			ResetHandles();
		}

		private void TransformToolSubDProportional_Update(object sender, EventArgs e)
		{
			if (IsActive == false)
			{
				return; // work around bug: command is executed also if prompt is inactive
			}

			UICommand uiCommand = (UICommand)sender;
			// The command applies only when the update info reports SubD and at least one selected
			// item's master is a subdivision face, edge or vertex. One such item is enough.
			bool isNominalSubD = CoreCommandContainer.Instance.UpdateInfo.HasSubD;
			if (isNominalSubD)
			{
				isNominalSubD = false;
				foreach (IEvaluation evaluation in SelectionCache.Selection)
				{
					IEvaluation evalNominal = evaluation.GetMaster();
					if (evalNominal is INominalFace nomSubDFace && nomSubDFace.ModelerFace is ISubDivFace)
					{
						isNominalSubD = true;
					}
					else
					{
						var nomSubDEdge = evalNominal as INominalEdge;
						if (nomSubDEdge != null && nomSubDEdge.ModelerEdge is ISubDivEdge)
						{
							isNominalSubD = true;
						}
						else if (evalNominal is EdgePoint edgePt && edgePt.Vertex is ISubDivVertex)
						{
							isNominalSubD = true;
						}
					}
				}
			}
			// Enabled, Visible, the checkmark, the proportional inputs and the SubD option
			// visibility all follow the same test. The checkmark and SubD option visibility also
			// require proportional mode to be on.
			uiCommand.Enabled = isNominalSubD;
			uiCommand.Visible = isNominalSubD;
			uiCommand.Checked = isNominalSubD && UserSettings.Default.SubDProportionalMode;
			optionsPanel.SubDOptions.VisibleProportionalInputControls(isNominalSubD);
			SubDOptionsVisibility(isNominalSubD && UserSettings.Default.SubDProportionalMode);
		}

		#region IHasToolOptions

		// No WinForms panel: the options come through InitializeToolOptions.
		System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
		{
			get { return null; }
		}

		string IHasToolOptions.OptionsPanelName
		{
			// The panel title comes from the MoveToolOptionsTitle resource.
			get { return Properties.Resources.MoveToolOptionsTitle; }
		}

		/// <summary>
		/// Fires whenever the UserControl changes.
		/// </summary>
		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged()
		{
			// Raises PanelChanged with this tool as sender. With no subscribers, nothing happens.
			if (PanelChanged != null)
			{
				PanelChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Initializes and sets-up all the predefined options for this panel.
		/// </summary>
		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			// Enabling wraps the dynamic panel in a TransformToolOptionsPanel and binds a command
			// updater to it. Disabling drops both, and handlers that use optionsPanel rely on it
			// being set.
			if (enable == true)
			{
				this.optionsPanel = new TransformToolOptionsPanel(optionsPanel, this);
				commandUpdater = new OptionsPanelCommandUpdater(this.optionsPanel);
			}
			else
			{
				this.optionsPanel = null;
				commandUpdater = null;
			}
		}

		#endregion

		private void ProxyHandleUpdate(TransformToolProxy proxy)
		{
			// Handles are rebuilt first, so the search below runs over the current set.
			ResetHandles();

			TranslateHandle focusedTranslateHandle;

			foreach (IInteractionHandler interactionHandler in Handles)
			{
				// For a rotate proxy, the first rotate handle on the proxy's axis becomes both the
				// active tool's selected handle and the focused handle, and the search stops
				// there.
				if (proxy.IsRotate)
				{
					RotateHandle rotateHandle = interactionHandler as RotateHandle;
					if (rotateHandle == null || rotateHandle.HandleAxis != proxy.HandleAxis)
					{
						continue;
					}

					Window.ActiveTool.SelectedHandle = FocusedHandle = rotateHandle;
					break;
				}
				else
				{
					// For a translate proxy there is no break, so every translate handle on the
					// axis is assigned in turn and the last match wins. In a symmetric move with a
					// symmetric plane, that handle's side is also set to below the plane.
					focusedTranslateHandle = interactionHandler as TranslateHandle;
					if (focusedTranslateHandle != null && focusedTranslateHandle.HandleAxis == proxy.HandleAxis)
					{
						Window.ActiveTool.SelectedHandle = FocusedHandle = focusedTranslateHandle;

						if (transformCommand.SymmetricPlane != null && proxy.IsMoveSymmetric && proxy.SymmetricPlaneInTranslate != null)
						{
							transformCommand.UpdateHandleSide(proxy.SymmetricPlaneInTranslate, SymmetricMoveHelper.SymmetricSide.BelowPlane, focusedTranslateHandle);
						}
					}
				}
			}

			// A proxy with an end point then gets a ruler dimension, created with false as its
			// argument.
			if (proxy.EndPoint != null)
			{
				CreateRulerDimension(false);
			}
		}
	}
}
