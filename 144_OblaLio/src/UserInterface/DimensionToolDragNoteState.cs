/*
 * Drives dragging of a dimension's text note along its dimension curve. Each mouse press or move
 * projects the cursor onto the note's plane and applies a ModifyDimensionCommand. Its callback is
 * chosen by the kind of dimension display: angular and arc-length text, linear and chamfer text,
 * or diameter and radius text. Each callback turns the offset from the first projected pick point
 * into a new text position and a new curve-parameter frame for the note. Releasing the drag
 * completes the command and returns to the look-for-first-reference state; escape, double click or
 * a new click abort it.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace OblaLio.UserInterface
{
	public partial class DimensionTool
	{
		public partial class DimensionToolDragNoteState : AbstractMouseInteractionHandler, IDimensionStateHandle
		{
			public void OnAnnotationPlaneAndParentGone()
			{
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(Window));
				Session.Current.AbortCommand();
			}
			public void RemoveRendering()
			{
				Window.ActiveTool.RemoveHandle(this);
			}
			public void AddRendering()
			{
				Window.ActiveTool.AddHandle(this);
			}

			public void Enter(IDimensionWorkflowManager manager)
			{
				// A note without a dimension presentation leaves Enter before any drag state is
				// set up or the handle is added.
				dimPresentation = DimensionTextHelper.GetPresentationFromNote(manager.DraggedNote);
				if (dimPresentation == null)
					return;
				highlightedEval = null;
				this.manager = manager;
				manager.FilterOnEnter(this);
				var dimCurve = dimPresentation.DimensionCurve;
				previousFrame = manager.DraggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				noteDimension = dimPresentation.Dimension;
				// previousParam starts at the note's current parameter on the dimension curve; the
				// angular drag reads and updates it to choose how the parameter wraps.
				previousParam = previousFrame.GetIntervalOffset(manager.DraggedNote).GetParameter(dimCurve.Interval);
				highlightedEval = null;
				if (highlightedEval != null && !CurrentContext.Selection.Contains(dimPresentation))
					CurrentContext.Selection = new[] { highlightedEval };
				AddRendering();
			}

			public bool Render(IGraphics render, double pixelSize, bool highLight)
			{
				return false;
			}

			public void Exit(IDimensionWorkflowManager manager)
			{
				RemoveRendering();
				manager.FilterOnExit(this);
				// The selection is cleared only when the highlighted evaluation is still alive and
				// still selected, so a selection changed during the drag is kept.
				if (CurrentContext.Selection != null && 
					highlightedEval != null && 
					!highlightedEval.IsDeleted &&
					CurrentContext.Selection.Contains(highlightedEval))
					CurrentContext.Selection = Collections.EmptyCollection<IEvaluation>.Default;
			}

			public override bool DoubleClick(MouseEventArgs e)
			{
				Abort();
				return true;
			}

			public override void StartClick(ILine cursorRay)
			{
				Abort();
			}

			public override void MouseDown(ILine cursorRay)
			{
				Refresh(cursorRay);
			}

			public override bool MouseMoved(ILine cursorRay)
			{
				Refresh(cursorRay);
				return false;
			}

			public override void EndDrag(ILine cursorRay)
			{
				CompleteNoteMovement();
			}

			public override bool AbortMouseOperation()
			{
				return base.AbortMouseOperation();
			}

			/// <summary>
			/// Only the command is reapplied here; the handle was added once in Enter and is
			/// removed in Exit.
			/// </summary>
			void Refresh(ILine cursorRay)
			{
				UpdateCursorPoint(cursorRay);
				ApplyCommand();
			}
			void Abort()
			{
				Session.Current.AbortCommand();
				GotoInitialState();
			}
			void GotoInitialState()
			{
				manager.DraggedNote = null;
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(Window));
			}

			void CompleteNoteMovement()
			{
				if (CompleteCommand())
					GotoInitialState();
			}

			/// <summary>
			/// Places the text at the note's current point on the curve shifted by the offset, then
			/// rebuilds the note frame at the parameter where that shifted point projects onto the
			/// dimension curve. No snapping is applied, and a null argument or a frame that is not
			/// a dimension-curve frame leaves the note unchanged.
			/// </summary>
			static void DragDiameterText(INote draggedNote, IDimensionPresentation dimPresent, Point3D anchorPoint, Vector translationOffset)
			{
				if (draggedNote == null || dimPresent == null)
					return;
				IDimensionCurveNoteFrame leaderFrame = draggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (leaderFrame == null)
					return;

				Point3D pointOnCurve;
				leaderFrame.TryGetPointOnCurve(draggedNote, out pointOnCurve);
				dimPresent.TextPosition = pointOnCurve + translationOffset;

				var leaderCurveFrame = draggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				var dimNoteCurve = dimPresent.DimensionCurve;
				if (leaderCurveFrame == null || dimNoteCurve == null)
					return;

				var pickToStartParam = dimNoteCurve.ProjectPointToCurve(anchorPoint + translationOffset).Param;
				var draggedCurveParam = dimNoteCurve.ProjectPointToCurve(anchorPoint).Param;
				var curveToThisParam = dimNoteCurve.ProjectPointToCurve(pointOnCurve + translationOffset).Param;

				// The new frame keeps the old frame and wraps the parameter in a
				// SymmetricIntervalOffset over the curve interval.
				draggedNote.EvaluatedFrame = new LeaderCurveNoteFrame(draggedNote, dimPresent,
						new SymmetricIntervalOffset(dimNoteCurve.Interval, curveToThisParam), leaderCurveFrame);
			}

			/// <summary>
			/// Callback for diameter and radius displays; the offset is the cursor position minus
			/// the first projected pick point, so it is measured from the start of the drag and not
			/// from the last move.
			/// </summary>
			void DragDiameterText(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				var dimPresent = manager.DraggedNote.GetParent<IDimensionPresentation>();
				var translationOffset = cursorPosition - manager.FirstProjectedPickPoint;
				DragDiameterText(manager.DraggedNote, dimPresent, manager.FirstProjectedPickPoint, translationOffset);
			}

			/// <summary>
			/// Moves linear or chamfer text by the offset, optionally snapping to other dimensions
			/// within the aperture. It then moves the note frame along the curve by the parameter
			/// change that the offset causes at the anchor, snapping to the curve's midpoint or end
			/// point within hitRadius.
			/// </summary>
			static void DragLinearText(INote draggedNote, IDimensionPresentation dimPresent,
				bool snapToOtherDims, double apperture, double hitRadius, bool snapMidPoint, Point3D anchorPoint, Vector translationOffset)
			{
				if (draggedNote == null || dimPresent == null)
					return;

				var textPos = dimPresent.TextPosition + translationOffset;
				// Chamfer displays never snap to the midpoint or end point, whatever the caller
				// passes.
				if (dimPresent.CalculateDisplay() is IChamferDimensionDisplay)
					snapMidPoint = false;
				
				Point3D newPoint;
				if (snapToOtherDims && DimensionUIHelper.TrySnapToDimensions(dimPresent, textPos,
					apperture, out newPoint))
					textPos = newPoint;

				dimPresent.TextPosition = textPos;

				var settings = DetailSettingsHelper.GetSettings(dimPresent);
				// For ordinate dimensions whose text does not rotate, only the text position
				// changes and the frame stays as it was.
				if (dimPresent.Dimension != null && dimPresent.Dimension is IOrdinateDimension &&
					!settings.OrdinateDimsRotateText)
					return;

				var dimCurve = dimPresent.DimensionCurve;
				var leaderFrame = draggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (leaderFrame != null && dimCurve != null)
				{
					double initParam =	leaderFrame.GetIntervalOffset(draggedNote).GetParameter(dimCurve.Interval);
					// The parameter shift is measured at the anchor: if the anchor projects to 2.0
					// and the shifted anchor to 2.5, a note at parameter 1.0 moves to 1.5.
					var deltaDist = dimCurve.ProjectPointToCurve(anchorPoint + translationOffset).Param -
					                dimCurve.ProjectPointToCurve(anchorPoint).Param;
					var here = initParam + deltaDist;
					var midPtParam = dimCurve.ProjectPointToCurve(dimCurve.MidPoint).Param;
					var extremePtParam = dimCurve.ProjectPointToCurve(dimCurve.EndPoint).Param;
					var thisPoint = dimCurve.Evaluate(here).Point;

					var dist = (thisPoint - dimCurve.MidPoint).Magnitude;
					if (snapMidPoint && dist <= hitRadius)
						here = midPtParam;

					// The end-point check runs after the midpoint check, so when both are within
					// hitRadius the end point wins; both distances are taken from the unsnapped
					// point.
					dist = (thisPoint - dimCurve.EndPoint).Magnitude;
					if (snapMidPoint && dist <= hitRadius)
						here = extremePtParam;

					draggedNote.EvaluatedFrame = leaderFrame.CreateInstance(draggedNote, dimPresent,
							new SymmetricIntervalOffset(dimCurve.Interval, here), leaderFrame);
				}
			}

			/// <summary>
			/// Callback for linear and chamfer displays. Snapping to other dimensions follows the
			/// endpoint snap setting, the aperture comes from the snap manager at the cursor and
			/// the hit radius from the active view, and midpoint snapping is always requested.
			/// </summary>
			void DragLinearText(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				var dimPresent = manager.DraggedNote.GetParent<IDimensionPresentation>();
				var context = Window.GetActiveContext<IRootContext>();
				// Without a root context the callback changes nothing.
				if (context == null) return;

				var snapToOtherDims = context.SnapManager.SnapSettings.SnapEndpoint;

				var apperture = context.SnapManager.HitDistance(cursorPosition);
				var hitRadius = Window.ActiveView.CalculateHitRadius(currentCursorRay);
				var translationOffset = cursorPosition - manager.FirstProjectedPickPoint;
				DragLinearText(manager.DraggedNote, dimPresent, snapToOtherDims,
					apperture, hitRadius, true, manager.FirstProjectedPickPoint, translationOffset);
			}

			/// <summary>
			/// Moves angular or arc-length text. The text goes to the note's point on the curve
			/// plus the offset, optionally snapped, and the frame parameter is taken from where
			/// that point projects onto the curve. Midpoint snapping is then applied, followed by a
			/// wrap rule that depends on previousParam, which is set to the result.
			/// </summary>
			static void DragAngularText(INote draggedNote, IDimensionPresentation dimPresent,
				bool snapToOtherDims, double apperture, double hitRadius, bool snapMidPoint, 
				Point3D anchorPoint, Vector translationOffset, ref double previousParam)
			{
				if (draggedNote == null || dimPresent == null)
					return;

				var leaderFrame = draggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (leaderFrame == null)
					return;

				Point3D pointOnCurve;
				leaderFrame.TryGetPointOnCurve(draggedNote, out pointOnCurve);

				var currentPos = pointOnCurve + translationOffset;
				Point3D newPoint;
				if (snapToOtherDims && DimensionUIHelper.TrySnapToDimensions(dimPresent, currentPos,
					apperture, out newPoint))
					currentPos = newPoint;

				dimPresent.TextPosition = currentPos;

				var dimCurve = dimPresent.DimensionCurve;
				var curveNoteFrame = draggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (curveNoteFrame != null && dimCurve != null)
				{
					var pickFromStartParam = dimCurve.ProjectPointToCurve(anchorPoint + translationOffset).Param;
					var draggedCurveParam = dimCurve.ProjectPointToCurve(anchorPoint).Param;
					var curveFromStartParam = dimCurve.ProjectPointToCurve(pointOnCurve + translationOffset).Param;
					var thisCurvePoint = dimCurve.Evaluate(curveFromStartParam).Point;
					var midPtParam = dimCurve.ProjectPointToCurve(dimCurve.MidPoint).Param;
					
					var dist = (thisCurvePoint - dimCurve.MidPoint).Magnitude;
					if (snapMidPoint && dist <= hitRadius)
						curveFromStartParam = midPtParam;

					var interval = dimCurve.Interval;
					// The clamped value is the default; the checks below may replace it with the
					// unclamped parameter or a shifted one.
					var newParam = AngleHelper.ClampAround(curveFromStartParam, interval.High / 2);
					// && binds tighter than ||, so the unclamped parameter is kept when
					// previousParam lies in (0, 1) and the clamped one is positive, or whenever
					// previousParam exceeds 1. Otherwise, a drag that started at a negative
					// parameter and now passes the interval's high end is moved down by a full
					// turn: 5.0 becomes 5.0 − 2π ≈ −1.28.
					if (previousParam > 0 && previousParam < 1 && newParam > 0 || previousParam > 1)
						newParam = curveFromStartParam;
					else if (previousParam < 0 && newParam > interval.High)
						newParam = -(2 * Math.PI - curveFromStartParam);

					var leaderCurveNoteFrame = new LeaderCurveNoteFrame(draggedNote, dimPresent,
													new SymmetricIntervalOffset(interval, newParam), curveNoteFrame);
					draggedNote.EvaluatedFrame = leaderCurveNoteFrame;
					// Storing the result lets the next move apply the wrap rule relative to where
					// this one ended.
					previousParam = newParam;
				}
			}

			/// <summary>
			/// Takes the same inputs as the linear callback; previousParam is passed by reference
			/// so it carries across the moves of one drag.
			/// </summary>
			void DragAngularText(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				var dimPresent = manager.DraggedNote.GetParent<IDimensionPresentation>();
				var context = Window.GetActiveContext<IRootContext>();

				if (context == null)
					return;

				var snapToOtherDims = context.SnapManager.SnapSettings.SnapEndpoint;

				var apperture = context.SnapManager.HitDistance(cursorPosition);
				var hitRadius = Window.ActiveView.CalculateHitRadius(currentCursorRay);
				var translationOffset = cursorPosition - manager.FirstProjectedPickPoint;
				DragAngularText(manager.DraggedNote, dimPresent, snapToOtherDims,
					apperture, hitRadius, true, manager.FirstProjectedPickPoint, translationOffset, ref previousParam);
			}

			/// <summary>
			/// Moves a note's text by an offset without using the tool's cursor state. The anchor
			/// is the note's current point on the curve, all snapping is off, and the display types
			/// are tested in the same order as in ApplyCommand.
			/// </summary>
			public static void DragDimensionText(INote draggedNote, IDimensionPresentation dimPresentation, Vector translationOffset)
			{
				if (dimPresentation == null || draggedNote == null)
					return;

				var display = dimPresentation.CalculateDisplay();
				if (display == null)
					return;

				var leaderFrame = draggedNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (leaderFrame == null)
					return;

				Point3D pointOnCurve;
				leaderFrame.TryGetPointOnCurve(draggedNote, out pointOnCurve);

				var dimCurve = dimPresentation.DimensionCurve;
				if (dimCurve == null)
					return;

				// The angular branch works on this local copy of the current parameter, so no wrap
				// history carries between calls.
				var prevOffset = leaderFrame.GetIntervalOffset(draggedNote).GetParameter(dimCurve.Interval);
				if (display is IAngularDimensionDisplay || display is IArcLengthRadialDimensionDisplay)
				{
					DragAngularText(draggedNote, dimPresentation, false, 0, 0, false,
						pointOnCurve, translationOffset, ref prevOffset);
				}
				else if (display is ILinearDimensionDisplay)
				{
					DragLinearText(draggedNote, dimPresentation,
						false, 0, 0, false, pointOnCurve, translationOffset);
				}
				else if (display is IDiaRadDimensionDisplay)
					DragDiameterText(draggedNote, dimPresentation, pointOnCurve, translationOffset);
				else if (display is IChamferDimensionDisplay)
				{
					DragLinearText(draggedNote, dimPresentation, false, 0, 0, false,
						pointOnCurve, translationOffset);
				}
			}

			/// <summary>
			/// Builds the command for the current display kind and applies it, returning false when
			/// there is no display or none of the four kinds match.
			/// </summary>
			bool ApplyCommand()
			{
				ModifyDimensionCommand cmd = null;
				var display = dimPresentation.CalculateDisplay();
				if (display == null)
					return false;
				// Angular and arc-length are tested first, so a display that is also linear takes
				// the angular path.
				if (display is IAngularDimensionDisplay || display is IArcLengthRadialDimensionDisplay)
				{
					cmd = new ModifyDimensionCommand(Window, DragAngularText, OblaLio.Properties.Resources.DragDimensionText);
				}
				else if (display is ILinearDimensionDisplay)
				{
					cmd = new ModifyDimensionCommand(Window, DragLinearText, OblaLio.Properties.Resources.DragDimensionText);
				}
				else if (display is IDiaRadDimensionDisplay)
					cmd = new ModifyDimensionCommand(Window, DragDiameterText, OblaLio.Properties.Resources.DragDimensionText);
				else if (display is IChamferDimensionDisplay)
					cmd = new ModifyDimensionCommand(Window, DragLinearText, OblaLio.Properties.Resources.DragDimensionText);
				return cmd != null && Window.Session.ApplyCommand(cmd);
			}
			bool CompleteCommand()
			{
				// The session is asked to complete only if the final apply succeeded.
				return ApplyCommand() && Window.Session.CompleteCommand();
			}
			void UpdateCursorPoint(ILine ray)
			{
				// A null ray falls back to the active view's cursor ray.
				if (ray == null)
					ray = Window.ActiveView.CursorRay.Ray;
				Point3D projected;
				// The ray is projected onto the plane through the note frame's origin with normal
				// DirZ; if there is no intersection, the previous cursorPosition is kept but the
				// ray is still stored for the hit-radius calculation.
				if (new Plane(manager.DraggedNote.Frame.Origin, manager.DraggedNote.Frame.DirZ).
					TryGetPointInPlane(ray, out projected))
					cursorPosition = projected;
				currentCursorRay = ray;
			}
			/// <summary>
			/// Escape aborts the command, returns to the initial state and reports true.
			/// </summary>
			public override bool ProcessEscape()
			{
				Session.Current.AbortCommand();
				GotoInitialState();
				return true;
			}

			/// <summary>
			/// The state takes no handle messages, and IsValid accepts no target.
			/// </summary>
			public bool CanAcceptHandleMessages
			{
				get
				{
					return false;
				}
			}
			public bool IsValid(IEvaluation target, bool preselection)
			{
				return false;
			}
		}
	}
}
