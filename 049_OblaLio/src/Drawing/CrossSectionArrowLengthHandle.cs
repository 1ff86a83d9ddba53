using System;
using System.Drawing;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
	/// <summary>
	/// Selectable handle at the tail of one arrow of a cross-section arrow; dragging it changes the
	/// arrow's length (ICrossSectionArrow.TrySetArrowLength).
	/// </summary>
	public class CrossSectionArrowLengthHandle : ImplicitEvaluation<ICrossSectionArrowLengthHandle>, ICrossSectionArrowLengthHandle {
		private readonly bool isLeft;
		public CrossSectionArrowLengthHandle(ICrossSectionArrow parent, bool isLeft)
				: base(parent) {
			this.isLeft = isLeft;
		}
		public new ICrossSectionArrow Parent {
			get { return (ICrossSectionArrow)base.Parent; }
			set { throw ImplicitEvaluationBase.ErrorNotSupported; }
		}
		public bool IsLeft { get { return this.isLeft; } }
		private CrossSectionArrowData Data {
			get {
				ICrossSectionArrow parent = this.Parent;
				return parent == null ? null : parent.Data;
			}
		}
		/// <summary>
		/// The arrow's start, the end away from the section line.
		/// </summary>
		public Point3D Location {
			get {
				CrossSectionArrowData data = this.Data;
				if (data == null)
					return Point3D.Origin;
				return isLeft ? data.LeftArrowStart : data.RightArrowStart;
			}
		}
		private Point3D EndLocation {
			get {
				CrossSectionArrowData data = this.Data;
				if (data == null)
					return Point3D.Origin;
				return isLeft ? data.LeftArrowEnd : data.RightArrowEnd;
			}
		}
		public IPlane Plane {
			get {
				CrossSectionArrowData data = this.Data;
				if (data == null)
					return null;
				return isLeft ? data.LeftPlane : data.RightPlane;
			}
		}
		/// <summary>
		/// The arrow from its start to its end on the section line; it is drawn at its document
		/// size, so pixelSize is not needed.
		/// </summary>
		public bool TryGetGeometry(double pixelSize, out Point3D[] arrow) {
			if (this.Data == null) {
				arrow = null;
				return false;
			}
			arrow = new Point3D[] { this.Location, this.EndLocation };
			return true;
		}
		/// <summary>
		/// From the arrow's start toward its end; false when the two coincide.
		/// </summary>
		public bool TryGetArrowDirection(out Direction arrowDir) {
			arrowDir = Direction.Zero;
			if (this.Data == null)
				return false;
			arrowDir = (this.EndLocation - this.Location).Direction;
			return !arrowDir.IsZero;
		}
		public override bool Equals(object obj) {
			CrossSectionArrowLengthHandle that = obj as CrossSectionArrowLengthHandle;
			if (that == null)
				return false;
			return (that.Parent == this.Parent) && (that.isLeft == this.isLeft);
		}
		public override int GetHashCode() {
			return this.Parent.GetHashCode() ^ this.isLeft.GetHashCode();
		}
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
			return new CrossSectionArrowLengthHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.isLeft);
		}
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay) {
			return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
		}
		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay) {
			return SelectionHit.Empty;
		}
		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay) {
			return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
		}
		/// <summary>
		/// A hit when the cursor picks the handle's location, ordered by its parameter along the ray.
		/// </summary>
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay) {
			SelectionHitList list = null;
			if (this.Data != null) {
				Point3D loc = this.Location;
				if (CursorRay.IsSelectPoint(cursorRay, loc)) {
					double distanceAlong = ((IHasCurve)cursorRay.Ray).ProjectPoint(loc).Param;
					SelectionHitList.AddHit(ref list, new SelectionHit(this, loc, distanceAlong));
				}
			}
			return list;
		}
		/// <summary>
		/// Nearest along the ray first, then the left handle before the right.
		/// </summary>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other) {
			ICrossSectionArrowLengthHandle thatEval = other.TargetEvaluation as ICrossSectionArrowLengthHandle;
			if (thatEval == null)
				return 0;
			int compare = myDistanceAlong.CompareTo(other.DistanceAlong);
			if (compare != 0) return compare;
			return thatEval.IsLeft.CompareTo(this.IsLeft);
		}
		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle) {
			DrawingScene drawingScene = graphicsScene as DrawingScene;
			if (drawingScene != null)
				drawingScene.DrawCrossSectionArrowLengthHandle(this, selectionStyle, Color.Black);
		}
		public bool RenderingIsClipped { get { return false; } }
		public override void RecordUpdateState(IUpdateState state) {
			base.RecordUpdateState(state);
			// A change to the arrow marks the handle stale.
			if (Parent != null && !Parent.IsDeleted) {
				state.AddState(Parent.UpdateState);
			}
		}
		public sealed override IOccurrence CreateOccurrence(IInstance instance) {
			return null;
		}
	}
}
