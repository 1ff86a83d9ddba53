/*
 * Stands for one piece of a detail view's boundary graphics, either one trimmed curve of the
 * parent's composite curve or the attachment or translation point handle. It holds only its parent
 * and an index. TryGetTrimmedCurve turns that index into geometry on demand, and hit-testing and
 * rendering both start from that geometry. Equality, ordering and the moniker all use the parent
 * and the index, and DetailViewGraphicsHandleMoniker rebuilds an equal handle from them. The
 * parent is fixed at construction and its setter throws.
 */
using System;
using System.Drawing.Drawing2D;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
	/// <summary>
	/// Handle for one trimmed curve segment of the composite curve
	/// representing the detail view boundary, or for one of the
	/// point handles attached to that boundary.
	/// </summary>
	public class DetailViewGraphicsHandle : ImplicitEvaluation<IDetailViewGraphicsHandle>, IDetailViewGraphicsHandle
	{
		/// <summary>
		/// Selects what this handle stands for: a segment number in the parent's composite curve,
		/// or a point-handle kind; see DetailViewGraphicsHandleIndex for the encoding.
		/// </summary>
		private DetailViewGraphicsHandleIndex index;
		public DetailViewGraphicsHandle(IDetailViewGraphics parent, DetailViewGraphicsHandleIndex index)
		: base(parent)
		{
			this.index = index;
		}

		#region IImplicitEvaluation Members
		public IDetailViewGraphics Parent
		{
			get
			{
				return (IDetailViewGraphics) base.Parent;
			}
			set
			{
				// cannot reset the parent for composite curve handles.  set the
				// parent in the constructor instead.  we can't get rid of the
				// method because it's a member of the IImplicitEvaluation interface.
				// there's lots of places where we want to use a type parameter
				// of general type IImplicitEvaluation when all the code needs is
				// to get at the implicit from the moniker so that's why we need
				// this interface.

				throw ImplicitEvaluationBase.ErrorNotSupported;
			}
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}
		#endregion

		#region IImplicitEvaluationBasic<IDetailViewGraphicsHandle> Members

		public override bool Equals(object obj)
		{
			if (! (obj is DetailViewGraphicsHandle)) return false;
			DetailViewGraphicsHandle other = (DetailViewGraphicsHandle)obj;
			// The parent is compared by reference, and the index through CompareTo, so two
			// separately built indices with the same segment number and point kind match.
			return other.Parent == Parent && this.index.CompareTo(other.index) == 0;
		}

		public override int GetHashCode()
		{
			return Parent.GetHashCode() ^ index.GetHashCode();
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			// Pairs the parent's target moniker for the source context with this index; resolving
			// that moniker resolves the parent again and constructs a new handle with the same
			// index.
			return new DetailViewGraphicsHandleMoniker<TEvaluation>(
				this.Parent.GetTargetMoniker(sourceContext), index);
		}
		#endregion

		/// <summary>
		/// Makes the handle's geometry: for a segment, the trimmed curve at that position in the
		/// parent's composite curve; for a point handle, a trimmed curve on a point geometry curve
		/// at the attachment or translation point. Returns false with trimCurve null when the
		/// parent has no composite curve, even for point handles, when the index is empty, when the
		/// segment number is out of range, or when the needed point is unset. Example: with 4
		/// trimmed curves, segment 3 succeeds and segment 4 fails.
		/// </summary>
		public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
		{
			trimCurve = null;
			IDetailViewGraphics parent = Parent as IDetailViewGraphics;
			if (parent == null)
				return false;
			CompositeCurve compositeCurve = parent.CompositeCurve;
			if (compositeCurve == null)
				return false;
			DetailViewGraphicsHandleIndex index = Index;
			if (index.IsEmpty)
				return false;
			// A non-negative segment number takes this branch even if a point kind is also set.
			if (index.segmentIndex > -1)
			{
				if (this.index.segmentIndex < 0 || compositeCurve.TrimmedCurves.Count <= this.index.segmentIndex)
					return false;
				trimCurve = compositeCurve.TrimmedCurves[this.index.segmentIndex];
				return trimCurve != null;
			}
			if (!index.pointHandleType.HasValue)
				return false;
			switch ((DetailViewBoundaryPointHandleType)index.pointHandleType.Value)
			{
				case DetailViewBoundaryPointHandleType.Attachment:
					// The point comes from the parent's display data; an unset point yields no
					// handle geometry.
					Point3D? attachmentPoint = ((IHasDetailViewDisplay)Parent).AttachmentPoint;
					if (!attachmentPoint.HasValue)
						return false;
					trimCurve = TrimmedCurve.Create(new PointGeometryCurve(attachmentPoint.Value));
					return true;

				case DetailViewBoundaryPointHandleType.TranslationPoint:
					Point3D? translationPoint = ((IHasDetailViewDisplay)Parent).TranslationPoint;
					if (!translationPoint.HasValue)
						return false;
					trimCurve = TrimmedCurve.Create(new PointGeometryCurve(translationPoint.Value));
					return true;
			}
			// Any point-handle kind other than these two yields no geometry.
			return false;
		}

		#region IDetailViewGraphicsHandle Members
		public DetailViewGraphicsHandleIndex Index
		{
			get
			{
				return index;
			}
		}
		#endregion
		#region IValidEvaluation Members

		public bool IsValid
		{
			get
			{
				return Parent.IsValid;
			}
		}

		#endregion
		#region IEvaluation Members

		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			// Adding the parent's update state makes the handle count as changed whenever its
			// parent does; a missing or deleted parent adds nothing.
			if (Parent != null && ! Parent.IsDeleted)
				state.AddState(Parent.UpdateState);
		}

		#endregion

		#region UserInterface
		#region ISelectable Members
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
		}

		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
		{
			// Always returns SelectionHit.Empty, so no existing hit is refreshed here.
			return SelectionHit.Empty;
		}

		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
		{
			// Gives an empty list instead of null when nothing is hit.
			return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
		}

		/// <summary>
		/// Hit-tests the handle's geometry against the cursor ray. Point handles are tested at the
		/// trimmed curve's start point. Segments are tested against a line-weighted outline in plan
		/// view, or else as a two-point polyline. Returns null when there is no geometry, when the
		/// handle is invalid or its index empty, or when nothing is hit.
		/// </summary>
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
		{
			SelectionHitList hitList = null;

			ITrimmedCurve trimCurve;
			if (!TryGetTrimmedCurve(out trimCurve))
				return null;

			// The cast expects the ray to be a CursorRay, whose View supplies the scene used for
			// the camera and line-weight checks.
			GraphicsScene graphicsScene = ((CursorRay)cursorRay).View;
			Direction screenDirZ = graphicsScene.ScreenDirZ;
			// Plan view here means the screen Z direction is parallel to the world Z direction.
			bool cameraIsPlanView = screenDirZ.IsParallelTo(Direction.DirZ);
			IPlane detailViewPlane = ((IHasDetailViewDisplay)Parent).Plane;
			double scale = 1.0;
			double? screenSpaceScale;
			double lineweightbeforescale;
			LineStyleHelper.GetEffectiveLineWeightByObjectType(this,
			                                                   UserDetailSettings.DetailViewBoundaryType,
			                                                   LineWeight.Thin,
			                                                   null,
			                                                   out lineweightbeforescale,
			                                                   out screenSpaceScale,
			                                                   out scale);

			bool lineWeightEnabled = graphicsScene.IsLineWeightEnabled;
			// A line weight of zero length is treated as line weights being off, which sends
			// segments to the plain polyline test below.
			if (Accuracy.LengthIsZero(lineweightbeforescale))
				lineWeightEnabled = false;

			if (!IsValid)
				return hitList;

			DetailViewGraphicsHandleIndex graphicsHandleIndex = Index;

			if (graphicsHandleIndex.IsEmpty)
				return hitList;

			// Point handles return here whether hit or not and never reach the segment tests.
			if (graphicsHandleIndex.pointHandleType != null)
			{
				// we have one of the pt handles, not the composite curve
				if (CursorRay.IsSelectPoint(cursorRay, trimCurve.StartPoint))
				{
					// The hit stores the point's parameter along the cursor ray.
					double param = cursorRay.Ray.ProjectPoint(trimCurve.StartPoint).Param;
					SelectionHitList.AddHit(ref hitList, new SelectionHit(this, trimCurve.StartPoint, param));
				}
				return hitList;
			}

			// The weighted outline test needs three things: line weights on, the camera looking
			// along Z, and a boundary that is not partial. Failing any of them falls through to
			// the polyline test.
			if (lineWeightEnabled && cameraIsPlanView && !((IHasDetailViewDisplay)Parent).IsPartialBoundary)
			{
				// render w/ line weight or add a marquee style selection
				SelectionHit lineHit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(
					this, new [] { new [] { trimCurve.StartPoint, trimCurve.EndPoint } }, cursorRay, detailViewPlane, lineweightbeforescale);

				if (lineHit != null)
				{
					SelectionHitList.AddHit(ref hitList, lineHit);
				}
				return hitList;
			}
			else
			{
				Point3D selectPoint;
				if (graphicsHandleIndex.segmentIndex > -1 && CursorRay.IsSelectPolyline(
					cursorRay, new [] { trimCurve.StartPoint, trimCurve.EndPoint }, out selectPoint))
				{
					// The hit is placed at the point the polyline test reported, with that point's
					// parameter along the ray.
					double id = cursorRay.Ray.ProjectPoint(selectPoint).Param;
					SelectionHitList.AddHit(ref hitList, new SelectionHit(this, selectPoint, id));
					return hitList;
				}
			}
			return hitList;
		}

		/// <summary>
		/// Orders hits on detail-view handles by index first, so point handles sort before
		/// segments, then by the Id of the parent's own parent. A hit on anything else compares as
		/// equal (0), and the two distance arguments are not read.
		/// </summary>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
		{
			IDetailViewGraphicsHandle otherHandle = other.TargetEvaluation as IDetailViewGraphicsHandle;
			if (otherHandle == null)
				return 0;

			int c = this.index.CompareTo(otherHandle.Index);
			if (c != 0)
				return c;

			// we know c == 0 which means the handles are the same type
			// handles are the same type, compare the drawing view in which they appear
			return ((IEvaluation)Parent.Parent).Id.CompareTo(((IEvaluation)otherHandle.Parent.Parent).Id);
		}

		/// <summary>
		/// Draws one handle, and only on a DrawingScene. A segment becomes a black polyline of
		/// width 3 between the trimmed curve's ends, and a point handle becomes a sprite at its
		/// start point, using the highlighted sprite when the selection style asks for highlight.
		/// Null or deleted handles, other scene types and handles without geometry draw nothing.
		/// </summary>
		public static void RenderDetailViewGraphicsHandle(IDetailViewGraphicsHandle handle, GraphicsScene graphicsScene, SelectionStyle selectionStyle)
		{
			if (!(graphicsScene is DrawingScene) || handle == null || handle.IsDeleted)
				return;

			ITrimmedCurve trimCurve;
			if (!handle.TryGetTrimmedCurve(out trimCurve))
				return;

			DetailSettingsHelper.GetSettings(handle);

			double scale;
			double? screenSpaceScale;
			double lineweightbeforescale;
			LineStyleHelper.GetEffectiveLineWeightByObjectType(handle.Parent,
			                                                   UserDetailSettings.DetailViewBoundaryType,
			                                                   LineWeight.Thin,
			                                                   null,
			                                                   out lineweightbeforescale,
			                                                   out screenSpaceScale,
			                                                   out scale);

			if (!graphicsScene.IsLineWeightEnabled || handle.Parent.IsPartialBoundary || Accuracy.LengthIsZero(lineweightbeforescale))
				lineweightbeforescale = 0;

			DetailViewGraphicsHandleIndex graphicsHandleIndex = handle.Index;
			if (graphicsHandleIndex.IsEmpty)
				return;

			if (graphicsHandleIndex.segmentIndex > -1)
			{
				graphicsScene.DrawPolyline(new [] { trimCurve.StartPoint, trimCurve.EndPoint }, false, System.Drawing.Color.Black, 3);
			}
			else
			{
				if (graphicsHandleIndex.pointHandleType == null)
					return;
				// Any point kind other than Attachment draws the translation-point sprites.
				if ((DetailViewBoundaryPointHandleType)graphicsHandleIndex.pointHandleType.Value == DetailViewBoundaryPointHandleType.Attachment)
				{
					// highlight attachment point
					if (selectionStyle.IsHighlight)
				    	SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewAttachmentPointHighlit.png",
				    	                 trimCurve.StartPoint);
				    else
				        SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewAttachmentPoint.png",
				    	                 trimCurve.StartPoint);
				}
				else
				{
					// highlight Translate Point
					if (selectionStyle.IsHighlight)
				    	SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPointHighlit.png",
				    	                 trimCurve.StartPoint);
				    else
				    	SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPoint.png",
				    	                 trimCurve.StartPoint);
				}
			}
		}

		/// <summary>
		/// Handles when a selection backup window forces specific presentations
		/// to be rendered as "highlighted"
		/// </summary>
		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
		{

			// Highlighting is delegated to the parent graphics, which is passed this handle and
			// the selection style.
			Parent.HighlightAll(this, graphicsScene, selectionStyle, true, true, true);
		}

		public bool RenderingIsClipped
		{
			get
			{
				return false;
			}
		}
		#endregion
		#endregion
	}
}
