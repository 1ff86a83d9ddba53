/*
 * Handles the drag step of editing a partial detail view's boundary. Each mouse down or move
 * stores the cursor ray and reapplies one ModifyAnnotationCommand built with DragBoundary and
 * PrepareDrag as its delegates. DragBoundary uses the manager's dragging data to pick a case:
 * translate the whole boundary, move the region attachment point to the preselected geometry, push
 * one segment of a polygonal boundary, or resize a circular one. Ending the drag completes the
 * command and returns to the initial state, while clicks, double clicks and Escape abort it. The
 * global GraphicsSceneContext.SuspendClippedBodyDisplays flag is set in PrepareDrag and cleared on
 * completion, on Exit and through an undo action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Tools;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	public class PartialDetailViewToolDragBoundaryState : AbstractMouseInteractionHandler, IPartialDetailViewStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IDrag, ICustomCursor, ISelectionPostFilter, IDrawingInteractionHandler
	{
		/// <summary>
		/// Source of the dragged detail view graphics, the dragging data (handle type or segment
		/// index), the first projected pick point and the state transitions.
		/// </summary>
		private IPartialDetailViewWorkflowManager manager;
		/// <summary>
		/// Latest ray from MouseDown or MouseMoved; DragBoundary reads it instead of taking the ray
		/// as a parameter.
		/// </summary>
		private ILine cursorRay;
		/// <summary>
		/// Undo action that writes its stored value into the global clipped body display flag when
		/// applied.
		/// </summary>
		public class SetSuspendClippedBodyDisplays : IUndoAction
		{
			private bool value;

			public SetSuspendClippedBodyDisplays(bool value)
			{
				this.value = value;
			}

			/// <summary>
			/// The redo counterpart always carries false, so undo and redo both leave clipped body
			/// displays unsuspended.
			/// </summary>
			public IUndoAction GetRedoAction()
			{
				return new PartialDetailViewToolDragBoundaryState.SetSuspendClippedBodyDisplays(false);
			}

			public void Apply()
			{
				GraphicsSceneContext.SuspendClippedBodyDisplays = this.value;
			}
		}
		/// <summary>
		/// One command shared by every move of a drag; it is cleared in Enter and Exit and created
		/// lazily by ApplyCommand.
		/// </summary>
		private ModifyAnnotationCommand cmd;
		public PartialDetailViewToolDragBoundaryState(IInteractionWindow window)
			: base(window)
		{
		}
		/// <summary>
		/// Preselection stays live while dragging, which the attachment point case needs because it
		/// reads CurrentContext.Preselection.
		/// </summary>
		public bool? PreselectionWhileDragging
		{
			get
			{
				return new bool?(true);
			}
		}
		/// <summary>
		/// Clearing cmd makes the first ApplyCommand of this drag build a fresh command; pushing
		/// this object as post filter routes preselection through IsValid.
		/// </summary>
		public void Enter(IPartialDetailViewWorkflowManager manager)
		{
			this.cmd = null;
			this.manager = manager;
			((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);
			this.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
		}
		/// <summary>
		/// The flag is cleared here too, so clipped bodies show again even when the drag is left
		/// without completing; the filter pushed in Enter is popped to keep the stack balanced.
		/// </summary>
		public void Exit(IPartialDetailViewWorkflowManager manager)
		{
			this.cmd = null;
			GraphicsSceneContext.SuspendClippedBodyDisplays = false;
			((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter(this, true);
			this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
		}
		private void Window_PreselectionChanged(object sender, EventArgs e)
		{
		}
		public override void EndDrag(ILine cursorRay)
		{
			this.CompleteBoundaryMovement();
		}
		public override void MouseDown(ILine cursorRay)
		{
			this.Refresh(cursorRay);
		}
		/// <summary>
		/// Every move reapplies the same command, so the boundary follows the cursor live.
		/// </summary>
		public override bool MouseMoved(ILine cursorRay)
		{
			this.Refresh(cursorRay);
			return false;
		}
		/// <summary>
		/// The ray must be stored before ApplyCommand, because DragBoundary reads this.cursorRay.
		/// </summary>
		private void Refresh(ILine cursorRay)
		{
			this.UpdateCursorPoint(cursorRay);
			this.ApplyCommand();
		}
		private void UpdateCursorPoint(ILine ray)
		{
			this.cursorRay = ray;
			Point3D cursorPosition;
			this.manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPosition);
		}
		/// <summary>
		/// Any click during the drag cancels it rather than committing.
		/// </summary>
		private void ProcessClick(ILine cursorRay)
		{
			this.Abort();
		}
		public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
		{
			this.Abort();
			return true;
		}
		public override void StartClick(ILine cursorRay)
		{
			this.ProcessClick(cursorRay);
		}
		public override void Click(ILine cursorRay)
		{
			this.ProcessClick(cursorRay);
		}
		/// <summary>
		/// Aborts the running session command, then hands control back to the initial state.
		/// </summary>
		private void Abort()
		{
			Session.Current.AbortCommand(false, false);
			this.GotoInitialState();
		}
		private void GotoInitialState()
		{
			this.manager.MoveToState(new PartialDetailViewToolInitialState(this.Window));
		}
		/// <summary>
		/// Stays in this state if applying or completing the command fails.
		/// </summary>
		private void CompleteBoundaryMovement()
		{
			if (this.CompleteCommand())
			{
				this.GotoInitialState();
			}
		}
		public override bool ProcessEscape()
		{
			Session.Current.AbortCommand(false, false);
			this.GotoInitialState();
			return true;
		}
		/// <summary>
		/// Returns false for a null curve, a null segment or any segment tiny at LengthAccuracy; a
		/// curve with no segments passes.
		/// </summary>
		private static bool IsCompositeCurveValid(CompositeCurve curve)
		{
			if (curve == null)
			{
				return false;
			}
			using (IEnumerator<ITrimmedCurve> enumerator = curve.TrimmedCurves.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ITrimmedCurve current = enumerator.Current;
					if (current == null)
					{
						return false;
					}
					if (TrimmedCurve.IsTiny(current, Accuracy.LengthAccuracy))
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Any missing piece makes the method return early, leaving the region's boundary and
		/// attachment point as they were.
		/// </summary>
		private void DragBoundary(ModifyAnnotationCommand cmd)
		{
			if (this.manager.DraggedDetailViewGraphics == null)
			{
				return;
			}
			CompositeCurve compositeCurve = this.manager.DraggedDetailViewGraphics.CompositeCurve;
			if (compositeCurve == null)
			{
				return;
			}
			IDrawingView drawingView = ((IHasDetailView)this.manager.DraggedDetailViewGraphics.Parent).DetailView;
			if (drawingView == null)
			{
				return;
			}
			// This plane is used only by the circle case, as the plane onto which the scale centre
			// is projected.
			IPlane annotationPlane = DynamicDatumTool.GetAnnotationPlane(this.Window);
			if (annotationPlane == null)
			{
				return;
			}
			IViewRegion iViewRegion;
			if (!drawingView.TryGetOuterRegion(out iViewRegion))
			{
				return;
			}
			IDrawingView appropriateHostView = this.manager.DraggedDetailViewGraphics.GetAppropriateHostView(iViewRegion);
			if (appropriateHostView == null)
			{
				return;
			}
			if (iViewRegion.BoundaryCurve == null)
			{
				return;
			}
			// Edits are made on the paper-space projection, then mapped back through
			// CurveToPaperProjection.Inverse before being stored.
			CompositeCurve paperCurve = iViewRegion.BoundaryCurveProjectionInPaperSpace;
			if (paperCurve == null)
			{
				return;
			}
			DetailViewGraphicsHandleIndex draggingData = this.manager.DraggingData;
			// A point handle type means a point handle is dragged; without one, a boundary segment
			// or the circle is dragged.
			if (draggingData.pointHandleType.HasValue)
			{
				draggingData = this.manager.DraggingData;
				if (draggingData.pointHandleType.Value == DetailViewBoundaryPointHandleType.TranslationPoint)
				{
					Point3D? translationPoint = this.manager.DraggedDetailViewGraphics.TranslationPoint;
					if (!translationPoint.HasValue)
					{
						return;
					}
					IPlane plane;
					if (!TrimmedCurve.IsPlanarSet(compositeCurve.TrimmedCurves, out plane))
					{
						return;
					}
					Point3D point;
					if (!plane.TryGetPointInPlane(cursorRay, out point))
					{
						return;
					}
					// Displacement from the stored translation point to the cursor in the curve's
					// plane, mapped by TransformToSheet times the host's TransformToModel into
					// paper space; e.g. a cursor 5 units right of that point shifts the whole
					// boundary by that mapped vector.
					Vector translation = point - translationPoint.Value;
					Matrix transformation = Matrix.CreateTranslation((drawingView.TransformToSheet * appropriateHostView.TransformToModel) * translation);
					paperCurve = paperCurve.CreateTransformedCopy(transformation);
					paperCurve = paperCurve.CreateTransformedCopy(iViewRegion.CurveToPaperProjection.Inverse);
					iViewRegion.BoundaryCurve = paperCurve;
				}
				else
				{
					// Every other point handle type moves the region attachment point and needs a
					// preselection with an approximate point.
					if (this.CurrentContext.Preselection == null)
					{
						return;
					}
					SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;
					if (preselectionPoint.IsEmpty || !preselectionPoint.ApproximatePoint.HasValue)
					{
						return;
					}
					IDerivedPointGeometry derivedPointGeometry;
					Point3D anchorPoint;
					if (!PartialDetailViewTool.TryCreateDrawingViewAnchorPoint(false, false, preselectionPoint.Target, preselectionPoint.ApproximatePoint, out derivedPointGeometry, out anchorPoint))
					{
						return;
					}
					// The derived geometry is stored, not the computed anchorPoint, so the
					// attachment follows the picked geometry.
					iViewRegion.RegionAttachmentPoint = derivedPointGeometry;
				}
			}
			else
			{
				// With several segments, one segment is pushed; next, opposite and previous are
				// offsets of 1, 2 and 3 modulo the count, e.g. with 4 segments and segmentIndex 3
				// they are 0, 1 and 2.
				if (compositeCurve.TrimmedCurves.Count > 1)
				{
					int segmentIndex = this.manager.DraggingData.segmentIndex;
					if (segmentIndex < 0 || compositeCurve.TrimmedCurves.Count <= segmentIndex)
					{
						return;
					}
					int oppositeIndex = (segmentIndex + 2) % compositeCurve.TrimmedCurves.Count;
					if (oppositeIndex < 0 || compositeCurve.TrimmedCurves.Count <= oppositeIndex)
					{
						return;
					}
					int nextIndex = (segmentIndex + 1) % compositeCurve.TrimmedCurves.Count;
					if (nextIndex < 0 || compositeCurve.TrimmedCurves.Count <= nextIndex)
					{
						return;
					}
					int previousIndex = (segmentIndex + 3) % compositeCurve.TrimmedCurves.Count;
					if (previousIndex < 0 || compositeCurve.TrimmedCurves.Count <= previousIndex)
					{
						return;
					}
					IPlane curvePlane;
					if (!TrimmedCurve.IsPlanarSet(compositeCurve.TrimmedCurves, out curvePlane))
					{
						return;
					}
					Point3D cursorPoint;
					if (!curvePlane.TryGetPointInPlane(cursorRay, out cursorPoint))
					{
						return;
					}
					ITrimmedCurve draggedSegment = compositeCurve.TrimmedCurves[segmentIndex];
					if (draggedSegment == null)
					{
						return;
					}
					// Offset from the nearest point on the dragged segment to the cursor; a cursor
					// lying on the segment gives a zero direction and no change.
					Vector offset = cursorPoint - draggedSegment.ProjectPointToCurve(cursorPoint).Point;
					if (offset.Direction.IsZero)
					{
						return;
					}
					ITrimmedCurve paperSegment = paperCurve.TrimmedCurves[segmentIndex];
					if (paperSegment == null)
					{
						return;
					}
					ITrimmedCurve paperOppositeSegment = paperCurve.TrimmedCurves[oppositeIndex];
					if (paperOppositeSegment == null)
					{
						return;
					}
					ITrimmedCurve paperNextSegment = paperCurve.TrimmedCurves[nextIndex];
					if (paperNextSegment == null)
					{
						return;
					}
					ITrimmedCurve paperPreviousSegment = paperCurve.TrimmedCurves[previousIndex];
					if (paperPreviousSegment == null)
					{
						return;
					}
					// The paper-space segment is translated by the offset mapped from model space
					// to sheet space.
					Matrix segmentTransformation = Matrix.CreateTranslation((drawingView.TransformToSheet * appropriateHostView.TransformToModel) * offset);
					ITrimmedCurve thisCurve = TrimmedCurve.Create(paperSegment, segmentTransformation);
					ITrimmedCurve previousConnector = null;
					ITrimmedCurve nextConnector = null;
					// Each neighbour is rebuilt as a straight line from its far endpoint to the
					// moved segment's matching endpoint, chosen by which ends are shared; points
					// are compared with ==.
					if (paperSegment.StartPoint == paperPreviousSegment.EndPoint)
					{
						if (LineSegment.IsValidLine(paperPreviousSegment.StartPoint, thisCurve.StartPoint))
						{
							previousConnector = new LineSegment(paperPreviousSegment.StartPoint, thisCurve.StartPoint);
						}
					}
					else if ((paperSegment.EndPoint == paperPreviousSegment.StartPoint) && LineSegment.IsValidLine(thisCurve.EndPoint, paperPreviousSegment.EndPoint))
					{
						previousConnector = new LineSegment(thisCurve.EndPoint, paperPreviousSegment.EndPoint);
					}
					if (paperSegment.StartPoint == paperNextSegment.EndPoint)
					{
						if (LineSegment.IsValidLine(paperNextSegment.StartPoint, thisCurve.StartPoint))
						{
							nextConnector = new LineSegment(paperNextSegment.StartPoint, thisCurve.StartPoint);
						}
					}
					else if ((paperSegment.EndPoint == paperNextSegment.StartPoint) && LineSegment.IsValidLine(thisCurve.EndPoint, paperNextSegment.EndPoint))
					{
						nextConnector = new LineSegment(thisCurve.EndPoint, paperNextSegment.EndPoint);
					}
					// Both connectors are required, and if either end does not match or would form
					// an invalid line the boundary is left unchanged.
					if (previousConnector == null || nextConnector == null)
					{
						return;
					}
					// The copy keeps every other segment of paperCurve; the opposite segment is
					// written back unchanged.
					CompositeCurve newCurve = new CompositeCurve(paperCurve);
					newCurve.TrimmedCurves[segmentIndex] = thisCurve;
					newCurve.TrimmedCurves[oppositeIndex] = paperOppositeSegment;
					newCurve.TrimmedCurves[previousIndex] = previousConnector;
					newCurve.TrimmedCurves[nextIndex] = nextConnector;
					newCurve = newCurve.CreateTransformedCopy(iViewRegion.CurveToPaperProjection.Inverse);
					// Only a curve that passes IsCompositeCurveValid is stored, so a move that
					// would make a connector tiny is ignored.
					if (PartialDetailViewToolDragBoundaryState.IsCompositeCurveValid(newCurve))
					{
						iViewRegion.BoundaryCurve = newCurve;
						return;
					}
				}
				else
				{
					// A single-segment boundary is treated as a circle, and dragging changes its
					// radius by how far the cursor has moved from or toward the centre.
					ICircle circleBoundary = this.manager.DraggedDetailViewGraphics.CircleBoundary;
					if (circleBoundary == null)
					{
						return;
					}
					IPlane circlePlane = circleBoundary.Plane;
					if (cursorRay == null)
					{
						return;
					}
					Point3D cursorPoint;
					if (!circlePlane.TryGetPointInPlane(cursorRay, out cursorPoint))
					{
						return;
					}
					Point3D firstPoint = this.manager.FirstProjectedPickPoint;
					firstPoint = circlePlane.ProjectPoint(firstPoint).Point;
					double startDistance = (firstPoint - circleBoundary.Origin).Magnitude;
					if (!Accuracy.LengthIsPositive(startDistance))
					{
						return;
					}
					double currentDistance = (cursorPoint - circleBoundary.Origin).Magnitude;
					if (!Accuracy.LengthIsPositive(currentDistance))
					{
						return;
					}
					// E.g. radius 10, first pick 10 from the origin and cursor 13 from it: delta
					// 3, new radius 13, scale 1.3.
					double radiusDelta = currentDistance - startDistance;
					if (radiusDelta == 0.0)
					{
						return;
					}
					double newRadius = circleBoundary.Radius + radiusDelta;
					if (!Accuracy.LengthIsPositive(newRadius))
					{
						return;
					}
					double radius = circleBoundary.Radius;
					double scale = newRadius / radius;
					if (!Accuracy.LengthIsPositive(scale))
					{
						return;
					}
					// The scale centre is the circle origin mapped to sheet space and projected
					// onto the annotation plane, matching the paper-space curve being scaled.
					Point3D pointInPlane = annotationPlane.ProjectPoint((drawingView.TransformToSheet * appropriateHostView.TransformToModel) * circleBoundary.Origin).Point;
					Matrix scaleTransformation = Matrix.CreateScaleAboutPoint(scale, pointInPlane);
					paperCurve = paperCurve.CreateTransformedCopy(scaleTransformation);
					paperCurve = paperCurve.CreateTransformedCopy(iViewRegion.CurveToPaperProjection.Inverse);
					iViewRegion.BoundaryCurve = paperCurve;
				}
			}
		}
		/// <summary>
		/// Suspends clipped body displays for the drag and sets the boundary to null and back to
		/// the same curve, passing it through a change without altering its final value; the undo
		/// action turns the flag off again on undo.
		/// </summary>
		private void PrepareDrag(ModifyAnnotationCommand cmd)
		{
			if (this.manager.DraggedDetailViewGraphics == null)
			{
				return;
			}
			IDrawingView drawingView = ((IHasDetailView)this.manager.DraggedDetailViewGraphics.Parent).DetailView;
			if (drawingView == null)
			{
				return;
			}
			IViewRegion iViewRegion;
			if (!drawingView.TryGetOuterRegion(out iViewRegion))
			{
				return;
			}
			CompositeCurve boundaryCurve = iViewRegion.BoundaryCurve;
			if (boundaryCurve == null)
			{
				return;
			}
			GraphicsSceneContext.SuspendClippedBodyDisplays = true;
			iViewRegion.BoundaryCurve = null;
			iViewRegion.BoundaryCurve = boundaryCurve;
			UndoManagerBase.Instance.AddUndoAction(new PartialDetailViewToolDragBoundaryState.SetSuspendClippedBodyDisplays(false), UndoActionType.Always);
		}
		/// <summary>
		/// Lazy creation means every call within one drag applies the same command instance.
		/// </summary>
		private bool ApplyCommand()
		{
			if (this.cmd == null)
			{
				this.cmd = new ModifyAnnotationCommand(this.Window, new ModifyAnnotationDelegate(this.DragBoundary), new ModifyAnnotationDelegate(this.PrepareDrag), Resources.DragDetailViewBoundaryCurve);
			}
			return this.Window.Session.ApplyCommand(this.cmd);
		}
		/// <summary>
		/// The flag is cleared before the final apply; the result is true only if both applying and
		/// completing succeed.
		/// </summary>
		private bool CompleteCommand()
		{
			GraphicsSceneContext.SuspendClippedBodyDisplays = false;
			return this.ApplyCommand() && this.Window.Session.CompleteCommand(false, false);
		}
		public bool CanAcceptHandleMessages
		{
			get
			{
				return false;
			}
		}
		public bool AllowBodySelection
		{
			get
			{
				return false;
			}
		}
		public bool AllowSketchSelection
		{
			get
			{
				return false;
			}
		}
		public bool AllowPreselection
		{
			get
			{
				return true;
			}
		}
		public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
		{
			return true;
		}
		public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
		{
			return true;
		}
		/// <summary>
		/// Null targets pass; detail view graphics and their handles are always rejected, and other
		/// targets pass only while a region attachment point is dragged and IsValidForAnchorPoint
		/// accepts them.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			if (target == null)
			{
				return true;
			}
			if (target is IDetailViewGraphicsHandle)
			{
				return false;
			}
			if (target is IDetailViewGraphics)
			{
				return false;
			}
			DetailViewGraphicsHandleIndex draggingData = this.manager.DraggingData;
			if (draggingData.pointHandleType.HasValue)
			{
				draggingData = this.manager.DraggingData;
				if (draggingData.pointHandleType.Value == DetailViewBoundaryPointHandleType.RegionAttachmentPoint)
				{
					return PartialDetailViewTool.IsValidForAnchorPoint(target, false);
				}
			}
			return false;
		}
		/// <summary>
		/// Draws the spline polyline preview when it has at least two points, then highlights the
		/// whole dragged graphics; returns false when there is no dragged graphics or scene view.
		/// </summary>
		public bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			IDetailViewGraphics draggedDetailViewGraphics = this.manager.DraggedDetailViewGraphics;
			if (draggedDetailViewGraphics == null)
			{
				return false;
			}
			GraphicsScene sceneGraphicsPort = ((CursorRay)render.CursorRay).View;
			if (sceneGraphicsPort == null)
			{
				return false;
			}
			Point3D[] splinePolyline = draggedDetailViewGraphics.SplinePolyline;
			if (splinePolyline != null && splinePolyline.Length > 1)
			{
				DrawingViewToolHelper.RenderBoundaryPolylinePreview(render, splinePolyline);
			}
			draggedDetailViewGraphics.HighlightAll(null, sceneGraphicsPort, SelectionStyle.None, true, true, true);
			return true;
		}
		public System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return System.Windows.Forms.Cursors.Default;
			}
		}
	}
}
