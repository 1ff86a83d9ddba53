/*
 * Represents one end of a cross-section arrow segment as a selectable, highlightable child
 * evaluation of an ICrossSectionArrowSegmentHandle. The bool index picks which point of the
 * parent's SegmentPoints pair is this end, and the other point is exposed as OtherLocation. Both
 * positions are read from the parent on each access and are never stored here. Hit testing yields
 * at most one hit, at Location, and ties are ordered by distance along the ray, then by index,
 * then by the parent's own comparison. Identity is the parent plus the index, which is also what
 * the moniker built in GetMoniker records so the handle can be rebuilt later.
 */
using System;
using System.Drawing;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
	public class CrossSectionArrowAlignedSectionEndHandle : ImplicitEvaluation<ICrossSectionArrowAlignedSectionEndHandle>,
			ICrossSectionArrowAlignedSectionEndHandle {
		/// <summary>
		/// Selects the end: false maps Location to SegmentPoints.Second, and true maps it to
		/// SegmentPoints.First.
		/// </summary>
		private bool index;
		public CrossSectionArrowAlignedSectionEndHandle(ICrossSectionArrowSegmentHandle parent, bool index)
				: base(parent) {
			this.index = index;
		}
		public bool ImplicitEvalIndex { get { return this.index; } }
		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex { get { return this.ImplicitEvalIndex; } }
		/// <summary>
		/// Typed read of the base parent; setting throws, because the handle stays tied to the
		/// segment it was built with.
		/// </summary>
		public new ICrossSectionArrowSegmentHandle Parent {
			get { return (ICrossSectionArrowSegmentHandle)base.Parent; }
			set { throw ImplicitEvaluationBase.ErrorNotSupported; }
		}
		/// <summary>
		/// The handle is valid only while a parent exists and that parent reports segment points;
		/// otherwise Location and OtherLocation fall back to Point3D.Origin.
		/// </summary>
		public bool IsValid {
			get {
				ICrossSectionArrowSegmentHandle parent = this.Parent;
				if (parent == null)
					return false;
				return parent.SegmentPoints != null;
			}
		}
		public Point3D Location {
			get {
				if (this.IsValid == false)
					return Point3D.Origin;
				ICrossSectionArrowSegmentHandle parent = this.Parent;
				if (parent == null)
					return Point3D.Origin;
				Pair<Point3D, Point3D>? points = parent.SegmentPoints;
				if (points == null)
					return Point3D.Origin;
				// With SegmentPoints (A, B), index false gives Location B and OtherLocation A,
				// while index true gives Location A and OtherLocation B.
				if (index == false)
					return points.Value.Second;
				return points.Value.First;
			}
		}
		public Point3D OtherLocation {
			get {
				if (IsValid == false)
					return Point3D.Origin;
				ICrossSectionArrowSegmentHandle parent = Parent;
				if (parent == null)
					return Point3D.Origin;
				Pair<Point3D, Point3D>? points = parent.SegmentPoints;
				if (points == null)
					return Point3D.Origin;
				if (index == false)
					return points.Value.First;
				return points.Value.Second;
			}
		}
		public bool Index { get { return this.index; } }
		/// <summary>
		/// Equal when both handles have the same parent by reference and the same index;
		/// GetHashCode combines the same two values.
		/// </summary>
		public override bool Equals(object obj) {
			if (!(obj is CrossSectionArrowAlignedSectionEndHandle))
				return false;
			CrossSectionArrowAlignedSectionEndHandle that = obj as CrossSectionArrowAlignedSectionEndHandle;
			return (that.Parent == this.Parent) && (that.index == this.index);
		}
		public override int GetHashCode() {
			return this.Parent.GetHashCode() ^ this.index.GetHashCode();
		}
		/// <summary>
		/// Stores the parent's target moniker together with the index, so resolving it rebuilds an
		/// equivalent handle on the resolved segment.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
			return new CrossSectionArrowAlignedSectionEndHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.index);
		}
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay) {
			return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
		}
		/// <summary>
		/// Always returns SelectionHit.Empty, so an existing hit is never refreshed.
		/// </summary>
		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay) {
			return SelectionHit.Empty;
		}
		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay) {
			return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
		}
		/// <summary>
		/// Returns null rather than an empty list when nothing is hit. A hit is added only when the
		/// cursor ray selects Location, and the point's projected parameter on the ray is used as
		/// the distance along.
		/// </summary>
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay) {
			_ = ((CursorRay)cursorRay).View;
			SelectionHitList list = null;
			_ = DetailSettingsHelper.GetSettings(this.Parent).DefaultThickLineWeight;
			if (IsValid) {
				Point3D loc = this.Location;
				if (CursorRay.IsSelectPoint(cursorRay, loc)) {
					double distanceAlong = ((IHasCurve)cursorRay.Ray).ProjectPoint(loc).Param;
					SelectionHitList.AddHit(ref list, new SelectionHit(this, loc, distanceAlong));
				}
			}
			return list;
		}
		/// <summary>
		/// Returns 0 when the other hit targets a different kind of evaluation. Otherwise it orders
		/// by distance along, then by index with false before true, and then defers to the parent's
		/// comparison against a hit rebuilt around the other handle's parent.
		/// </summary>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other) {
			ICrossSectionArrowAlignedSectionEndHandle thatEval = other.TargetEvaluation as ICrossSectionArrowAlignedSectionEndHandle;
			if (thatEval == null)
				return 0;
			int compare = 0;
			compare = myDistanceAlong.CompareTo(other.DistanceAlong);
			if (compare != 0) return compare;
			compare = this.Index.CompareTo(thatEval.Index);
			if (compare != 0) return compare;
			compare = ((ISelectionHitComparable)Parent).CompareTo(myDistanceAway, myDistanceAlong,
			new SelectionHit(thatEval.Parent, other.ApproximatePoint, other.DistanceAlong, other.DistanceAway));
			if (compare != 0) return compare;
			return compare;
		}
		/// <summary>
		/// Draws the whole parent segment handle, then marks this end with the highlighted sprite
		/// and the opposite end with the plain one.
		/// </summary>
		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle) {
			DrawingScene drawingScene = graphicsScene as DrawingScene;

			drawingScene.DrawCrossSectionArrowSegmentHandle(Parent, selectionStyle, Color.Black);
			SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPointHighlit.png", this.Location);
			SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPoint.png", this.OtherLocation);
		}
		public bool RenderingIsClipped { get { return false; } }
		/// <summary>
		/// Adds the parent's update state while the parent exists and is not deleted, so changes to
		/// the segment also mark this handle as changed.
		/// </summary>
		public void RecordUpdateState(IUpdateState state) {
			base.RecordUpdateState(state);
			if (Parent != null && !Parent.IsDeleted) {
				state.AddState(Parent.UpdateState);
			}
		}
		/// <summary>
		/// The handle has no occurrence in instances.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) {
			return null;
		}
	}
}
