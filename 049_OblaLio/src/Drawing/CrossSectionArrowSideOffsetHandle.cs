using System;
using System.Drawing;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
	/// <summary>
	/// Selectable handle along one arrow of a cross-section arrow; dragging it offsets that side of
	/// the arrow (ICrossSectionArrow.TrySetLeftSideOffset / TrySetRightSideOffset).
	/// </summary>
	public class CrossSectionArrowSideOffsetHandle : ImplicitEvaluation<ICrossSectionArrowSideOffsetHandle>, ICrossSectionArrowSideOffsetHandle {
		private readonly bool isLeft;
		public CrossSectionArrowSideOffsetHandle(ICrossSectionArrow parent, bool isLeft)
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
		/// The arrow's start, away from the section line.
		/// </summary>
		public Point3D StartLocation {
			get {
				CrossSectionArrowData data = this.Data;
				if (data == null)
					return Point3D.Origin;
				return isLeft ? data.LeftArrowStart : data.RightArrowStart;
			}
		}
		/// <summary>
		/// The arrow's end on the section line (the point CrossSectionArrow offsets the side to).
		/// </summary>
		public Point3D EndLocation {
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
		/// From the arrow's start toward its end; false when the two coincide.
		/// </summary>
		public bool TryGetArrowDirection(out Direction arrowDir) {
			arrowDir = Direction.Zero;
			if (this.Data == null)
				return false;
			arrowDir = (this.EndLocation - this.StartLocation).Direction;
			return !arrowDir.IsZero;
		}
		public override bool Equals(object obj) {
			CrossSectionArrowSideOffsetHandle that = obj as CrossSectionArrowSideOffsetHandle;
			if (that == null)
				return false;
			return (that.Parent == this.Parent) && (that.isLeft == this.isLeft);
		}
		public override int GetHashCode() {
			return this.Parent.GetHashCode() ^ this.isLeft.GetHashCode();
		}
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
			return new CrossSectionArrowSideOffsetHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.isLeft);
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
		/// A hit when the cursor picks the arrow between its start and end, ordered by the picked
		/// point's parameter along the ray.
		/// </summary>
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay) {
			SelectionHitList list = null;
			if (this.Data != null) {
				Point3D[] arrow = new Point3D[] { this.StartLocation, this.EndLocation };
				if (CursorRay.IsSelectPolyline(cursorRay, arrow, out var point)) {
					double distanceAlong = ((IHasCurve)cursorRay.Ray).ProjectPoint(point).Param;
					SelectionHitList.AddHit(ref list, new SelectionHit(this, point, distanceAlong));
				}
			}
			return list;
		}
		/// <summary>
		/// Nearest along the ray first, then the left handle before the right.
		/// </summary>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other) {
			ICrossSectionArrowSideOffsetHandle thatEval = other.TargetEvaluation as ICrossSectionArrowSideOffsetHandle;
			if (thatEval == null)
				return 0;
			int compare = myDistanceAlong.CompareTo(other.DistanceAlong);
			if (compare != 0) return compare;
			return thatEval.IsLeft.CompareTo(this.IsLeft);
		}
		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle) {
			DrawingScene drawingScene = graphicsScene as DrawingScene;
			if (drawingScene != null)
				drawingScene.DrawCrossSectionArrowSideOffsetHandle(this, selectionStyle, Color.Black);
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
