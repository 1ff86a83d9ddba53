using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Represents an annotation on a drawing that restricts the extents of the live model
    /// and provides subfeature handles
    /// </summary>
    public class BrokenOutBoundaryHandle : ImplicitEvaluation<IBrokenOutBoundaryHandle>, IBrokenOutBoundaryHandle, IHighlightable
    {
        // the index in the broken out view collection
        int index;

        /// <summary>
        /// Child handle cache keyed by DetailViewGraphicsHandleIndex; it is rebuilt from
        /// GetFixedEvaluations after Update invalidates it, so the children are recreated rather
        /// than mutated.
        /// </summary>
        readonly BrokenOutBoundaryHandlesChildCache extensionHandleCache;
        CachedDataState cachedDataState;

        /// <summary>
        /// Gets the standard list of bounding data used by the inner handle cache
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static ICollection<DetailViewGraphicsHandleIndex> GetFixedEvaluations(IBrokenOutBoundaryHandle parent)
        {
            // A deleted or absent parent yields no inner handles, so the cache ends up empty
            // instead of holding handles whose points cannot be read.
            if (parent != null && !parent.IsDeleted)
            {
                Point3D? attachmentPoint = parent.AttachmentPoint;
                if (attachmentPoint == null)
                {
                    // Both points must exist before either handle is offered; a boundary with only
                    // one point gets no point handles at all.
                    return EmptyList<DetailViewGraphicsHandleIndex>.Default;
                }
                Point3D? translationPoint = parent.TranslationPoint;
                if (translationPoint == null)
                {
                    return EmptyList<DetailViewGraphicsHandleIndex>.Default;
                }
                // Exactly two children, attachment then translation. The -1 is the same in both,
                // so the point type alone tells the two apart.
                return new DetailViewGraphicsHandleIndex[2]
                {
                    new DetailViewGraphicsHandleIndex(-1, DetailViewBoundaryPointHandleType.Attachment),
                    new DetailViewGraphicsHandleIndex(-1, DetailViewBoundaryPointHandleType.TranslationPoint)
                };
            }
            return EmptyList<DetailViewGraphicsHandleIndex>.Default;
        }

        /// <summary>
        /// Returns a filtered list of this object's children.
        /// If you are asking for children of a child class, the returning list will only contained those children of the appropriate type
        /// see <see cref="IEvaluation.GetChildren{TChild}"/>
        /// for more information
        /// </summary>
        /// <typeparam name="TChild">Child type to include in the returned collection</typeparam>
        /// <returns>A collection of children of this object</returns>
        /// <remarks>Ordering of this collection will be different based on a number of factors.
        /// It is not currently stable between instances of OblaLio and should not be used for any kind of right-click/control-click ordering
        /// In most cases this child collection is cloned and therefore contains new instances of the old children.
        /// In this case the equals method is overridden and will successfully compare old children to new children.</remarks>
        public override IList<TChild> GetChildren<TChild>()
        {
            // Throws when this handle is deleted, so callers never receive children of a removed
            // boundary.
            EvalArgument.IsNotDeleted("this", this);
            LazyList<TChild> retVal = new LazyList<TChild>();
            // The test runs from TChild's side: asking for IEvaluation, or any base of the inner
            // handle interface, also returns the inner handles, while an unrelated TChild gets an
            // empty list.
            if (typeof(TChild).IsAssignableFrom(typeof(IBrokenOutBoundaryInnerHandle)))
            {
                // The double cast through object is needed because the compiler cannot convert the
                // generic collection directly to IEnumerable of TChild.
                retVal.AddRange((IEnumerable<TChild>)(object)extensionHandleCache.Children);
            }
            return retVal.List;
        }

        /// <summary>
        /// Constructor for an implicit evaluation
        /// </summary>
        /// <param name="parent">The parent object for this implicit evaluation</param>
        /// <param name="index">The unique index sent by the client DLL</param>
        public BrokenOutBoundaryHandle(IViewRegion parent, int index)
            : base(parent)
        {
            this.index = index;
            // The cache keeps a reference back to this handle, so it can rebuild its children from
            // this handle's current points.
            this.extensionHandleCache = new BrokenOutBoundaryHandlesChildCache(this);
        }

        /// <summary>
        /// Checks to update the cached data state of semantic definitions
        /// </summary>
        protected void CheckUpdate()
        {
            // cachedDataState is a struct field and is never assigned, so its CheckUpdate works on
            // the field in place rather than on a copy.
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Tells this object to clear any cached data it may have. This method should not perform any action that would cause significant
        /// work to be done by the graphics engine (or any other component).
        /// </summary>
        public new void Update()
        {
            base.Update();
            // The child cache is invalidated after the base state is cleared, so the next read of
            // the children rebuilds them from fresh attachment and translation points.
            extensionHandleCache.Invalidate();
        }

        /// <summary>
        /// Gets the current parent object
        /// </summary>
        public new IViewRegion Parent
        {
            get { return (IViewRegion)base.Parent; }
            // The parent is fixed at construction because the index is only meaningful within that
            // view region.
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        #region IHasImplicitEvalIndex Members

        /// <summary>
        /// The implict evaluation index.
        /// </summary>
        public int ImplicitEvalIndex
        {
            get { return index; }
        }

        /// <summary>
        /// Explicit implementation that boxes the int index, so generic ordering through
        /// IComparable gives the same order as the typed property.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return ImplicitEvalIndex; }
        }

        #endregion IHasImplicitEvalIndex Members

        /// <summary>
        /// The view geometry information for this object
        /// </summary>
        public IViewCrossSectionInfo XsecInfo
        {
            get
            {
                IViewRegion parent = Parent;
                // Every geometry getter below follows this pattern: it forwards the index to the
                // parent and returns null, or 0.0 for Depth, once the region is missing or
                // deleted.
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutViewInfo(index);
                }
                return null;
            }
        }

        /// <summary>
        /// The view geometry depth for this object
        /// </summary>
        public double Depth
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetDepth(index);
                }
                return 0.0;
            }
            // Unlike the getter, the setter does not check the parent for null or deletion.
            set { Parent.SetDepth(index, value); }
        }

        /// <summary>
        /// The cutting plane for the solid cross section
        /// </summary>
        public IPlane Plane
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutPlane(index);
                }
                return null;
            }
        }

        /// <summary>
        /// The spline boundary
        /// </summary>
        public Point3D[] SplinePolyline
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutSplinePolyline(index);
                }
                return null;
            }
        }

        /// <summary>
        /// The circle boundary
        /// </summary>
        public ICircle CircleBoundary
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutCircleBoundary(index);
                }
                return null;
            }
        }

        /// <summary>
        /// The attachment point
        /// </summary>
        public Point3D? AttachmentPoint
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutAttachmentPoint(index);
                }
                return null;
            }
        }

        /// <summary>
        /// The translation point
        /// </summary>
        public Point3D? TranslationPoint
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutTranslationPoint(index);
                }
                return null;
            }
        }

        /// <summary>
        /// The composite curve boundary
        /// </summary>
        public CompositeCurve CompositeCurve
        {
            get
            {
                IViewRegion parent = Parent;
                if (parent != null && !parent.IsDeleted)
                {
                    return parent.GetBrokenOutCompositeCurve(index);
                }
                return null;
            }
        }

        #region ImplicitEvaluation implementation

        /// <summary>
        /// Create an Occurrence
        /// </summary>
        /// <param name="instance">The instasnce the occurrence will be created in</param>
        /// <returns>Occurrence class that abstracts any knowledge of this object from the client DLL</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // No occurrence is created, so this handle exists only in the context of its own
            // region.
            return null;
        }

        /// <summary>
        /// Asks the parent to handle the deletion of child.
        /// </summary>
        /// <param name="child">The child option to delete.</param>
        /// <returns>
        /// If the parent supports the deletion of its children, then this method deletes the child and returns true.  If
        /// this method returns false and child still exists, the child will be deleted using the normal delete semantics 
        /// (such as ReparentChildrenOnDelete).  If this method returns true, it is assumed the parent deleted the child.  
        /// This method exists for conceptual reasons, as some objects cannot exist in isolation (for example, you cannot 
        /// have a sketch point unless it's attached to a sketch curve or plane).  Normally, these objects delete when then
        /// objects that depend on them are deleted, but in some cases it is better for the parent object to delete the child
        /// first, then delete itself.
        /// </returns>
        public bool HandleChildDeletion(IEvaluation child)
        {
            // An inner handle cannot exist on its own, so deleting either point handle deletes the
            // whole boundary; true tells the caller the child has already been handled.
            if (child is IBrokenOutBoundaryInnerHandle)
            {
                Delete();
                return true;
            }
            return false;
        }

        #endregion ImplicitEvaluation implementation

        #region ILabel implementation

        IMoniker<IBrokenOutBoundaryHandle> IBrokenOutBoundaryHandle.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBrokenOutBoundaryHandle>(sourceContext);
        }

        #endregion ILabel implementation

        #region Miscellaneous implementation

        /// <summary>
        /// Compares equality with another handle using type and value equality
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>Whether the objects are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj is IBrokenOutBoundaryHandle)
            {
                IBrokenOutBoundaryHandle otherHandle = (IBrokenOutBoundaryHandle)obj;
                // Identity is parent plus index, so a recreated handle with the same pair compares
                // equal to an earlier instance. GetHashCode is built from the same two values.
                return otherHandle.Parent == Parent && otherHandle.ImplicitEvalIndex == ImplicitEvalIndex;
            }
            return false;
        }

        /// <summary>
        /// Gets a hash code for this object
        /// </summary>
        /// <returns>A hash code based on the type and value</returns>

        public override int GetHashCode()
        {
            // The hash XORs the parent hash with index and reads Parent directly, so it would
            // throw if Parent were ever null.
            return Parent.GetHashCode() ^ index;
        }

        #endregion Miscellaneous implementation

        /// <summary>
        /// Create a moniker to this specific object
        /// </summary>
        /// <param name="sourceContext">The resolution context that will be passed to client DLLs when the moniker is resolved</param>
        /// <returns>A strongly typed moniker to this object and its attributes</returns>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker stores the parent's moniker and the int index, never this instance, so
            // it can be resolved again after the handles are rebuilt.
            return new BrokenOutBoundaryHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), index);
        }

        #region ISelectable Members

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
            // The hard cast means this only accepts the concrete CursorRay type; any other
            // ICursorRay implementation throws here.
            CursorRay c = (CursorRay)cursorRay;
            var view = c.View;
            Point3D[] spline = SplinePolyline;
            // Only the spline polyline is hit tested; a circle or composite curve boundary with no
            // spline is never hit.
            if (spline != null && spline.Length != 0 && CursorRay.IsSelectPolyline(cursorRay, spline, out var splinePoint))
            {
                // distanceAlong is the ray parameter of the picked point; CompareTo sorts on it
                // first.
                double distanceAlong = ((IHasCurve)cursorRay.Ray).ProjectPoint(splinePoint).Param;
                SelectionHitList hitList = null;
                SelectionHitList.AddHit(ref hitList, new SelectionHit(this, splinePoint, distanceAlong));
                return hitList;
            }
            return null;
        }

        /// <summary>
        /// Sort order for hits on boundary handles: nearest along the ray first, then lower index,
        /// then parent Id. For example, two hits at the same distance with indexes 2 and 5 put
        /// index 2 first.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            if (other.TargetEvaluation is IBrokenOutBoundaryHandle otherHandle)
            {
                int comp = 0;

                // first compare the distance along the ray
                comp = myDistanceAlong.CompareTo(other.DistanceAlong);
                if (comp != 0)
                {
                    return comp;
                }

                // otherwise sort in increasing index
                comp = ImplicitEvalIndex.CompareTo(otherHandle.ImplicitEvalIndex);
                if (comp != 0)
                {
                    return comp;
                }

                // as a last resort, sort by the parent's id to make sure topology sorting is stable
                return Parent.Id.CompareTo(otherHandle.Parent.Id);
            }
            // A hit on any other kind of object ranks as equal, leaving that order to other
            // comparers.
            return 0;
        }

        #endregion // ISelectable Members

        #region IHighlightable

        public bool RenderingIsClipped
        {
            get { return true; }
        }

        /// <summary>
        /// Renders this handle given a specific evaluation context, allows the renderer to render handles that are owned by that context
        /// </summary>
        /// <param name="highlightedEval">The context evaluation to highlight with, can be null</param>
        /// <param name="graphicsScene"></param>
        /// <param name="selectionStyle"></param>
        /// <param name="renderBoundary">Specifies if the boundary is to be rendered</param>
        /// <param name="renderChildren">Specifies if the children are to be rendered</param>
        /// <param name="renderLine">Specifies if the line between the attachment and translation points is to be rendered</param>
        /// <remarks>
        /// If highlightEval equals this, render as selected,
        /// otherwise, it's not directly selected, but render highlight if we're in its hierarchy
        /// </remarks>
        public void HighlightAll(IEvaluation highlightedEval, GraphicsScene graphicsScene, SelectionStyle selectionStyle, bool renderBoundary, bool renderChildren, bool renderLine)
        {
            // Only a DrawingScene can draw the boundary and sprites; other scenes draw nothing.
            if (!(graphicsScene is DrawingScene))
            {
                return;
            }
            if (renderBoundary)
            {
                // The boundary uses the selection style only when this handle itself is the
                // highlighted one; otherwise it is drawn plain in black.
                DrawingScene.DrawBrokenOutHandleBoundary(this, (DrawingScene)graphicsScene, ((object)highlightedEval == this) ? selectionStyle : SelectionStyle.None, Color.Black);
            }
            if (!renderChildren)
            {
                return;
            }
            IBrokenOutBoundaryInnerHandle attachHandle = null;
            IBrokenOutBoundaryInnerHandle translationHandle = null;
            foreach (IBrokenOutBoundaryInnerHandle handle in extensionHandleCache.Children)
            {
                // Point handles are always drawn, so the first one of each type is also kept for
                // the connecting line. A non-point child is drawn only when it is the one being
                // highlighted.
                if (handle.Index.pointHandleType.HasValue)
                {
                    if (attachHandle == null && handle.Index.pointHandleType.Value == DetailViewBoundaryPointHandleType.Attachment)
                    {
                        attachHandle = handle;
                    }
                    if (translationHandle == null && handle.Index.pointHandleType.Value == DetailViewBoundaryPointHandleType.TranslationPoint)
                    {
                        translationHandle = handle;
                    }
                }
                else if (handle != highlightedEval)
                {
                    continue;
                }
                BrokenOutBoundaryInnerHandle.RenderInnerHandle(handle, graphicsScene, ((object)highlightedEval == handle) ? selectionStyle : SelectionStyle.None);
            }
            // The rubber-band line needs both endpoints to exist and resolve to a point; otherwise
            // it is silently skipped.
            if (renderLine && attachHandle != null && translationHandle != null && attachHandle.TryGetTrimmedCurve(out var attachCurve) && translationHandle.TryGetTrimmedCurve(out var translationCurve))
            {
                ((DrawingScene)graphicsScene).DrawLine(new Point3D[2] { attachCurve.StartPoint, translationCurve.StartPoint }, LineAppearance.ConstructionRubberbandLine);
            }
        }

        /// <summary>
        /// The graphics scene that should render these hits with the given visibility.
        /// </summary>
        /// <param name="graphicsScene"></param>
        /// <param name="selectionStyle"></param>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            // Selecting the boundary itself highlights it and draws the children and the
            // connecting line.
            HighlightAll(this, graphicsScene, selectionStyle, true, true, true);
        }

        #endregion // IHighlightable

        private class BrokenOutBoundaryHandlesChildCache : ImplicitChildCache<IBrokenOutBoundaryHandle, IBrokenOutBoundaryInnerHandle, DetailViewGraphicsHandleIndex>
        {
            public BrokenOutBoundaryHandlesChildCache(IBrokenOutBoundaryHandle parent)
                : base(parent)
            {
            }

            protected override IEnumerable<DetailViewGraphicsHandleIndex> GetChildData(IBrokenOutBoundaryHandle parent)
            {
                return GetFixedEvaluations(parent);
            }

            protected override bool ChildDataEqual(IBrokenOutBoundaryInnerHandle child, DetailViewGraphicsHandleIndex data)
            {
                // Cache matching uses index ordering equality, so an existing child is kept
                // whenever its index compares equal to new data.
                return child.Index.CompareTo(data) == 0;
            }

            protected override IBrokenOutBoundaryInnerHandle GetNewChild(IBrokenOutBoundaryHandle parent, DetailViewGraphicsHandleIndex data)
            {
                return new BrokenOutBoundaryInnerHandle(parent, data);
            }

            /// <summary>
            /// Brings the owning handle's cached state up to date before the cache reads child data
            /// from it.
            /// </summary>
            protected override void CheckUpdateParent(IBrokenOutBoundaryHandle parent)
            {
                ((BrokenOutBoundaryHandle)parent).cachedDataState.CheckUpdate((BrokenOutBoundaryHandle)parent);
            }
        }
    }
}
