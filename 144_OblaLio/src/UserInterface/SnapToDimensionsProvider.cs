/*
 * Offers snap points taken from the sketch dimensions in the handler's window. Snap yields up to
 * three results in a fixed order: an externally set DimensionSnapPoint when the cursor is within
 * hit distance, the closest point on the solution curves of the first locked dimension, and a
 * point on the increment track of the first enabled dimension that has one. Each search scans the
 * window's UI objects afresh on every call and keeps no state between calls.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    class SnapToDimensionsProvider : ISnapProvider
    {
        public SnapToDimensionsProvider(SketchHandler handler)
        {
            this.handler = handler;
        }

        public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            for (; ; )
            {
                if (this.DimensionSnapPoint != null)
                {
                    Point3D snapPoint = this.DimensionSnapPoint.Value;
                    // The point is offered only when the cursor lies strictly within the hit
                    // distance of it.
                    if ((cursorPoint - snapPoint).Magnitude < snapInfo.HitDistance)
                    {
                        yield return new SnapToDimensionsInstance(snapPoint, new PointGeometryCurve(snapPoint), true, this.Category);
                    }
                }
                IHasCurve track;
                Point3D point3D;
                if (this.SnapToLockedDimensions(cursorPoint, out point3D, out track))
                {
                    yield return new SnapToDimensionsInstance(point3D, track, false, this.Category);
                }
                if (this.SnapToDimensionIncrements(cursorPoint, snapInfo.HitDistance, out point3D, out track))
                {
                    yield return new SnapToDimensionsInstance(point3D, track, true, this.Category);
                }
                yield break;
            }
        }

        private bool SnapToLockedDimensions(Point3D cursorPoint, out Point3D snapPoint, out IHasCurve track)
        {
            for (; ; )
            {
                SketchDimension sketchDimension = null;
                // Only the first locked dimension that is enabled, or enabled apart from its
                // target point, is used; any other locked dimensions are ignored.
                foreach (SketchDimension dimension in Walk.Filter<SketchDimension>(this.handler.Window.RootUIObject.UIObjects))
                {
                    if (dimension.IsLocked && (dimension.IsEnabled || dimension.IsEnabledExceptForTargetPoint))
                    {
                        sketchDimension = dimension;
                        break;
                    }
                }
                if (sketchDimension != null)
                {
                    // The locked value's solution set on the section plane is searched, and only
                    // members that are curves are candidates.
                    ICollection<IHasGeometry> solutionSet = sketchDimension.Geometry.GetSolutionSet(sketchDimension.Handler.SectionPlane, sketchDimension.LockedValue);
                    Point3D closestPoint = cursorPoint;
                    IHasCurve closestCurve = null;
                    double closestDistance = 0.0;
                    foreach (IHasCurve curve in solutionSet.OfType<IHasCurve>())
                    {
                        snapPoint = curve.ProjectPoint(cursorPoint).Point;
                        double magnitude = (snapPoint - cursorPoint).Magnitude;
                        // The null check makes the first curve win whatever its distance; after
                        // that a curve replaces it only when clearly closer, so near ties keep the
                        // earlier curve.
                        if (closestCurve == null || Accuracy.CompareLength(magnitude, closestDistance) == -1)
                        {
                            closestPoint = snapPoint;
                            closestCurve = curve;
                            closestDistance = magnitude;
                        }
                    }
                    if (closestCurve != null)
                    {
                        snapPoint = closestPoint;
                        track = closestCurve;
                        break;
                    }
                }

                // Fails when no dimension is locked or its solution set holds no curves.
                return TryGetHelper.Failed<Point3D, IHasCurve>(out snapPoint, out track);
            }
            return true;
        }

        private bool SnapToDimensionIncrements(Point3D cursorPoint, double hitDistance, out Point3D snapPoint, out IHasCurve track)
        {
            for (; ; )
            {
                using (IEnumerator<SketchDimension> enumerator = Walk.Filter<SketchDimension>(this.handler.Window.RootUIObject.UIObjects).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SketchDimension sketchDimension = enumerator.Current;
                        // The first enabled dimension that offers a track within the hit distance
                        // decides, and the snap point is the cursor projected onto that track.
                        if (sketchDimension.IsEnabled && sketchDimension.TryGetSnapTrack(cursorPoint, hitDistance, out track))
                        {
                            snapPoint = track.ProjectPoint(cursorPoint).Point;
                            return true;
                        }
                    }
                }
                break;
            }
            return TryGetHelper.Failed<Point3D, IHasCurve>(out snapPoint, out track);
        }

        public bool NeedsCurve
        {
            get
            {
                return false;
            }
        }

        public SnapCategory Category
        {
            get
            {
                return SnapCategory.SnapNone;
            }
        }

        public void Reset()
        {
        }

        public IInteractionContext CurrentContext
        {
            get
            {
                // Reaches the context through the window's active tool, which has to implement
                // IHasCurrentContext for the cast to succeed.
                return ((IHasCurrentContext)((IHostWindow)this.handler.Window).ActiveTool).CurrentContext;
            }
        }

        private readonly SketchHandler handler;

        /// <summary>
        /// Set from outside; while null the first kind of snap is skipped.
        /// </summary>
        public Point3D? DimensionSnapPoint;
    }


}
