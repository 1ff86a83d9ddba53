/*
 * Builds extra snap targets while sketch curves are dragged: a shape snap for the curve under the
 * cursor, and midpoint snaps for the pieces a curve is cut into by its relationships and by
 * crossings with other curve shape snaps. ShiftSnapCurve fills the shift provider list,
 * SearchDynamicMidPointSnapProvider fills the dynamic midpoint list, and
 * AddShiftAndDynamicSnapProviders merges them into the list handed to snapping.
 * RenderDynamicIntersections draws markers at the cut points. Cut parameters from relationships
 * are cached per curve for the processor's lifetime, while crossings with shape snaps are
 * recomputed on every search.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    public class DynamicMidPointProcessor
    {
        private LazyList<ISnapProvider> shiftSnapProviders;
        private LazyList<ISnapProvider> dynamicMidPointSnapProviders;
        /// <summary>
        /// Cut parameters found from drag relationships, keyed by curve. A curve gets an entry only
        /// when at least one interior parameter was found, so a curve with none is searched again
        /// on every call.
        /// </summary>
        private readonly MultiValueDictionary<ISketchCurve, double> curve2IntersectionParams = new MultiValueDictionary<ISketchCurve, double>();


        #region Helper Functions

        /// <summary>
        /// Wraps the trimmed-curve overload with end tangent snapping off. It tags the resulting
        /// shape provider with the sketch curve, which SearchDynamicMidPointSnapProvider later uses
        /// to avoid intersecting a curve with its own shape. Returns null for a null or deleted
        /// curve.
        /// </summary>
        protected ISnapProvider CreateCurveSnapProvider(INativeSpaceInteractionContext nativeContext, ISketchCurve sketchCurve, Point3D point)
        {
            if (sketchCurve == null || sketchCurve.IsDeleted)
                return null;
            ISnapProvider snapProvider = CreateCurveSnapProvider(nativeContext, sketchCurve.TrimmedCurve, point, false);
            if (snapProvider is SketchMultiDragger.SnapOriginalCurveShape)
                (snapProvider as SketchMultiDragger.SnapOriginalCurveShape).SnapObject = sketchCurve;
            return snapProvider;
        }

        /// <summary>
        /// Only analytic curves get a shape provider: a null trimmed curve, a point curve, a spline
        /// or a polygon all give null.
        /// </summary>
        protected ISnapProvider CreateCurveSnapProvider(INativeSpaceInteractionContext nativeContext, ITrimmedCurve trimmedCurve, Point3D point, bool snapEndTangent)
        {
            if (trimmedCurve == null || trimmedCurve.Curve is IPointCurve)
                return null;
            ISnapProvider snapProvider = null;
            ICurve curve = trimmedCurve.Curve;
            if (!(curve is ISpline) && !(curve is IPolygon) && !(curve is IPointCurve))
                snapProvider = new SketchMultiDragger.SnapOriginalCurveShape(nativeContext, trimmedCurve, snapEndTangent);
            return snapProvider;
        }

        /// <summary>
        /// The sketch curve under the cursor, unless it is one of the dragged ones, becomes a snap
        /// target: the shift providers are the current providers, without the dynamic midpoints,
        /// plus that curve. Returns the curve, or null (and leaves the providers) when there is none.
        /// </summary>
        protected ISketchCurve ShiftSnapCurve(INativeSpaceInteractionContext nativeContext, SketchDragContext dragContext, ICollection<ISketchCurve> snapIgnoreList, IList<ISnapProvider> snapProviders)
        {
            IEvaluation preselection = nativeContext.Preselection;
            // The preselected object may be a piece of a sketch curve, so its sketch curve parent
            // (or the object itself) is taken.
            ISketchCurve sketchCurve = preselection == null ? null : preselection.GetParentOrSelf<ISketchCurve>();
            if (!NominalHelper.IsAlive(sketchCurve) || snapIgnoreList.Contains(sketchCurve))
                return null;
            SelectionPoint preselectionPoint = nativeContext.PreselectionPoint;
            // When the cursor has no approximate hit point, the curve's start point is used
            // instead.
            Point3D point = preselectionPoint.ApproximatePoint ?? sketchCurve.TrimmedCurve.StartPoint;
            ISnapProvider snapProvider = CreateCurveSnapProvider(nativeContext, sketchCurve, point);
            if (snapProvider == null)
                return null;
            // Dynamic midpoint providers are left out so they are not carried into the shift list;
            // the new shape provider goes last.
            List<ISnapProvider> providers = new List<ISnapProvider>();
            foreach (ISnapProvider provider in snapProviders)
            {
                if (!(provider is SnapDynamicMidPointProvider))
                    providers.Add(provider);
            }
            providers.Add(snapProvider);
            // The shift list is replaced only here, after a provider was found; every earlier
            // return keeps its old content.
            shiftSnapProviders.Clear();
            shiftSnapProviders.AddRange(providers);
            return sketchCurve;
        }

        protected void SearchDynamicMidPointSnapProvider(INativeSpaceInteractionContext nativeContext, SketchDragContext dragContext, ISketchCurve sketchCurve, ICollection<ISketchCurve> snapIgnoreList, IList<ISnapProvider> snapProviders)
        {
            if (!NominalHelper.IsAlive(sketchCurve))
                return;
            ITrimmedCurve trimmedCurve = sketchCurve.TrimmedCurve;
            if (trimmedCurve.Curve is IPointCurve)
                return;
            List<double> lstDynamicIntersectionParam = new List<double>();
            bool firstSegment;
            // Relationship parameters are computed on the first search for a curve and read back
            // from the cache afterwards.
            if (!curve2IntersectionParams.ContainsKey(sketchCurve))
            {
                foreach (ICurveRelationship parameter in dragContext.GetRelationships(sketchCurve))
                {
                    double? nullable1;
                    nullable1 = new double?();
                    // Point relationship: the curve touches a point of another curve. It counts
                    // unless that point belongs to this same curve or to an ignored curve.
                    if (parameter.SecondCurvePoint != null && parameter.SecondCurveEvaluation != null)
                    {
                        ICurvePoint secondCurvePoint = parameter.SecondCurvePoint;
                        if (secondCurvePoint.Parent != sketchCurve && !snapIgnoreList.Contains((ISketchCurve)secondCurvePoint.Parent))
                        {
                            nullable1 = new double?(parameter.FirstCurveEvaluation.Param);
                        }
                    }
                    else if (parameter.SecondCurveEvaluation != null && parameter.FirstCurveEvaluation.IsOnCurve && parameter.SecondCurveEvaluation.IsOnCurve)
                    {
                        // Relationship without a point: it counts only when both evaluations lie
                        // on their curves and the other curve is not ignored.
                        ISketchCurve secondCurve = parameter.SecondCurve;
                        if (!snapIgnoreList.Contains(secondCurve))
                        {
                            nullable1 = new double?(parameter.FirstCurveEvaluation.Param);
                        }
                    }
                    if (nullable1.HasValue)
                    {
                        double? nullable2 = nullable1;
                        // Parameters at either end of the trimmed interval would give zero-length
                        // pieces, so they are dropped.
                        if (!Accuracy.LengthIsZero(nullable2.Value - trimmedCurve.Interval.Start) && !Accuracy.LengthIsZero(nullable2.Value - trimmedCurve.Interval.End))
                        {
                            lstDynamicIntersectionParam.Add(nullable2.Value);
                            curve2IntersectionParams.Add(sketchCurve, nullable2.Value);
                        }
                    }
                }
            }
            else
            {
                lstDynamicIntersectionParam.AddRange(curve2IntersectionParams.GetValues(sketchCurve));
            }

            // Also cuts the curve where it crosses each shape snap whose tagged curve is a
            // different one, such as the one added by ShiftSnapCurve. These parameters are not
            // cached.
            foreach (SketchMultiDragger.SnapOriginalCurveShape snap in snapProviders.OfType<SketchMultiDragger.SnapOriginalCurveShape>())
            {
                if (sketchCurve != snap.SnapObject)
                {
                    foreach (IIntersectionGeometry intGeom in ((ISketchModeler)DefaultModeler.Modeler).Intersect((IHasCurve)trimmedCurve, TrimmedCurve.Create(snap.Curve.Curve)))
                    {
                        ICurveCurveIntPoint curveCurveIntPoint = intGeom as ICurveCurveIntPoint;
                        if (curveCurveIntPoint != null)
                        {
                            double param = curveCurveIntPoint.First.Param;
                            if (!Accuracy.LengthIsZero(param - trimmedCurve.Interval.Start) && !Accuracy.LengthIsZero(param - trimmedCurve.Interval.End))
                                lstDynamicIntersectionParam.Add(param);
                        }
                    }
                }
            }

            // With no cut points, the previous midpoint providers are kept.
            if (CollectionHelper.IsEmpty(lstDynamicIntersectionParam))
                return;
            firstSegment = true;
            // Adding the interval ends and sorting turns cut parameters into segment bounds. For
            // example, interval 0 to 10 with cuts 4 and 7 gives 0, 4, 7, 10, and so segments
            // [0,4], [4,7] and [7,10], each with its own midpoint snap.
            lstDynamicIntersectionParam.Add(trimmedCurve.Interval.Start);
            lstDynamicIntersectionParam.Add(trimmedCurve.Interval.End);
            lstDynamicIntersectionParam.Sort();
            for (int i = 1; i < lstDynamicIntersectionParam.Count; ++i)
            {
                double start = lstDynamicIntersectionParam[i - 1];
                double end = lstDynamicIntersectionParam[i];
                Interval interval = new Interval(start, end);
                // A duplicate parameter, such as a cut found both from a relationship and from an
                // intersection, gives an empty interval, which is skipped.
                if (!interval.IsZero)
                {
                    ITrimmedCurve intTrimmedCurve = TrimmedCurve.Create(trimmedCurve.Curve, interval);
                    DynamicMidPointProcessor.SnapDynamicMidPointProvider midPointProvider = new DynamicMidPointProcessor.SnapDynamicMidPointProvider(nativeContext, intTrimmedCurve);
                    midPointProvider.SnapObject = sketchCurve;
                    // Old providers are cleared only once a non-empty segment exists, so if every
                    // segment is empty the previous set survives.
                    if (firstSegment)
                    {
                        dynamicMidPointSnapProviders.Clear();
                        firstSegment = false;
                    }
                    dynamicMidPointSnapProviders.Add(midPointProvider);
                }
            }
        }

        /// <summary>
        /// Draws a crosshair at the start of every midpoint provider except the first in list
        /// order. Segments are added in ascending parameter order, so these starts are the interior
        /// cut points: segments [0,4] and [4,10] give one marker at parameter 4.
        /// </summary>
        protected void RenderDynamicIntersections(IGraphics render, double pixelSize, bool highLight, IList<ISnapProvider> snapProviders)
        {
            bool first = true;
            foreach (DynamicMidPointProcessor.SnapDynamicMidPointProvider midProvider in snapProviders.OfType<DynamicMidPointProcessor.SnapDynamicMidPointProvider>())
            {
                if (!first)
                {
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.SnapCrosshairs.bmp", midProvider.Curve.StartPoint);
                }
                first = false;
            }
        }

        protected IList<ISnapProvider> AddShiftAndDynamicSnapProviders(LazyList<ISnapProvider> sourceProviders)
        {
            // The shift list, when filled, takes the place of the source providers.
            IList<ISnapProvider> iList = (IList<ISnapProvider>)(shiftSnapProviders.IsEmpty ? sourceProviders.List : shiftSnapProviders.List);
            if (!dynamicMidPointSnapProviders.IsEmpty)
            {
                // The list is copied before appending, so neither the shift list nor the source
                // list gains the midpoint providers. Without midpoint providers, the chosen list
                // is returned uncopied.
                iList = new List<ISnapProvider>(iList);
                iList.AddRange<ISnapProvider>((IEnumerable<ISnapProvider>)dynamicMidPointSnapProviders);
            }
            return iList;
        }

        #endregion

        #region SnapDynamicMidPointProvider

        /// <summary>
        /// Snap provider for one segment of a cut curve. It offers that segment's midpoint whatever
        /// the cursor position, and tags each snap with the sketch curve the segment came from.
        /// </summary>
        private class SnapDynamicMidPointProvider : ISnapProvider, IRaySnapProvider
        {
            private readonly IInteractionContext context;
            private readonly ITrimmedCurve curve;
            private IBounded snapObject;

            public SnapDynamicMidPointProvider(IInteractionContext context, ITrimmedCurve curve)
            {
                this.context = context;
                this.curve = curve;
                this.snapObject = null;
            }

            public ITrimmedCurve Curve
            {
                get
                {
                    return curve;
                }
            }

            public IBounded SnapObject
            {
                get { return snapObject; }
                set { snapObject = value; }
            }

            /// <summary>
            /// The cursor point is not used. Midpoints come from MidPoint.GetCurvePoints, first for
            /// the segment and then for each of its sub curves, all under the midpoint snap
            /// setting. Results are produced lazily as the caller enumerates.
            /// </summary>
            public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
            {
                foreach (ITrimmedCurveEvaluation curvePoint in MidPoint.GetCurvePoints(curve))
                    yield return new SnapCurveIncidentInstance(curve, curvePoint.Point, false, snapInfo.SnapSettings.SnapMidpoint, this.Category) { SnapObject = SnapObject };
                foreach (ITrimmedCurve curve1 in this.curve.SubCurves)
                {
                    foreach (ITrimmedCurveEvaluation curvePoint in MidPoint.GetCurvePoints(curve1))
                        yield return new SnapCurveIncidentInstance(curve1, curvePoint.Point, false, snapInfo.SnapSettings.SnapMidpoint, this.Category) { SnapObject = SnapObject };

                }
            }

            public IEnumerable<SnapInstance> Snap(ILine cursorRay, SnapInfo snapInfo)
            {
                double param;
                double viewParam;
                // If the ray has no parameter on the segment, nothing is yielded. Otherwise the
                // segment point found for the ray is projected back onto the ray. That ray point
                // drives the point overload and is stored as each snap's adjusted cursor point.
                if (TrimHelper.TryGetParamOnTrack(curve, cursorRay, out param, out viewParam, false))
                {
                    Point3D cursorPoint = cursorRay.ProjectPoint(curve.Evaluate(param).Point).Point;
                    foreach (SnapInstance snap in Snap(cursorPoint, snapInfo))
                    {
                        snap.AdjustCursoPoint = new Point3D?(cursorPoint);
                        yield return snap;
                    }
                }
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
                    return SnapCategory.SnapMidpoint;
                }
            }

            /// <summary>
            /// The provider holds no per-snap state, so there is nothing to reset.
            /// </summary>
            public void Reset()
            {
            }

            public IInteractionContext CurrentContext
            {
                get
                {
                    return context;
                }
            }
        }

        #endregion
    }
}
