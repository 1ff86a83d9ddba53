/*
 * Defers fix-ups of drawing layout until a scope ends: a subclass snapshots sheet state in its
 * constructor, the caller makes changes and calls Commit, and disposing the object then runs
 * Execute. Without Commit, or when Dispose(false) is called, nothing is applied. One subclass
 * records annotations whose leaders attach to drawing views and, if a view moved while the
 * annotation stayed put, shifts the annotation frame by how far the leader point moved. The other
 * records view scene-box centers, view-relative annotation frames and car grid data, then restores
 * the view centers on the sheet, converts the frames back and refits car grid extents where
 * orientation, scale or contour changed.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A hook for maintaining a view relationship at a controlled time after an update.
    /// The user is responsible for evaluating the parent first.
    /// </summary>
    public abstract class WatchViewRelationships : Disposable
    {
        /// <summary>
        /// Set only by Commit; Dispose reads it to decide whether Execute runs.
        /// </summary>
        private bool committed;

        protected abstract void Execute();
        /// <summary>
        /// Execute runs only on explicit disposal after Commit, and the finally block still
        /// disposes the base when Execute throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    if (committed)
                        Execute();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        public void Commit()
        {
            committed = true;
        }
    }
    /// <summary>
    /// Keeps annotations tied to leader points attached to views: it snapshots placements at
    /// construction and, in Execute, shifts each annotation by the sheet movement of its leader
    /// point.
    /// </summary>
    public class WatchAnnotationPlacementRelativeToLeaderAttachViews : WatchViewRelationships
    {
        private readonly IDrawingSheet sheet;
        /// <summary>
        /// One snapshot per annotation: the view its leader point attaches to, the annotation's
        /// model transform and the view's sheet transform at capture, and the point's location.
        /// </summary>
        private struct AnnotationPlacementData
        {
            private readonly IDrawingView view;
            private readonly IAnnotation annotation;
            private readonly ILeader leader;
            private readonly ITerminalLeaderPoint point;
            private readonly Matrix oldAnnotationTransform;
            private readonly Matrix oldViewTransform;
            private readonly Point3D oldLocation;
            public AnnotationPlacementData(IDrawingView view, IAnnotation annotation, ILeader leader,
                ITerminalLeaderPoint point, Matrix oldAnnotationTransform, Matrix oldViewTransform)
            {
                this.view = view;
                this.annotation = annotation;
                this.leader = leader;
                this.point = point;
                this.oldAnnotationTransform = oldAnnotationTransform;
                this.oldViewTransform = oldViewTransform;
                // The location is copied at construction, so Execute can measure how far the point
                // moved afterwards.
                this.oldLocation = point.Location;
            }
            internal void Execute()
            {
                try
                {
                    // This check is necessary because GetSketchSheet() may have discovered an insidious delete state
                    // that requires another update, and this may have invalidated points, etc.
                    if (!point.IsValid)
                        return;

                    // A common reason to fail this is that the window's clip region has changed, but this is not the only possible reason.
                    // This is similar to how we do similar deletions of dimension constraints.  It is not easy to cleanly manage
                    // relationships which span on their parent.
                    if (point.IsDeleted || annotation.IsDeleted || view.IsDeleted)
                        return;

                    Matrix newAnnotationTransform = annotation.TransformToModel;
                    if (newAnnotationTransform == null)
                        return;
                    // A changed annotation transform means the annotation itself was moved, so its
                    // placement is left alone.
                    if (oldAnnotationTransform != newAnnotationTransform)
                        return; // user moved it

                    Matrix newViewTransform = view.TransformToSheet;
                    if (newViewTransform == oldViewTransform)
                        return; // view may have not moved, or STS may have been invalidated
                    // Only the 2D displacement is used; for example, a point that moved from
                    // (10,5) to (12,5) gives a delta of (2,0), which shifts the frame origin by
                    // (2,0) while keeping its axes.
                    Point3D baseLocation = oldLocation.To2D;
                    Vector propogateDelta = point.Location.To2D - baseLocation;
                    // Squared lengths are compared so no square root is needed; movements below
                    // the length accuracy are ignored.
                    if (propogateDelta.MagnitudeSquared < Accuracy.LengthAccuracySquared)
                        return;
                    IFrame oldFrame = annotation.Frame;
                    if (oldFrame == null)
                        return;
                    annotation.Frame = new Frame(oldFrame.Origin+ propogateDelta, oldFrame.DirX, oldFrame.DirY);
                }
                catch (Exception)
                {
                    // Defensive programming, because this is called in more-or-less arbitrary times.
                    // The way Direct Modelling works causes unexpected messages and delete events to come at strange times
                    // because of the way it creates and destroys DMFrameElementDefs.  Some of this must be worked around.
                }
            }
        }
        #region One-time update support
        /// <summary>
        /// Session update state at construction; Execute refreshes the sheet context only when it
        /// has changed since.
        /// </summary>
        private readonly OblaLio.SessionCore.SessionUpdateState initialUpdateState;
        /// <summary>
        /// Snapshots filled by the constructor and cleared once Execute has applied them.
        /// </summary>
        private readonly List<AnnotationPlacementData> backupPlacements = new List<AnnotationPlacementData>();
        #endregion

        public WatchAnnotationPlacementRelativeToLeaderAttachViews(IDrawingSheet sheet)
        {
            this.sheet = sheet;
            // With no sheet nothing is recorded and Execute returns at once.
            if (sheet == null)
                return;

            // Cache the initial update state to avoid unnecessary update.
            initialUpdateState = Session.Current.CurrentSessionUpdateState;

            // Any exception stops collection silently; snapshots added before it are kept and
            // still applied.
            try
            {
                foreach (IAnnotation annotation in sheet.GetChildren<IAnnotation>())
                {
                    IEvaluatedAnnotationFrame evaluatedFrame = annotation.EvaluatedFrame;
                    if (evaluatedFrame == null)
                        continue;
                    // Annotations whose evaluated frame already follows a reference are skipped,
                    // as are those without a frame or a model transform.
                    if (evaluatedFrame.IsRelativeToReference(annotation))
                        continue;
                    if (annotation.Frame == null)
                        continue;
                    Matrix annotationTransform = annotation.TransformToModel;
                    if (annotationTransform == null)
                        continue;
                    // foundOne limits each annotation to one snapshot: the first valid terminal
                    // point, over the leaders in order and their start then end terminators, that
                    // has an attached view, using the first view found.
                    bool foundOne = false;
                    foreach (ILeader leader in annotation.GetChildren<ILeader>())
                    {
                        if (foundOne)
                            break;
                        foreach (ITerminalLeaderPoint point in Walk.Over(leader.StartTerminator, leader.EndTerminator))
                        {
                            if (foundOne)
                                break;
                            if (point == null || !point.IsValid)
                                continue;
                            foreach (IDrawingView view in DrawingViewHelper.WalkLeaderPointAttachedViews(point))
                            {
                                backupPlacements.Add(new AnnotationPlacementData(view, annotation, leader, point, annotationTransform, view.TransformToSheet));
                                foundOne = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Defensive programming, because this is called in arbitrary states.
            }
        }

        /// <summary>
        /// The sheet is updated first so transforms and leader point locations are current before
        /// each snapshot compares and moves its annotation.
        /// </summary>
        protected override void Execute()
        {
            if (sheet == null)
                return;
            // Paranoid update suppression
            if (initialUpdateState != Session.Current.CurrentSessionUpdateState)
                sheet.Context.Update(false);
            foreach (AnnotationPlacementData backup in backupPlacements)
                backup.Execute();
            // Clearing releases the references and makes a repeated Execute do nothing.
            backupPlacements.Clear();
        }
    }
    /// <summary>
    /// Keeps each view's scene-box center at the same sheet position across a change, converts
    /// view-relative annotation frames with ConvertToProportion before and ConvertToOffset after,
    /// and refits car grid extents whose view orientation, scale or contour projection changed.
    /// </summary>
    public class WatchViewPlacementsRelativeToViewBoundingBoxes : WatchViewRelationships
    {
        private readonly IDrawingSheet sheet;
        /// <summary>
        /// Center3D is the scene-box center in the view's own coordinates; Center2D is where that
        /// center lay on the sheet at capture.
        /// </summary>
        private struct ViewCenterData
        {
            private IDrawingView view;
            private Point3D center3D;
            private Point3D center2D;

            public ViewCenterData(IDrawingView view, Point3D center3D, Point3D center2D)
            {
                this.view = view;
                this.center3D = center3D;
                this.center2D = center2D;
            }

            public IDrawingView View
            {
                get { return view; }
                set { view = value; }
            }
            public Point3D Center3D
            {
                get { return center3D; }
                set { center3D = value; }
            }
            public Point3D Center2D
            {
                get { return center2D; }
                set { center2D = value; }
            }
        }
        private readonly List<ViewCenterData> centers = new List<ViewCenterData>();

        private readonly List<Pair<IAnnotation, IEvaluatedAnnotationFrameRelativeToView>> proportionateFrames 
            = new List<Pair<IAnnotation, IEvaluatedAnnotationFrameRelativeToView>>();
        private readonly List<CarGridExtentsData> carGridData = new List<CarGridExtentsData>();
        /// <summary>
        /// Snapshot of one car grid presentation: its geometry, contour points and their projected
        /// UV params, and the first view's scale and orientation at capture.
        /// </summary>
        private struct CarGridExtentsData
        {
            private ICarGridPresentation carGridPresentation;
            private IList<Point3D> fullContour;
            private IList<ParamUV> comparisonVectors;
            private double viewScale;
            private Matrix orientation;
            private ICarGridGeometry geometry;

            public ICarGridGeometry Geometry
            {
                get { return geometry; }
            }
            public double ViewScale
            {
                get { return viewScale; }
            }
            public Matrix Orientation
            {
                get { return orientation; }
            }
            public ICarGridPresentation CarGridPresentation
            {
                get { return carGridPresentation; }
            }
            /// <summary>
            /// Valid when the presentation still exists, is not deleted and yields valid geometry
            /// on the given plane; the stored geometry is not consulted.
            /// </summary>
            public bool IsValid(IPlane presentationPlane)
            {
                if (carGridPresentation == null || carGridPresentation.IsDeleted)
                    return false;
                ICarGridGeometry geometry = carGridPresentation.GetGeometry(presentationPlane);
                return geometry != null && geometry.IsValid;
            }
            public IList<Point3D> FullContour
            {
                get { return fullContour; }
            }
            public IList<ParamUV> ComparisonVectors
            {
                get { return comparisonVectors; }
            }
            public CarGridExtentsData(ICarGridPresentation carGridPresentation, IList<Point3D> fullContour,
                IList<ParamUV> comparisonVectors, double viewScale, Matrix orientation,
                ICarGridGeometry geometry)
            {
                this.carGridPresentation = carGridPresentation;
                this.fullContour = fullContour;
                this.comparisonVectors = comparisonVectors;
                this.viewScale = viewScale;
                this.orientation = orientation;
                this.geometry = geometry;
            }
            /// <summary>
            /// Projects every full-contour point onto the geometry's display plane and returns the
            /// UV params in contour order, which are compared later to detect contour changes; it
            /// returns false with an empty list when the geometry is null or invalid, the view is
            /// null or its scene box is empty.
            /// </summary>
            public static bool TryGetContourVectors(IDrawingView view, ICarGridGeometry geometry, out IList<ParamUV> vectors)
            {
                vectors = EmptyList<ParamUV>.Default;
                if (geometry == null || !geometry.IsValid || view == null)
                    return false;
                Box extents = view.GetSceneBox(Matrix.Identity);
                if (extents.IsEmpty)
                    return false;

                Point3D[] sceneContour = geometry.FullContour;
                IPlane displayPlane = geometry.DisplayPlane;
                Point3D viewCenter = displayPlane.ProjectPoint(extents.Center).Point;
                vectors = new List<ParamUV>();
                foreach (Point3D p in sceneContour)
                    vectors.Add(displayPlane.ProjectPoint(p).Param);
                return true;
            }
        }

        /// <summary>
        /// Requires a non-null sheet, since its Views are read directly.
        /// </summary>
        public WatchViewPlacementsRelativeToViewBoundingBoxes(IDrawingSheet sheet)
        {
            this.sheet = sheet;
            foreach (IDrawingView view in sheet.Views)
            {
                Box extents = view.GetSceneBox(Matrix.Identity);
                if (extents.IsEmpty)
                    continue;
                centers.Add(new ViewCenterData(view, extents.Center, view.TransformToSheet * extents.Center));
            }

            foreach (ICarGridPresentation carGridPresentation in sheet.GetChildren<ICarGridPresentation>())
            {
                if (carGridPresentation == null)
                    continue;
                // Contour and vectors stay empty unless the geometry is valid and its UV params
                // can be taken through the presentation's first view.
                Point3D[] fullContour = EmptyArray<Point3D>.Default;
                IList<ParamUV> comparisonVectors = EmptyList<ParamUV>.Default;
                ICarGridGeometry geometry = carGridPresentation.GetGeometry(sheet.Plane);
                if (geometry != null && geometry.IsValid && CarGridExtentsData.TryGetContourVectors(
                        (carGridPresentation.Views[0] as IDrawingView), geometry, out comparisonVectors))
                    fullContour = geometry.FullContour;
                // A null geometry is replaced by InvalidCarGridGeometry.Instance, so Execute can
                // read Geometry.IsValid without a null check.
                if (geometry == null)
                    geometry = InvalidCarGridGeometry.Instance;
                carGridData.Add(new CarGridExtentsData(carGridPresentation, fullContour, comparisonVectors,
                    carGridPresentation.Views[0].Scale, carGridPresentation.Views[0].OrientationTransformation,
                    geometry));
            }

            foreach (IAnnotation annotation in sheet.GetChildren<IAnnotation>())
            {
                IEvaluatedAnnotationFrameRelativeToView frame = annotation.EvaluatedFrame
                    as IEvaluatedAnnotationFrameRelativeToView;
                if (frame != null)
                {
                    // Frames are stored only when ConvertToProportion returns a value; Execute
                    // turns each back with ConvertToOffset after the views have moved.
                    IEvaluatedAnnotationFrameRelativeToView proportionateFrame =
                        EvaluatedAnnotationFrameRelativeToViewFactory.ConvertToProportion(annotation, frame);
                    if (proportionateFrame != null)
                        proportionateFrames.Add(new Pair<IAnnotation, IEvaluatedAnnotationFrameRelativeToView>(annotation, proportionateFrame));
                }
            }
        }
        protected override void Execute()
        {
            // Each view's UserPosition is shifted by the gap between the old and new sheet
            // positions of its center; for example, a center captured at (100,50) that now maps to
            // (104,48) gets +(-4,2), which returns it to (100,50).
            foreach (ViewCenterData data in centers)
            {
                Point3D c2d = data.View.TransformToSheet * data.Center3D;
                data.View.Placement.UserPosition += data.Center2D - c2d;
            }
            // The context and each view are updated after the position changes so the frame and
            // car grid steps below see the moved views.
            sheet.Context.Update(false);
            foreach (ViewCenterData data in centers)
                data.View.Update();

            foreach (Pair<IAnnotation, IEvaluatedAnnotationFrameRelativeToView> frameInfo in proportionateFrames)
            {
                // Deleted annotations are skipped, and a null ConvertToOffset result leaves the
                // frame as it was.
                if (frameInfo.First.IsDeleted)
                    continue;
                IEvaluatedAnnotationFrameRelativeToView offsetFrame =
                    EvaluatedAnnotationFrameRelativeToViewFactory.ConvertToOffset(frameInfo.First, frameInfo.Second);
                if (offsetFrame != null)
                    frameInfo.First.EvaluatedFrame = offsetFrame;
            }
            // Maintain car grid presentations
            foreach (CarGridExtentsData data in carGridData)
            {
                if (! data.IsValid(sheet.Plane))
                    continue;
                ICarGridGeometry newGeometry = data.CarGridPresentation.GetGeometry(sheet.Plane);
                if (newGeometry == null || !newGeometry.IsValid)
                    continue;

                // A grid is refit when its first view's orientation differs, or else when its
                // scale differs or any projected contour param differs.
                bool changed = false;
                Direction oldDirX;
                double oldRotation;
                data.Orientation.TryGetRotation(out oldDirX, out oldRotation);
                Direction dirX;
                double rotation;
                data.CarGridPresentation.Views[0].OrientationTransformation.TryGetRotation(out dirX, out rotation);

                // Tolerance check avoids potential inifinite loop, and retries which are not
                // really necessary.
                changed |= data.Orientation != data.CarGridPresentation.Views[0].OrientationTransformation;
                bool scaleChanged = false, vectorChanged = false;
                if (! changed)
                {
                    // Once we've established that a change requires modification,
                    // stop doing comparisons, so also once we've established that
                    // the scale *may* have changed, stop checking.
                    IList<ParamUV> newParams;
                    // If the new UV params cannot be taken, this grid is left untouched.
                    if (!CarGridExtentsData.TryGetContourVectors(
                        (data.CarGridPresentation.Views[0] as IDrawingView), newGeometry, out newParams))
                        continue;
                    // won't fail below any more
                    changed |= scaleChanged = data.ViewScale != data.CarGridPresentation.Views[0].Scale;
                    // Params are compared one by one only when the scale is unchanged and the
                    // counts match; with differing counts and equal scale the grid counts as
                    // unchanged.
                    if (!changed && newParams.Count == data.ComparisonVectors.Count)
                    {
                        for (int i = 0; i < newParams.Count; i++)
                        {
                            if (!newParams[i].Equals(data.ComparisonVectors[i]))
                            {
                                changed = vectorChanged = true;
                                break;
                            }
                        }
                    }
                }
                if (changed)
                {
                    // For scale or contour changes with a valid stored geometry, the extent comes
                    // from the stored contour points projected onto the new display plane;
                    // otherwise, as for an orientation-only change, automatic extents are used.
                    BoxUV newExtent = BoxUV.Empty;
                    // Preserve model distance by not projecting the UV params back
                    if ((scaleChanged | vectorChanged) && data.Geometry.IsValid)
                    {
                        newExtent = BoxUV.GetExtentFromPointsProjectedOntoPlane(data.FullContour, newGeometry.DisplayPlane, 0);
                        if (scaleChanged && !newExtent.IsEmpty)
                        {
                            // Each direction grows by half its added span on both sides; for
                            // example, a U span of 20 with the scale going from 1 to 1.5 gives U =
                            // (30 - 20) / 2 = 5, so the span becomes 30.
                            double scaleRatio = data.CarGridPresentation.Views[0].Scale / data.ViewScale;
                            double U = (newExtent.IntervalU.Span * scaleRatio - newExtent.IntervalU.Span) / 2;
                            double V = (newExtent.IntervalV.Span * scaleRatio - newExtent.IntervalV.Span) / 2;
                            newExtent = newExtent.Inflate(U, V);
                        }
                    }
                    else
                        CarGridGeometryHelper.TryGetAutoExtents(newGeometry.DisplayPlane, data.CarGridPresentation.Views[0], out newExtent);
                    // An empty extent is never assigned, so the presentation keeps its previous
                    // extents.
                    if (!newExtent.IsEmpty)
                        data.CarGridPresentation.Extents = newExtent;
                }
            }
        }
    }
}
