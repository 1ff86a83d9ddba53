/*
 * Keeps an annotation's placement relative to a drawing view as two offsets within the view's
 * bounding box plus a rotation angle, so the annotation follows the view when its box changes. The
 * constructors and SetFormFromFrame turn a starting point and x direction into that form.
 * DoGetEvaluatedObject reverses it: it finds a reference point in the view's current box, builds a
 * rotated local frame from the angle, and hands both to FrameRelativeToViewHelper. The helper adds
 * the annotation shift that the constructor from an absolute frame subtracted, so an unchanged box
 * gives back the same frame.
 */
using System;
using System.Xml.Serialization;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Drawing {
	[Serializable]
	[XmlType(IncludeInSchema=true)]
	public class DrawingViewFrameProportionateToBoundingBox : EvaluatedAnnotationFrameRelativeToViewBase, IEvaluatedAnnotationFrameRelativeToView {
		public static DrawingViewFrameProportionateToBoundingBox CreateBelowView(IDrawingView view) => new DrawingViewFrameProportionateToBoundingBox(view);
		public static DrawingViewFrameProportionateToBoundingBox CreateAtFrame(IAnnotation owner, IDrawingView view, IFrame absoluteFrame) {
			DrawingViewFrameProportionateToBoundingBox result = new DrawingViewFrameProportionateToBoundingBox(view, owner, absoluteFrame);
			result.EvaluatedObject(owner);
			return result;
		}

		/// <summary>
		/// The starting offsets stay in place whenever SetFormFromFrame returns early because it
		/// has no view or the box is empty.
		/// </summary>
		private SymmetricIntervalOffset horizontalOffset = new SymmetricIntervalOffset(0.5);
		private SymmetricIntervalOffset verticalOffset = new SymmetricIntervalOffset(0.0);
		private double angle;

		protected DrawingViewFrameProportionateToBoundingBox() {}

		protected DrawingViewFrameProportionateToBoundingBox(IDrawingView view) : base(view) {
  Point3D origin;
  Box box;
  // The box used here also includes the view's aligned subviews, and the starting point is the
  // bottom centre of that box.
  if (FrameRelativeToViewHelper.TryGetViewBottomPointAndBox(view, out origin, out box))
   SetFormFromFrame(box, origin, Direction.DirX);

  // A DrawingViewScaleFrame below the same view is set as Fallback only when the base constructor
  // left none.
  if (Fallback is null)
   Fallback = DrawingViewScaleFrame.CreateBelowView(view);
		}

		protected DrawingViewFrameProportionateToBoundingBox(IDrawingView view, IAnnotation owner, IFrame absoluteFrame) : base(view) {
  // The annotation shift is (-width/2, -height, 0). Example: width 10, height 4 and frame origin
  // (50,20) store (55,24), and evaluation later adds the shift back to get (50,20).
  Point3D origin = absoluteFrame.Origin - FrameRelativeToViewHelper.GetAnnotationShift(owner);
  SetFormFromFrame(view, origin, absoluteFrame.DirX);

  if (Fallback is null)
   Fallback = DrawingViewScaleFrame.CreateAtFrame(owner, view, absoluteFrame);
		}

		protected DrawingViewFrameProportionateToBoundingBox(DrawingViewFrameProportionateToBoundingBox other, IMoniker<IDrawingView> viewMoniker) : base(other, viewMoniker) {
			// If other is null, the starting offsets and a zero angle are kept.
			if (other is not null) { // else nothing to copy
				this.horizontalOffset = other.horizontalOffset;
				this.verticalOffset = other.verticalOffset;
				this.angle = other.angle;
			}
		}

		protected DrawingViewFrameProportionateToBoundingBox(DrawingViewFrameProportionateToBoundingBox other) : this(other, viewMoniker: null) {}

		/// <summary>
		/// Uses only the view's own bounding box, with no aligned subviews.
		/// </summary>
		private void SetFormFromFrame(IDrawingView view, Point3D origin, Direction dirX) {
  if (view is null)
   return;

  SetFormFromFrame(view.GetBoundingBox(Matrix.Identity), origin, dirX);
		}

		/// <summary>
		/// The stored angle covers only the in-plane part of dirX. For example, dirX (0,1,0) gives
		/// π/2.
		/// </summary>
		private void SetFormFromFrame(Box box, Point3D origin, Direction dirX) {
  if (box.IsEmpty)
   return;

  horizontalOffset = new SymmetricIntervalOffset(new Interval(box.Min[0], box.Max[0]), origin[0]);
  verticalOffset = new SymmetricIntervalOffset(new Interval(box.Min[1], box.Max[1]), origin[1]);
  angle = Math.Atan2(dirX[1], dirX[0]);
		}

		/// <summary>
		/// Returns null when the frame or the owner is missing. Otherwise the form is rebuilt from
		/// the absolute frame against the owner's view.
		/// </summary>
		protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps) {
  if (frame is null || owner is null)
   return null;

  return new DrawingViewFrameProportionateToBoundingBox(GetView(owner.Context), owner, frame);
		}

		protected override IFrame DoGetEvaluatedObject(IAnnotation parent) {
  IFrame localFrame;
  // The local frame sits at Point3D.Origin, so only its directions count. The position comes from
  // the reference point and the annotation shift.
  Point3D? referencePoint = GetViewReferencePointAndLocalFrame(parent, out localFrame);
  return FrameRelativeToViewHelper.GetAbsoluteFrameFromCustom(parent, referencePoint, localFrame);
		}

		protected override IEvaluatedAnnotationFrame CreateRemappedCopy(IMoniker<IDrawingView> drawingViewMoniker)
			=> new DrawingViewFrameProportionateToBoundingBox(this, drawingViewMoniker);

		public override bool Equals(IEvaluatedAnnotationFrame other) {
  if (this == other)
   return true;

  if (!base.Equals(other))
   return false;

  DrawingViewFrameProportionateToBoundingBox realOther = other as DrawingViewFrameProportionateToBoundingBox;
  if (realOther is null)
   return false;

  // The offsets use the != operator, while the angle uses a tolerance through
  // Accuracy.EqualAngles.
  if (horizontalOffset != realOther.horizontalOffset)
   return false;

  if (verticalOffset != realOther.verticalOffset)
   return false;

  if (!Accuracy.EqualAngles(this.angle, realOther.angle))
   return false;

  return true;
		}

		IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone() => new DrawingViewFrameProportionateToBoundingBox(this);

		/// <summary>
		/// Returns null when there is no view or its box is empty, so the helper falls back to
		/// Frame.World. The point always has z = 0.
		/// </summary>
		private Point3D? GetViewReferencePoint(IDrawingView view) {
  if (view is null)
   return null;

  Box box = view.GetBoundingBox(Matrix.Identity);
  if (box.IsEmpty)
   return null;

  return new Point3D(
   horizontalOffset.GetParameter(new Interval(box.Min[0], box.Max[0])),
   verticalOffset.GetParameter(new Interval(box.Min[1], box.Max[1])),
    0);
		}
		private Point3D? GetViewReferencePoint(IAnnotation owner) {
  if (owner is null)
   return null;

  return GetViewReferencePoint(GetView(owner.Context));
		}
		/// <summary>
		/// localFrame is set before the null check, so callers get Frame.World even when owner is
		/// null.
		/// </summary>
		private Point3D? GetViewReferencePointAndLocalFrame(IAnnotation owner, out IFrame localFrame) {
  localFrame = Frame.World;

  if (owner is null)
   return null;

  Point3D? result = GetViewReferencePoint(GetView(owner.Context));

  Direction dirX;
  Direction dirY;
  GetDirections(out dirX, out dirY);
  localFrame = new Frame(Point3D.Origin, dirX, dirY);
  return result;
		}

		/// <summary>
		/// dirY is DirZ crossed with dirX, which turns dirX 90° in the plane. For example, dirX
		/// (0,1,0) gives dirY (-1,0,0).
		/// </summary>
		private void GetDirections(out Direction dirX, out Direction dirY) {
  dirX = new Direction(Math.Cos(angle), Math.Sin(angle), 0);
  dirY = Direction.Cross(Direction.DirZ, dirX);
		}
	}

	internal static class FrameRelativeToViewHelper {
		// points are relative to the drawing view
		internal static IFrame GetAbsoluteFrameFromCustom(IAnnotation owner, Point3D? referencePoint, IFrame customFrame) {
  if (owner is null)
   return Frame.World;

  return GetAbsoluteFrameFromCustom(owner.Width, owner.Height, referencePoint, customFrame);
		}
		/// <summary>
		/// A missing reference point gives Frame.World. Otherwise the origin is the reference point
		/// plus the custom origin and the shift, flattened with To2D.
		/// </summary>
		internal static IFrame GetAbsoluteFrameFromCustom(double width, double height, Point3D? referencePoint, IFrame customFrame) {
  if (!referencePoint.HasValue)
   return Frame.World;

  Vector shift = GetAnnotationShift(width, height);
  return new Frame((referencePoint.Value + (customFrame.Origin - Point3D.Origin + shift)).To2D, customFrame.DirX, customFrame.DirY);
		}

		internal static Vector GetAnnotationShift(IAnnotation owner) {
  if (owner is null)
   return Vector.Zero;

  return GetAnnotationShift(owner.Width, owner.Height);
		}
		internal static Vector GetAnnotationShift(double width, double height) {
  return new Vector(-width / 2, -height, 0);
		}

		/// <summary>
		/// Moves the old custom origin by the change in absolute origin and takes its directions
		/// from the new absolute frame.
		/// </summary>
		internal static IFrame GetCustomFrameFromAbsolute(IFrame oldAbsoluteFrame, IFrame oldCustomFrame, IFrame newAbsoluteFrame) {
  return new Frame((oldCustomFrame.Origin + (newAbsoluteFrame.Origin - oldAbsoluteFrame.Origin)).To2D, newAbsoluteFrame.DirX, newAbsoluteFrame.DirY);
		}

		internal static Point3D? TryGetViewBottomPoint(IDrawingView drawingView) {
  Point3D origin;
  Box box;
  if (TryGetViewBottomPointAndBox(drawingView, out origin, out box))
   return origin;

  return null;
		}
		/// <summary>
		/// Both out values come from TryGetHelper.Failed when there is no view or the combined box
		/// is empty.
		/// </summary>
		internal static bool TryGetViewBottomPointAndBox(IDrawingView drawingView, out Point3D point, out Box box) {
  if (drawingView is null)
   return TryGetHelper.Failed(out point, out box);

  box = drawingView.GetBoundingBox(Matrix.Identity);
  // Adds each aligned subview's box to the view's own box.
  foreach (IDrawingView aligned in DrawingViewHelper.GetAllAlignedSubViews(drawingView))
   box += aligned.GetBoundingBox(Matrix.Identity);

  if (box.IsEmpty)
   return TryGetHelper.Failed(out point, out box);

  double x = box.Center.X;
  // Centre y minus half the height is the bottom edge. For example, a box from (0,0) to (10,4)
  // gives the point (5,0,0).
  double y = box.Center.Y - box.Size.Y / 2;
  point = new Point3D(x, y, 0);
  return true;
		}
	}
}
