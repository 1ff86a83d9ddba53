/*
 * Wraps a picked sketch element and the datum it was picked on. From it, the class derives the
 * curve evaluation that carries a curve proxy, its trimmed or shadow curve, the containing sketch
 * and the DCM geometry type. The two Create factories filter picks: passing a plain Point3D
 * selects the overload that snaps or turns the pick into a segment point, while a nullable or
 * omitted point selects the one that only checks for a curve proxy. Selections compare equal by
 * their Evaluation.
 */
using System;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Sketch
{
    public class SketchSelection
    {
        /// <summary>
        /// Resolved lazily by CurveEval; a null result is not remembered, so it is worked out again
        /// on each read.
        /// </summary>
        private IEvaluation curveEvaluation;
        public Point3D? SelectionPoint { get; set; }
        public IEvaluation Evaluation { get; }
        public IDatum Datum { get; }

        public SketchSelection(IDatum datum, IEvaluation sketchEval, Point3D? selectionPoint = null)
        {
            (Datum, Evaluation, SelectionPoint) = (datum, sketchEval, selectionPoint);
        }

        public static SketchSelection Create(IDatum datum, IEvaluation sketchEval, Point3D? selectionPoint = null)
        {
            // Accepts the evaluation when it or its parent carries a curve proxy; the point is
            // kept as given.
            if (sketchEval != null)
            {
                return ((sketchEval as IHasCurveProxy != null || sketchEval.Parent as IHasCurveProxy != null))
                    ? new SketchSelection(datum, sketchEval, selectionPoint)
                    : null;
            }
            return null;
        }
        
        public IEvaluation CurveEval
        {
            get
            {
                // A segment point resolves to its parent when that parent carries a proxy; any
                // other evaluation resolves to itself only if it carries one.
                if (this.curveEvaluation == null)
                {
                    if (this.CurvePoint != null)
                    {
                        this.curveEvaluation = this.CurvePoint.Parent is IHasCurveProxy ? this.CurvePoint.Parent : null;
                        return this.curveEvaluation;
                    }
                    this.curveEvaluation = this.Evaluation is IHasCurveProxy ? this.Evaluation : null;
                }
                return this.curveEvaluation;
            }
        }

        public ITrimmedCurve TrimmedCurve
        { get { return (CurveEval as IHasCurveProxy)?.ProxyTrimmedCurve; } }

        /// <summary>
        /// Prefers the proxy's shadow curve and falls back to the trimmed curve when the proxy or
        /// its shadow is null.
        /// </summary>
        public ITrimmedCurve ShadowCurveOrTrimmedCurve
        { get { return SketchCurveProxy?.ShadowCurve ?? TrimmedCurve; } }

        public ISegmentPoint CurvePoint
        { get { return this.Evaluation as ISegmentPoint; } }

        public ISketchCurveContainer CurveContainer
        {
            get
            {
                // Lookup order is the nearest DCM container above the curve, then the parent of a
                // SketchCurve, then the datum's active DCM container; deleted evaluations give
                // null.
                if (Evaluation == null || Evaluation.IsDeleted || CurveEval == null || CurveEval.IsDeleted)
                {
                    return null;
                }
                var dcmSketchCurveContainer = CurveEval.GetParent<IDCMSketchCurveContainer>();
                if (dcmSketchCurveContainer != null)
                {
                    return dcmSketchCurveContainer;
                }
                var sketchCurve = CurveEval as SketchCurve;
                if (sketchCurve != null)
                {
                    return sketchCurve.Parent;
                }
                return this.Datum.GetChildren<IDCMSketchCurveContainer>().FirstOrDefault(p => p.ActiveSketch);
            }
        }
        public bool IsDCubedSketch
        {
            // True whenever a proxy-carrying curve evaluation was resolved.
            get { return CurveEval != null; }
        }

        /// <summary>
        /// Returns null when CurveEval is null or carries no curve proxy.
        /// </summary>
        public ISketchCurveProxy SketchCurveProxy
        { get { return (ISketchCurveProxy)(CurveEval as IHasCurveProxy)?.CurveProxy(Datum); } }

        /// <summary>
        /// Any missing link in the chain yields NONE.
        /// </summary>
        public DCMGeometryType GetDcmGeometryType
        { get { return SketchCurveProxy?.DCMHelper?.GetCurveProxy?.Identify() ?? DCMGeometryType.NONE; } }

        public static SketchSelection Create(IDatum datum, IEvaluation sketchEval, Point3D selectionPoint)
        {
            if (sketchEval == null)
            {
                return null;
            }
            // Rejects picks that lie in no DCM container and carry no proxy, either themselves or
            // through their parent.
            if (sketchEval?.GetParent<IDCMSketchCurveContainer>() == null 
                && !(sketchEval is IHasCurveProxy) 
                && !(sketchEval.Parent is IHasCurveProxy))
            {
                return null;
            }

            // Segment points are kept as they are, without a selection point.
            if (sketchEval is ISegmentPoint point)
            {
                return new SketchSelection(datum, point);
            }

            if (sketchEval is IHasCurveProxy proxy)
            {
                // A click on the curve keeps its point; on a point-geometry curve the point snaps
                // to its start; otherwise a sketch curve turns the click into its curve point,
                // giving null when GetCurvePoint returns none.
                if (proxy.ProxyTrimmedCurve.Curve.ContainsPoint(selectionPoint))
                {
                    return new SketchSelection(datum, sketchEval, selectionPoint);
                }
                if(proxy.ProxyTrimmedCurve.IsGeometry<PointGeometryCurve>())
                {
                    return new SketchSelection(datum, sketchEval, proxy.ProxyTrimmedCurve.StartPoint);
                }
                else if (sketchEval is ISketchCurve sketchCurve)
                {
                    var curvePoint = sketchCurve.GetCurvePoint(selectionPoint);
                    if (curvePoint != null)
                            return new SketchSelection(datum, curvePoint);
                    else
                            return null;
                }
            }
            // Evaluations that passed the filter only by lying in a DCM container, with no proxy
            // and not a segment point, end here.
            return null;
        }
    
        #region Overrides

        /// <summary>
        /// Handles null: two null selections, or two whose Evaluation is null, are equal.
        /// </summary>
        public static bool operator ==(SketchSelection first, SketchSelection second)
        {

            return object.Equals(first?.Evaluation, second?.Evaluation);
                
        }

        public static bool operator !=(SketchSelection first, SketchSelection second)
        {
            return !object.Equals(first?.Evaluation, second?.Evaluation);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SketchSelection;
            return other != null && this.Evaluation.Equals(other.Evaluation);
        }

        /// <summary>
        /// Always throws, so selections cannot serve as keys in hashed collections such as
        /// Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode() { throw new InvalidOperationException(); }
        #endregion
    }
}
