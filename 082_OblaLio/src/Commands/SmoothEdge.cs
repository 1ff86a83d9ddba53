/*
 * Captures an edge at the start of a command so that a longer version of its curve can be given
 * later. Create records the edge, its design edge and location, and its trimmed geometry under the
 * identity matrix. It also inspects the neighbouring fins in each loop that uses the edge: moving
 * neighbours set the extend flags, and moving or coincident ones are kept, per end, as stop
 * candidates. GetExtendedGeometry reads that state. A line is extended at each flagged end to the
 * nearest stop; a spline or other curve is given untrimmed. A periodic curve with one flagged end
 * is opened up to the nearest crossing with the face's edges.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using SG = OblaLio.Geometry;
using SMD = OblaLio.Modeler;

namespace OblaLio.Commands
{
    public class SmoothEdge
    {
        private INominalEdge originalNomEdge;
        private SMD.IEdge originalEdge;
        private OblaLio.EdgeLocation location;
        private ITrimmedCurve originalGeometry;     //  Defined on the '[body>?][part>?]master#' context of the edge
        //  based on the 3d location of the edge at the start of the command.

        private bool extendStart;                       //  something else adjacent was created.
        private bool extendEnd;                         //  something else adjacent was created.
        private IMultiValueDictionary<SMD.IEdge, bool> adjacentEdgesStart;      //  hashed by 'edge', value is isReversed in adjacent loop.
        private IMultiValueDictionary<SMD.IEdge, bool> adjacentEdgesEnd;      //  hashed by 'edge', value is isReversed in adjacent loop.

        /// <summary>
        /// Built for the body in Create and only exposed through LabelReusableTracker.
        /// </summary>
        private ReusableLabelTracker reusableLabelTracker;

        /// <summary>
        /// Returns null for a null or deleted body or edge, for an edge with no design edge, and
        /// for a design edge that is not a NominalEdge. Nothing is extended here; the geometry is
        /// taken as it stands.
        /// </summary>
        public static SmoothEdge Create(INominalBody nomBody, SMD.IEdge edge, ICollection<SMD.IEdge> movingEdges)
        {
            if ((nomBody == null) || (nomBody.IsDeleted))
                return null;

            if ((edge == null) || (edge.IsDeleted))
                return null;

            var smoothEdge = new SmoothEdge();

            smoothEdge.originalEdge = edge;
            smoothEdge.originalNomEdge = nomBody.Form.GetDesignEdge(edge);
            if (smoothEdge.originalNomEdge == null)
            {
                //  In the event of edges that were not created in the model tree properly, 
                //  we should not support their modification.
                return null;
            }

            var nomEdge = smoothEdge.originalNomEdge as NominalEdge;
            if (nomEdge == null)
            {
                //  Star-edges are not well supported in lift/reverse recognition environment.
                return null;
            }

            smoothEdge.reusableLabelTracker = new ReusableLabelTracker(nomBody);

            smoothEdge.location = nomEdge.GetLocation();
            smoothEdge.originalGeometry = TrimmedCurve.Create(edge, Matrix.Identity);

            smoothEdge.extendStart = false;
            smoothEdge.extendEnd = false;
            smoothEdge.adjacentEdgesStart = new MultiValueDictionary<SMD.IEdge, bool>();
            smoothEdge.adjacentEdgesEnd = new MultiValueDictionary<SMD.IEdge, bool>();

            //  Consider adjacent edges.
            foreach (var fin in edge.Fins)
            {
                // Each fin is one use of the edge in a loop; the fins just after and just before
                // it in that loop are its neighbours at the two vertices.
                var loop = fin.Loop;

                var nextFin = loop.GetNextFin(fin);
                var nextEdge = nextFin.Edge;
                if (movingEdges.Contains(nextEdge))
                {
                    // When the fin runs the same way as the edge, the next fin starts at the
                    // edge's end; otherwise the loop runs the edge backwards and the next fin
                    // touches its start. For example, edge.IsReversed false with fin.IsReversed
                    // true files the next edge under the start.
                    if (fin.IsReversed == edge.IsReversed)
                    {
                        smoothEdge.extendEnd = true;
                        // The stored flag makes GetExtendedParam take the neighbour's EndPoint
                        // when the next fin is reversed and its StartPoint otherwise. Either way,
                        // this is the neighbour's vertex shared with this edge.
                        smoothEdge.adjacentEdgesEnd.Add(nextEdge, nextFin.IsReversed);
                    }
                    else
                    {
                        smoothEdge.extendStart = true;
                        smoothEdge.adjacentEdgesStart.Add(nextEdge, nextFin.IsReversed);
                    }
                }
                else if (GeometryComparisonHelper.CoincidentForms(edge, nextEdge))
                {
                    // A coincident neighbour that is not moving is recorded as a stop candidate
                    // but sets no extend flag.
                    if (fin.IsReversed == edge.IsReversed)
                    {
                        smoothEdge.adjacentEdgesEnd.Add(nextEdge, nextFin.IsReversed);
                    }
                    else
                    {
                        smoothEdge.adjacentEdgesStart.Add(nextEdge, nextFin.IsReversed);
                    }
                }

                // The scan breaks on reaching fin with a predecessor. If fin comes first in loop
                // order, nothing breaks, and previousFin ends as the last fin, wrapping around the
                // loop.
                IFin previousFin = null;
                foreach (var loopFin in loop.Fins)
                {
                    if ((previousFin != null) && (loopFin == fin))
                        break;

                    previousFin = loopFin;
                }

                if (previousFin != null)
                {
                    var previousEdge = previousFin.Edge;

                    if (movingEdges.Contains(previousEdge))
                    {
                        if (fin.IsReversed == edge.IsReversed)
                        {
                            smoothEdge.extendStart = true;
                            // The previous fin meets this edge where it ends, so its reversal flag
                            // is negated. The stored value then still selects the neighbour's
                            // vertex shared with this edge.
                            smoothEdge.adjacentEdgesStart.Add(previousEdge, !previousFin.IsReversed);
                        }
                        else
                        {
                            smoothEdge.extendEnd = true;
                            smoothEdge.adjacentEdgesEnd.Add(previousEdge, !previousFin.IsReversed);
                        }
                    }
                    else if (GeometryComparisonHelper.CoincidentForms(edge, previousEdge))
                    {
                        if (fin.IsReversed == edge.IsReversed)
                        {
                            smoothEdge.adjacentEdgesStart.Add(previousEdge, !previousFin.IsReversed);
                        }
                        else
                        {
                            smoothEdge.adjacentEdgesEnd.Add(previousEdge, !previousFin.IsReversed);
                        }
                    }
                }
            }

            return smoothEdge;
        }

        /// <summary>
        /// Private, so instances come only from Create, which fills every field.
        /// </summary>
        private SmoothEdge()
        {
            this.originalNomEdge = null;
            this.originalEdge = null;
            this.location = null;
            this.originalGeometry = null;
            this.extendStart = false;
            this.extendEnd = false;
            this.adjacentEdgesStart = null;
            this.adjacentEdgesEnd = null;
        }

        public INominalEdge OriginalNomEdge
        {
            get { return this.originalNomEdge; }
        }

        public ReusableLabelTracker LabelReusableTracker
        {
            get { return this.reusableLabelTracker; }
        }

        public SMD.IEdge OriginalEdge
        {
            get { return this.originalEdge; }
        }

        public OblaLio.EdgeLocation Location
        {
            get { return this.location; }
        }

        /// <summary>
        /// The candidates are the live recorded neighbours plus every live moving edge. With none,
        /// defaultParam is returned. Otherwise the parameter closest to param wins across all
        /// candidates. For example, param 2.0 with hits at 1.5 and 5.0 gives deltas 0.5 and 3.0, so
        /// 1.5 is returned.
        /// </summary>
        private double GetExtendedParam(ICurve curve, double param,
            IMultiValueDictionary<SMD.IEdge, bool> adjacentEdges, double defaultParam, ICollection<SMD.IEdge> movingEdges)
        {
            var returnParam = defaultParam;

            var closeEdges = new Set<SMD.IEdge>();
            if (adjacentEdges != null)
                closeEdges.AddRange(adjacentEdges.Keys.Filter((edge) => !edge.IsDeleted));

            if (movingEdges != null)
                closeEdges.AddRange(movingEdges.Filter((edge) => !edge.IsDeleted));

            if (closeEdges.IsEmpty())
                return returnParam;

            // A value of -1 marks that no candidate has been accepted yet, since any real delta is
            // zero or more.
            var minDelta = -1.0;
            foreach (var adjacentEdge in closeEdges)
            {
                ICollection<ICurveCurveIntPoint> intPoints = null;
                // Coincident curves are not intersected; they fall through to the shared-vertex
                // projection below.
                if (!OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms(curve, adjacentEdge))
                {
                    intPoints = TrimHelper.IntersectCurves(TrimmedCurve.Create(curve), adjacentEdge);
                }

                if ((intPoints != null) && (intPoints.Count > 0))
                {
                    foreach (var intPoint in intPoints)
                    {
                        var delta = System.Math.Abs(intPoint.First.Param - param);
                        if ((minDelta < 0.0) || (minDelta > delta))
                        {
                            returnParam = intPoint.First.Param;
                            minDelta = delta;
                        }
                    }
                    // An edge that crosses the curve is judged only by its crossings, and its
                    // recorded endpoint is skipped.
                    continue;
                }

                // With no crossing, the neighbour's shared vertex, chosen by the stored reversal
                // flag, is projected onto the curve and competes by distance from param.
                var fins = adjacentEdges.GetValues(adjacentEdge);
                foreach (var reversed in fins)
                {
                    var point = reversed ? adjacentEdge.EndPoint : adjacentEdge.StartPoint;
                    var projParam = curve.ProjectPoint(point).Param;

                    var delta = System.Math.Abs(projParam - param);
                    if ((minDelta < 0.0) || (minDelta > delta))
                    {
                        returnParam = projParam;
                        minDelta = delta;
                    }
                }
            }

            return returnParam;
        }

        /// <summary>
        /// Returns null when nothing was captured. The original geometry is returned unchanged when
        /// neither end extends, and when the curve is a modeler curve.
        /// </summary>
        public ITrimmedCurve GetExtendedGeometry(IFace face, ICollection<SMD.IEdge> movingEdges)
        {
            if (originalGeometry == null)
                return null;

            if (!extendStart && !extendEnd)
                return originalGeometry;

            var origCurve = originalGeometry.Curve;

            //  if it's a modeler curve, get the repesentation at the start of the command, which is what we have.
            if (origCurve is SG.IModelerCurve)
                return originalGeometry;                        //  can't create a curve, so get what we had.
            // For a line, each flagged end moves to its nearest stop, falling back to that end of
            // the curve's parameter range.
            if (origCurve is ILine)
            {
                var startParam = originalGeometry.Interval.Start;
                var endParam = originalGeometry.Interval.End;

                if (extendStart)
                    startParam = GetExtendedParam(origCurve, startParam, adjacentEdgesStart, origCurve.Parameterization.Range.Start, movingEdges);
                if (extendEnd)
                    endParam = GetExtendedParam(origCurve, endParam, adjacentEdgesEnd, origCurve.Parameterization.Range.End, movingEdges);

                // A zero or negative length, such as start 3 and end 2, yields null instead of an
                // interval.
                if (Accuracy.LengthIsPositive(endParam - startParam))
                    return new TrimmedCurve(origCurve, new Interval(startParam, endParam));
                else
                    return null;
            }

            //  These are all untrimmed curves...a good idea to just start there...
            var trimCurve = TrimmedCurve.Create(origCurve);
            // A spline is rebuilt from its B-spline data, so the untrimmed result and later
            // intersections use the rebuilt curve.
            var origSpline = origCurve as ISpline;
            if (origSpline != null)
            {
                var splineData = origSpline.GetBSplineData();
                var modelerSpline = SplineCurve.Create(splineData);
                trimCurve = TrimmedCurve.Create(modelerSpline);
                origCurve = modelerSpline;
            }

            // With both ends extending, the whole untrimmed curve is the answer.
            if (extendStart && extendEnd)
                return trimCurve;

            if (origCurve.Parameterization.IsPeriodic)
            {
                var period = origCurve.Parameterization.Period;
                // A period below DoubleAccuracy cannot be stepped through, so the untrimmed curve
                // is returned.
                if (period < Accuracy.DoubleAccuracy)
                    return trimCurve;

                var origParameterization = originalGeometry.Interval;
                var start = origParameterization.Start;
                var end = origParameterization.End;
                // An interval already spanning about a full period has nothing left to open.
                if (System.Math.Abs(end - start) > period - Accuracy.DoubleAccuracy)
                    return trimCurve;

                // Without a live face there is nothing to stop at, so control falls through to the
                // untrimmed curve at the end.
                if ((face != null) && (!face.IsDeleted))
                {
                    var potentialParams = new List<double>();
                    foreach (var faceEdge in face.Edges)
                    {
                        if (faceEdge.IsDeleted)
                            continue;

                        var intPoints = TrimHelper.IntersectCurves(faceEdge, trimCurve);
                        foreach (var intPoint in intPoints)
                        {
                            var intParam = intPoint.Second.Param;
                            // Each crossing parameter is shifted by whole periods until it is at
                            // most end and then at least start. For example, with start 1, end 2
                            // and period 6.28, a hit at 8 becomes 1.72, which lies inside, while 5
                            // returns to 5, beyond the end.
                            while (intParam > end)
                                intParam -= period;

                            while (intParam < start)
                                intParam += period;

                            //  If we incidentally hit the face, then bail on trying to extend the loop (we'll roll back).
                            //  We should have still extended to ensure the face is covered.

                            if ((intParam > start) && (intParam < end))
                                return originalGeometry;

                            // A crossing exactly at the end being extended means that end already
                            // meets a face edge, so the original geometry is kept.
                            if (extendStart)
                            {
                                if (Accuracy.EqualDoubles(intParam, start))
                                    return originalGeometry;
                            }
                            if (extendEnd)
                            {
                                if (Accuracy.EqualDoubles(intParam, end))
                                    return originalGeometry;
                            }

                            potentialParams.Add(intParam);
                        }
                    }
                    // No crossing means the whole untrimmed curve.
                    if (potentialParams.Count == 0)
                        return trimCurve;

                    if (extendStart)
                    {
                        // Candidates above start are moved back one period, and the largest, which
                        // is the nearest behind start, becomes the new start. With start 1, period
                        // 6.28 and a candidate at 5, the new start is -1.28, giving [-1.28, 2].
                        var navigatorStart = start - period;
                        foreach (var potentialParam in potentialParams)
                        {
                            var param = potentialParam;
                            if (param > start)
                                param -= period;

                            if (navigatorStart < param)
                                navigatorStart = param;
                        }
                        start = navigatorStart;
                    }
                    else
                    {
                        // Mirrors the start case: candidates below end move forward one period,
                        // and the smallest above end wins. A candidate at 5 with end 2 gives [1,
                        // 5].
                        var navigatorEnd = end + period;
                        foreach (var potentialParam in potentialParams)
                        {
                            var param = potentialParam;
                            if (param < end)
                                param += period;

                            if (navigatorEnd > param)
                                navigatorEnd = param;
                        }
                        end = navigatorEnd;
                    }
                    // An interval that collapses to zero or grows to a full period is replaced by
                    // the untrimmed curve.
                    if ((System.Math.Abs(end - start) < Accuracy.DoubleAccuracy) ||
                        (Accuracy.EqualDoubles(System.Math.Abs(end - start), period)))
                        return trimCurve;

                    if (start < end)
                        return new TrimmedCurve(origCurve, new Interval(start, end));

                    return trimCurve;
                }
            }

            // A non-periodic curve with one flagged end is also returned untrimmed.
            return trimCurve;
        }
    }
}
