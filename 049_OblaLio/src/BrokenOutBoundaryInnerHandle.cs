using System;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Extension handle for broken out boundaries on a detail view.
    /// </summary>
    public class BrokenOutBoundaryInnerHandle : ImplicitEvaluation<IBrokenOutBoundaryInnerHandle>, IBrokenOutBoundaryInnerHandle, IHighlightable
    {
        private DetailViewGraphicsHandleIndex index;

        /// <summary>
        /// Constructor for an implicit evaluation
        /// </summary>
        /// <param name="parent">The parent object for this implicit evaluation</param>
        /// <param name="index">The unique index sent by the client DLL</param>
        public BrokenOutBoundaryInnerHandle(IBrokenOutBoundaryHandle parent, DetailViewGraphicsHandleIndex index)
            : base(parent)
        {
            this.index = index;
        }

        /// <summary>
        /// Gets the current parent object
        /// </summary>
        public new IBrokenOutBoundaryHandle Parent
        {
            get { return (IBrokenOutBoundaryHandle)base.Parent; }
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        #region ImplicitEvaluation implementation

        /// <summary>
        /// Create an Occurrence
        /// </summary>
        /// <param name="instance">The instasnce the occurrence will be created in</param>
        /// <returns>Occurrence class that abstracts any knowledge of this object from the client DLL</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        #endregion // ImplicitEvaluation implementation

        #region Miscellaneous implementation

        /// <summary>
        /// Compares equality with another handle using type and value equality
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>Whether the objects are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj is BrokenOutBoundaryInnerHandle)
            {
                BrokenOutBoundaryInnerHandle otherHandle = (BrokenOutBoundaryInnerHandle)obj;
                // The type test is on the concrete class, not the interface, so other
                // IBrokenOutBoundaryInnerHandle implementations never compare equal.
                return otherHandle.Parent == Parent && index.CompareTo(otherHandle.index) == 0;
            }
            return false;
        }

        /// <summary>
        /// Gets a hash code for this object
        /// </summary>
        /// <returns>A hash code based on the type and value</returns>

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ index.GetHashCode();
        }

        #endregion // Miscellaneous implementation

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new BrokenOutBoundaryInnerHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), index);
        }

        #region ISelectable Members

        /// <summary>
        /// Returns the point of the geometry curve
        /// </summary>
        /// <param name="trimCurve"></param>
        /// <returns></returns>
        public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
        {
            // Returns a zero-length curve at the parent's attachment or translation point. It
            // fails for a missing parent, an empty index, a non-point index, or a point that is
            // not set.
            trimCurve = null;
            IBrokenOutBoundaryHandle parent = Parent;
            if (parent == null)
            {
                return false;
            }
            DetailViewGraphicsHandleIndex index = Index;
            if (index.IsEmpty)
            {
                return false;
            }
            if (!(index.pointHandleType != null))
            {
                return false;
            }
            // Any other point handle type falls to default and fails, so no curve is produced for
            // it.
            switch ((DetailViewBoundaryPointHandleType)index.pointHandleType.Value)
            {
                case DetailViewBoundaryPointHandleType.Attachment:
                    {
                        Point3D? attachmentPoint = parent.AttachmentPoint;
                        if (attachmentPoint == null)
                        {
                            return false;
                        }
                        trimCurve = TrimmedCurve.Create(new PointGeometryCurve(attachmentPoint.Value));
                        return true;
                    }
                case DetailViewBoundaryPointHandleType.TranslationPoint:
                    {
                        Point3D? translationPoint = parent.TranslationPoint;
                        if (translationPoint == null)
                        {
                            return false;
                        }
                        trimCurve = TrimmedCurve.Create(new PointGeometryCurve(translationPoint.Value));
                        return true;
                    }
                default:
                    return false;
            }
        }

        public new DetailViewGraphicsHandleIndex Index => index;

        /// <summary>
        /// Adds the parent's update state, so this handle counts as stale whenever the boundary's
        /// points change.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            if (Parent != null && !((IDeleteStateProvider)Parent).IsDeleted)
            {
                state.AddState(Parent.UpdateState);
            }
        }

        /// <summary>
        /// This returns the hit that the cursor hit for this object
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay">The view-aware ray that was cast to get this hit, can also be obtained from hit.CursorRay</param>
        /// <returns>
        /// The first (closest) hit on this object or SelectionHit.Empty if the object is not hit by the cursor ray
        /// This should never return null
        /// </returns>
        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }

        /// <summary>
        /// This returns an updated hit for this object given the current cursorRay - it is expected that this method can be called rapidly
        /// so if there is significant work to do in order to update the hit, it is better to return SelectionHit.Empty and expect that GetHit
        /// or GetFirstHit will be called
        /// </summary>
        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            // not supported
            return SelectionHit.Empty;
        }

        /// <summary>
        /// This returns a list of hits that the cursor will be able to select
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay">The view-aware ray that was cast to get this hit, can also be obtained from hit.CursorRay</param>
        /// <returns>
        /// Should not return null
        /// </returns>
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        /// <summary>
        /// This returns a list of hits that the cursor will be able to select. May return null.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay">The view-aware ray that was cast</param>
        /// <returns>
        /// Returns null if no hits
        /// </returns>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            // The point is resolved before any hit testing, so a handle whose point is not set can
            // never be hit.
            if (!TryGetTrimmedCurve(out ITrimmedCurve trimCurve))
            {
                return null;
            }
            // Hard cast, the same as in the boundary handle; c and view are not used further
            // below.
            CursorRay c = (CursorRay)cursorRay;
            var view = c.View;
            DetailViewGraphicsHandleIndex index = Index;
            if (index.IsEmpty)
            {
                return null;
            }
            if (index.pointHandleType != null)
            {
                SelectionHitList retVal = null;
                if (CursorRay.IsSelectPoint(cursorRay, trimCurve.StartPoint))
                {
                    // Only the curve's start point is tested, since the curve has zero length.
                    double distanceAlong = ((IHasCurve)cursorRay.Ray).ProjectPoint(trimCurve.StartPoint).Param;
                    SelectionHitList.AddHit(ref retVal, new SelectionHit(this, trimCurve.StartPoint, distanceAlong));
                }
                return retVal;
            }
            return null;
        }

        /// <summary>
        /// Inner handles are ordered by index alone, ignoring ray distance. A tie falls back to the
        /// view region's Id, two levels up.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            if (other.TargetEvaluation is IBrokenOutBoundaryInnerHandle otherHandle)
            {
                int comp = 0;

                // first sort by index
                comp = index.CompareTo(otherHandle.Index);
                if (comp != 0)
                {
                    return comp;
                }

                // as a last resort, sort by the parent id to make sure topology sorting is stable
                return Parent.Parent.Id.CompareTo(otherHandle.Parent.Parent.Id);
            }
            return 0;
        }

        public static void RenderInnerHandle(IBrokenOutBoundaryInnerHandle handle, GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            // A null, deleted or non-drawing target draws nothing, as does a handle whose point
            // cannot be resolved.
            if (!(graphicsScene is DrawingScene) || handle == null || ((IDeleteStateProvider)handle).IsDeleted)
            {
                return;
            }
            IBrokenOutBoundaryInnerHandle innerHandle = handle;
            if (!innerHandle.TryGetTrimmedCurve(out var trimCurve))
            {
                return;
            }
            DetailViewGraphicsHandleIndex index = handle.Index;
            if (index.IsEmpty)
            {
                return;
            }
            if (!index.pointHandleType.HasValue)
            {
                return;
            }
            switch ((DetailViewBoundaryPointHandleType)index.pointHandleType.Value)
            {
                case DetailViewBoundaryPointHandleType.Attachment:
                    if (selectionStyle.IsHighlight)
                    {
                        SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewAttachmentPointHighlit.png", trimCurve.StartPoint);
                    }
                    else
                    {
                        SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewAttachmentPoint.png", trimCurve.StartPoint);
                    }
                    break;
                // Any point type other than Attachment is drawn with the translation sprite.
                case DetailViewBoundaryPointHandleType.TranslationPoint:
                default:
                    if (selectionStyle.IsHighlight)
                    {
                        SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPointHighlit.png", trimCurve.StartPoint);
                    }
                    else
                    {
                        SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPoint.png", trimCurve.StartPoint);
                    }
                    break;
            }
        }

        /// <summary>
        /// The graphics scene that should render these hits with the given visibility.
        /// </summary>
        /// <param name="graphicsScene"></param>
        /// <param name="selectionStyle"></param>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            // Delegates to the parent so that the boundary, the sibling handle and the line are
            // drawn too, with only this handle styled as selected.
            Parent.HighlightAll(this, graphicsScene, selectionStyle, true, true, true);
        }

        #endregion // ISelectable Members

        #region IHighlightable Members

        /// <summary>
        /// Unlike the boundary, which returns true, point sprites report that their rendering is
        /// not clipped.
        /// </summary>
        public bool RenderingIsClipped => false;

        #endregion // IHighlightable Members
    }
}
