/*
 * Represents one broken-view cut as a selectable, highlightable handle owned by a view region and
 * identified by an index into that region's cuts. Geometry for drawing and hit testing is read
 * from the parent region and mapped into sheet space through the owning drawing view's transform.
 * Deleting the handle either removes the cut from a region that has no partner view, or merges two
 * views joined by the cut into one. The merge moves the partner views, relinks placements,
 * combines both regions' cut lists, repoints cross-section callouts and then deletes one view.
 * Changing the angle writes to the cut on both sides.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A handle is an implicit evaluation under an IViewRegion, so its identity is only the parent
    /// region plus the index, not a stored cut object.
    /// </summary>
    public class BrokenViewCutHandle : ImplicitEvaluation<IBrokenViewCutHandle>,
        IBrokenViewCutHandle,
        ISelectable,
        ISelectionHitComparable,
        IHighlightable,
        IDeleteParent
    {
        /// <summary>
        /// Index handed to the parent region to look up this handle's cut, angle, curve and attach
        /// point; it also drives equality, hashing, the moniker and selection ordering.
        /// </summary>
        int index;

        public BrokenViewCutHandle(IViewRegion parent, int index)
            : base(parent)
        {
            this.index = index;
        }

        /// <summary>
        /// Returning false means the handle takes no action when a child evaluation is deleted.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            return false;
        }


        public int ImplicitEvalIndex { get { return index; } }
        /// <summary>
        /// The explicit interface version boxes the same int as an IComparable.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex { get { return ImplicitEvalIndex; } }

        /// <summary>
        /// Gets the index of the other view's cut handle.
        /// </summary>
        public static bool TryGetOtherHandleIndex(IBrokenViewCutHandle handle, out int otherIndex, out IViewRegion otherRegion)
        {
            // These defaults are what callers see whenever the method returns false.
            otherIndex = -1;
            otherRegion = null;

            if (handle == null)
                return false;

            IViewRegion parentRegion = handle.Parent;
            if (parentRegion == null)
                return false;

            // The implicit index is not a position in Definition.BrokenViewCuts;
            // TryGetCutAndAddress maps it to the cut and to its address in that array.
            int thisIndex = handle.ImplicitEvalIndex;
            IBrokenViewCut brokenViewCut;
            int cutAddress;
            if (!parentRegion.TryGetCutAndAddress(thisIndex, out brokenViewCut, out cutAddress))
                return false;

            IDrawingView thisDrawing = parentRegion.GetParent<IDrawingView>();
            if (thisDrawing == null)
                return false;

            IDrawingView otherDrawing;
            IBrokenViewCutOrientation otherOrientation;
            IBrokenViewCut otherCut;
            int otherAddress;
            // Finds the view on the far side of the cut together with that view's matching cut,
            // its address and the region that holds it.
            if (!BrokenViewHelper.TryGetOtherView(thisDrawing, brokenViewCut, out otherDrawing, out otherOrientation, out otherCut, out otherAddress, out otherRegion))
                return false;

            // Converts the far cut's array address back into that region's handle index, which is
            // what callers use for angle and deletion calls.
            return otherRegion.TryGetIndex(otherAddress, out otherIndex);
        }

        /// <summary>
        /// Deletes the broken view cut associated with the handle.
        /// Also deletes the corresponding cut on the other view.
        /// </summary>
        public static void TryDeleteBrokenViewCut(IBrokenViewCutHandle handle)
        {
            if (handle == null)
                return;

            IViewRegion parentRegion = handle.Parent;
            if (parentRegion == null)
                return;

            // Same lookup chain as TryGetOtherHandleIndex; cutAddress is the position used below
            // for RemoveAt.
            int thisIndex = handle.ImplicitEvalIndex;
            IBrokenViewCut brokenViewCut;
            int cutAddress;
            if (!parentRegion.TryGetCutAndAddress(thisIndex, out brokenViewCut, out cutAddress))
                return;

            IDrawingView thisDrawing = parentRegion.GetParent<IDrawingView>();
            if (thisDrawing == null)
                return;

            IDrawingView otherDrawing;
            IBrokenViewCutOrientation otherOrientation;
            IBrokenViewCut otherCut;
            int otherAddress;
            IViewRegion otherRegion;
            if (!BrokenViewHelper.TryGetOtherView(thisDrawing, brokenViewCut, out otherDrawing, out otherOrientation, out otherCut, out otherAddress, out otherRegion))
            {
                // No valid other view
                // Just delete the cut
                if (parentRegion.Definition.BrokenViewCuts.Length <= 1)
                {
                    // With one cut or fewer left, both arrays are cleared to null rather than left
                    // as empty arrays.
                    parentRegion.Definition.BrokenViewCuts = null;
                    parentRegion.Definition.LastEvaluatedPoints = null;
                    return;
                }

                List<IBrokenViewCut> cuts = new List<IBrokenViewCut>();
                cuts.AddRange(parentRegion.Definition.BrokenViewCuts);
                // Starts as cuts.Count - 1 null entries, so points stays one shorter than the old
                // cut array even when no evaluated points can be kept.
                Point3D?[] points = new Point3D?[cuts.Count - 1];
                // Points are copied only when they line up one to one with the cuts; otherwise
                // RemoveAt(cutAddress) could drop the wrong point. Example: cuts [a,b,c] with
                // cutAddress 1 become [a,c] and points [p0,p1,p2] become [p0,p2].
                if (parentRegion.Definition.LastEvaluatedPoints != null && parentRegion.Definition.LastEvaluatedPoints.Length == parentRegion.Definition.BrokenViewCuts.Length)
                {
                    List<Point3D?> l = new List<Point3D?>(parentRegion.Definition.LastEvaluatedPoints);
                    l.RemoveAt(cutAddress);
                    points = l.ToArray();
                }
                cuts.RemoveAt(cutAddress);

                parentRegion.Definition.BrokenViewCuts = cuts.ToArray();
                parentRegion.Definition.LastEvaluatedPoints = points;
                return;
            }

            int otherIndex;
            if (!otherRegion.TryGetIndex(otherAddress, out otherIndex))
                return;

            // Runs the merge from the far side, so inside that call the region holding this handle
            // plays the other role and its drawing view is the one deleted at the end.
            TryDeleteBrokenViewCut(otherRegion, otherIndex);
        }

        /// <summary>
        /// Deletes the broken view cut at the specified index.
        /// Also deletes the corresponding cut on the other view.
        /// </summary>
        public static void TryDeleteBrokenViewCut(IViewRegion region, int index)
        {
            if (region == null)
                return;

            IBrokenViewCut brokenViewCut;
            int cutAddress;
            if (!region.TryGetCutAndAddress(index, out brokenViewCut, out cutAddress))
                return;

            IDrawingView thisDrawing = region.GetParent<IDrawingView>();
            if (thisDrawing == null)
                return;

            IDrawingView otherDrawing;
            IBrokenViewCutOrientation otherOrientation;
            IBrokenViewCut otherCut;
            int otherAddress;
            IViewRegion otherRegion;
            if (!BrokenViewHelper.TryGetOtherView(thisDrawing, brokenViewCut, out otherDrawing, out otherOrientation, out otherCut, out otherAddress, out otherRegion))
                return;

            //Can't delete a cut connecting two different broken view definitions.
            if (thisDrawing.Parent != otherDrawing.Parent)
                return;

            int otherIndex;
            if (!otherRegion.TryGetIndex(otherAddress, out otherIndex))
                return;

            // The far view and the views chained to it through cuts are gathered so they all move
            // by the same offset.
            Set<IDrawingView> movingViews = new Set<IDrawingView>();
            movingViews.Add(otherDrawing);
            BrokenViewHelper.TryGetAllCutConnectedViews(otherDrawing, thisDrawing, movingViews);

            ViewRegion.CachedBrokenViewClippingData thisData = region.BrokenClippingData;
            if (thisData.IsEmpty)
                return;

            ViewRegion.CachedBrokenViewClippingData otherData = otherRegion.BrokenClippingData;
            if (otherData.IsEmpty)
                return;

            // index and otherIndex are region handle indexes into the cached clipping arrays; the
            // cut-array addresses are not used here.
            Point3D otherPointBeforeUpdate = thisData.AttachPoints[index];
            IFrame otherOldAttachFrame = thisData.UnangledFrames[index];
            Point3D thisPointBeforeUpdate = otherData.AttachPoints[otherIndex];
            IFrame thisOldAttachFrame = otherData.UnangledFrames[otherIndex];

            if (otherOldAttachFrame == null || thisOldAttachFrame == null)
                return;

            // Both attach points are projected onto the line through the unangled frame's origin
            // along its X direction, so only their offset along that line is measured.
            Line line = new Line(otherOldAttachFrame.Origin, otherOldAttachFrame.DirX);

            otherPointBeforeUpdate = line.ProjectPoint(otherPointBeforeUpdate).Point;
            thisPointBeforeUpdate = line.ProjectPoint(thisPointBeforeUpdate).Point;

            Point3D otherPointBeforeUpdateSheet = thisDrawing.TransformToSheet * otherPointBeforeUpdate;
            Vector otherPointMovement = thisDrawing.TransformToSheet * thisPointBeforeUpdate - otherPointBeforeUpdateSheet;

            Point3D thisPointBeforeUpdateSheet = otherDrawing.TransformToSheet * thisPointBeforeUpdate;
            Point3D otherAttachPointSheet = thisDrawing.TransformToSheet * otherPointBeforeUpdate;
            Vector thisPointMovement = thisPointBeforeUpdateSheet - otherAttachPointSheet;

            // The two otherPointBeforeUpdate terms cancel, so the shift equals where
            // thisPointBeforeUpdate lands under thisDrawing's transform minus where it lands under
            // otherDrawing's transform.
            DrawingViewHelper.MoveView(movingViews, otherPointMovement - thisPointMovement);


            IBrokenViewCut outwardLinkedCut;
            IDrawingView innerDrawingView;
            IBrokenViewPlacementRelationship innerPlacement;
            // The outward linked cut is the one through which otherDrawing is placed relative to
            // an inner view.
            if (!BrokenViewHelper.TryGetOutwardLinkedCut(otherDrawing, out outwardLinkedCut, out innerDrawingView, out innerPlacement))
                return;

            // When the far view was placed from a cut other than the one being removed, this view
            // takes over that placement relationship and link to the inner view.
            if (outwardLinkedCut != null && outwardLinkedCut != otherCut)
            {
                IList<IPlacementViewRelationship> relationships = new List<IPlacementViewRelationship>();
                relationships.Add(new BrokenViewPlacementRelationship(innerDrawingView.Moniker, innerPlacement.OrientationMoniker));
                thisDrawing.Placement.Relationships = relationships;
                DrawingViewFactory.LinkViewToView(thisDrawing, innerDrawingView);
            }

            // Each remaining cut of the far region that leads to a further view is repointed so
            // that view is placed relative to thisDrawing, since otherDrawing is deleted below.
            foreach (IBrokenViewCut otherViewBrokenViewCut in otherRegion.Definition.BrokenViewCuts)
            {
                IDrawingView duplicateInnerDrawingView;
                IBrokenViewCutOrientation duplicateOrientation;
                IBrokenViewCut duplicateBrokenViewCut;
                int duplicateBrokenViewCutAddress;
                IViewRegion duplicateRegion;
                if (otherViewBrokenViewCut != outwardLinkedCut && otherViewBrokenViewCut != otherCut && BrokenViewHelper.TryGetOtherView(otherDrawing, otherViewBrokenViewCut, out duplicateInnerDrawingView, out duplicateOrientation, out duplicateBrokenViewCut, out duplicateBrokenViewCutAddress, out duplicateRegion))
                {
                    IList<IPlacementViewRelationship> relationships = new List<IPlacementViewRelationship>();
                    relationships.Add(new BrokenViewPlacementRelationship(thisDrawing, duplicateOrientation));
                    duplicateInnerDrawingView.Placement.Relationships = relationships;
                    DrawingViewFactory.LinkViewToView(duplicateInnerDrawingView, thisDrawing);
                }
            }

            // Builds the merged cut list: this region's cuts without the removed one, followed by
            // the far region's cuts without its partner cut.
            List<IBrokenViewCut> selectedCuts = new List<IBrokenViewCut>();
            IList<Point3D?> points = null;
            selectedCuts.AddRange(region.Definition.BrokenViewCuts);
            if (region.Definition.LastEvaluatedPoints != null && region.Definition.BrokenViewCuts.Length == region.Definition.LastEvaluatedPoints.Length)
            {
                points = new List<Point3D?>();
                ((List<Point3D?>)points).AddRange(region.Definition.LastEvaluatedPoints);
                // The removed point's position comes from the cut's place in this region's array,
                // which keeps points aligned with selectedCuts.
                points.RemoveAt(selectedCuts.IndexOf(brokenViewCut));
            }
            else if (region.Definition.BrokenViewCuts.Length > 1)
            {
                // Without usable evaluated points the kept cuts get null entries, one per
                // remaining cut.
                points = ListHelper.Create(new Point3D?[region.Definition.BrokenViewCuts.Length - 1]);
            }
            else
            {
                // A single cut is being removed here, so this region contributes no points.
                points = new List<Point3D?>();
            }
            // Example: this region [a,b] removing b, far region [x,y] with partner x, gives
            // selectedCuts [a,y].
            selectedCuts.Remove(brokenViewCut);

            List<IBrokenViewCut> firstSelected = new List<IBrokenViewCut>();
            firstSelected.AddRange(otherRegion.Definition.BrokenViewCuts);
            foreach (IBrokenViewCut cut in firstSelected)
            {
                if (cut != otherCut)
                {
                    selectedCuts.Add(cut);
                    int otherCutIndex = firstSelected.IndexOf(cut);
                    // Evaluated points are taken from the far region only where its array is long
                    // enough; any other cut gets null, so each added cut adds exactly one point.
                    if (otherCutIndex != -1 && otherRegion.Definition.LastEvaluatedPoints != null && otherRegion.Definition.LastEvaluatedPoints.Length - 1 >= otherCutIndex)
                    {
                        points.Add(otherRegion.Definition.LastEvaluatedPoints[otherCutIndex]);
                    }
                    else
                    {
                        points.Add(null);
                    }
                }
            }

            DrawingViewHelper.RefreshDrawingViewNotes(otherDrawing);
            DrawingViewHelper.RefreshDrawingViewNotes(thisDrawing);

            // The definition arrays are written inside a session command with an empty name; an
            // empty merged list clears both arrays to null.
            Session.Current.ExecuteCommand(String.Empty, new Task(() =>
                {
                    if (selectedCuts.Count > 0)
                    {
                        region.Definition.BrokenViewCuts = selectedCuts.ToArray();
                        region.Definition.LastEvaluatedPoints = points.ToArray();
                    }
                    else
                    {
                        region.Definition.BrokenViewCuts = null;
                        region.Definition.LastEvaluatedPoints = null;
                    }
                }));

            // Repair cross section callouts
            IDrawing drawing = otherDrawing.GetParent<IDrawing>();
            List<ICrossSectionArrow> otherCallouts = new List<ICrossSectionArrow>();
            foreach (IDrawingSheet sheet in drawing.Sheets)
            {
                foreach (ICrossSectionArrow callout in sheet.GetChildren<ICrossSectionArrow>())
                {
                    if (callout.CrossSectionView == otherDrawing)
                        otherCallouts.Add(callout);
                }
            }

            foreach (ICrossSectionArrow callout in otherCallouts)
            {
                callout.CrossSectionView = thisDrawing;
            }

            // The far view is deleted only after placements, cuts and callouts have been moved off
            // it.
            otherDrawing.Delete();
        }

        /// <summary>
        /// Deleting a handle deletes its cut, and possibly a merged view, instead of removing the
        /// handle itself.
        /// </summary>
        public override void Delete()
        {
            TryDeleteBrokenViewCut(this);
        }

        /// <summary>
        /// Returns the attach point in sheet coordinates; on failure attachPt stays at the origin.
        /// </summary>
        public bool TryGetAttachPoint(out Point3D attachPt)
        {
            attachPt = Point3D.Origin;

            IDrawingView viewDefinition = Parent.GetParent<IDrawingView>();
            if (viewDefinition == null)
                return false;

            if (Parent.TryGetAttachPoint(index, out attachPt))
            {
                attachPt = viewDefinition.TransformToSheet * attachPt;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sheet-space polyline of the cut's curve, or null when the region has no curve for this
        /// index, there is no drawing view, or trimming fails.
        /// </summary>
        public Point3D[] CurvePolyline
        {
            get
            {
                ITrimmedCurve curve;
                Direction parentDirection;
                if (!Parent.TryGetBrokenCutCurveAndDirection(index, out curve, out parentDirection))
                    return null;

                IDrawingView drawing = Parent.GetParent<IDrawingView>();
                if (drawing == null)
                    return null;

                Matrix sheetToPartTransform = drawing.TransformToSheet;//Drawing View transform.
                curve = TrimmedCurve.Create(curve, sheetToPartTransform);
                // The cut direction is mapped with the same transform as the curve so the trimmed
                // polyline is computed in one space.
                Direction xDirection = sheetToPartTransform * parentDirection;
                Point3D[] polyline;
                if(BrokenViewHelper.TryGetTrimmedPolyline(xDirection, curve, drawing, out polyline))
                    return polyline;
                return null;

            }
        }

        /// <summary>
        /// Getter reports 0 when the region has no angle for this index; the setter writes the
        /// angle to this cut and, when one exists, to the partner cut on the other view.
        /// </summary>
        public double Angle
        {
            get
            {
                double viewAngle;
                if (!Parent.TryGetCutAngle(index, out viewAngle))
                    return 0;
                return viewAngle;
            }
            set
            {
                Parent.TrySetCutAngle(index, value);
                int otherIndex;
                IViewRegion otherRegion;
                if (TryGetOtherHandleIndex(this, out otherIndex, out otherRegion))
                {
                    otherRegion.TrySetCutAngle(otherIndex, value);
                }
            }
        }

        public IViewRegion Parent
        {
            get { return (IViewRegion)base.Parent; }
            // The parent is fixed by the constructor; assigning it throws.
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Two handles are equal when they share a parent region and index, matching the combined
        /// hash below.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BrokenViewCutHandle))
                return false;
            BrokenViewCutHandle other = (BrokenViewCutHandle)obj;
            return (other.Parent == this.Parent && other.index == this.index);
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ index.GetHashCode();
        }

        #region IBrokenViewCutHandle

        IMoniker<IBrokenViewCutHandle> IBrokenViewCutHandle.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBrokenViewCutHandle>(sourceContext);
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is the parent region's moniker plus the index, mirroring how the handle
            // is identified.
            return new BrokenViewCutHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.index);
        }

        #endregion IBrokenViewCutHandle

        #region ISelectable

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
        }

        /// <summary>
        /// Hits are never refreshed; this always returns SelectionHit.Empty.
        /// </summary>
        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Wraps GetHitListOrNull so callers get an empty list instead of null.
        /// </summary>
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList ret = GetHitListOrNull(renderer, cursorRay);
            if (ret == null)
                return new SelectionHitList();
            else
                return ret;
        }

        #endregion ISelectable

        #region ISelectionHitComparable

        /// <summary>
        /// Returns null when there is no polyline or no hit. The cursor ray is cast to CursorRay,
        /// so any other ICursorRay type raises InvalidCastException.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            GraphicsScene scene = ((CursorRay)cursorRay).View;
            SelectionHitList hits = null;

            // Line-weight-aware picking is used only when the screen looks straight down Z, and
            // only when the effective weight is not zero.
            bool viewIsPlanar = scene.ScreenDirZ.IsParallelTo(Direction.DirZ);
            IPlane onscreenPlane = Plane.PlaneXY;

            double lineWeight;
            double? defaultScreenWidthPixel;
            double defaultDocWidth;

            // The weight is resolved with the detail-view boundary type and a thin default, the
            // same style used to draw the cut.
            LineStyleHelper.GetEffectiveLineWeightByObjectType(this, UserDetailSettings.DetailViewBoundaryType, LineWeight.Thin, null, out lineWeight, out defaultScreenWidthPixel, out defaultDocWidth);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            if (Accuracy.LengthIsZero(lineWeight))
            {
                lineWeightEnabled = false;
            }


            Point3D[] vertexes = CurvePolyline;
            if (vertexes == null)
                return hits;

            if (lineWeightEnabled && viewIsPlanar)
            {
                // LINETYPE
                SelectionHit hit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(this, new Point3D[][] { vertexes }, cursorRay, onscreenPlane, lineWeight);
                if (hit != null)
                {
                    SelectionHitList.AddHit(ref hits, hit);
                    return hits;
                }
            }
            else
            {
                Point3D rayHitPoint;
                if (CursorRay.IsSelectPolyline(cursorRay, vertexes, out rayHitPoint))
                {
                    // The hit's distance is the ray parameter of the picked point, which CompareTo
                    // later uses to order hits.
                    double distanceAlongMax = cursorRay.Ray.ProjectPoint(rayHitPoint).Param;
                    SelectionHitList.AddHit(ref hits, new SelectionHit(this, rayHitPoint, distanceAlongMax));
                    return hits;
                }
            }

            return hits;
        }

        /// <summary>
        /// Orders by distance along the ray, then handle index, then parent region Id; a hit on
        /// anything other than a cut handle compares as equal.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            IBrokenViewCutHandle cutHandle = other.TargetEvaluation as IBrokenViewCutHandle;
            if (cutHandle == null)
                return 0;
            int comparison = 0;

            comparison = myDistanceAlong.CompareTo(other.DistanceAlong);
            if (comparison != 0)
                return comparison;

            comparison = ImplicitEvalIndex.CompareTo(cutHandle.ImplicitEvalIndex);
            if (comparison != 0)
                return comparison;

            return Parent.Id.CompareTo(cutHandle.Parent.Id);
        }

        #endregion ISelectionHitComparable

        #region IHighlightable

        /// <summary>
        /// Draws a highlighted sprite at the attach point, then the cut curve as a border polyline
        /// when it has at least two vertices.
        /// </summary>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            DrawingScene drawingScene = graphicsScene as DrawingScene;
            Point3D attachPt;
            if (TryGetAttachPoint(out attachPt))
                SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.TriangleSmallColoredHighlit.png", attachPt);

            Point3D[] vertexes = CurvePolyline;

            if (vertexes == null || vertexes.Length < 2)
                return;
            drawingScene.DrawPolyline(vertexes, DrawingView.BorderIsConstruction, DrawingView.BorderColor, DrawingView.BorderSelectionWidth(selectionStyle));
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The parent region's update state is added so that a change to the region also marks this
        /// handle for an update.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            if (Parent != null && !Parent.IsDeleted)
                state.AddState(Parent.UpdateState);
        }

        #endregion IHighlightable

        /// <summary>
        /// A cut handle never creates an occurrence for an instance; this always returns null.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }
    }
}
