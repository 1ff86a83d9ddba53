/*
 * Fits a chain of lines, arcs and splines to a 3D polyline and returns them as trimmed curves. The
 * constructor copies the points and scales the tolerances to the polyline's size and point
 * spacing. BuildFitCurves then walks the points, fitting one line or arc after another and
 * shifting each shared boundary to lower the combined error; it merges neighbours until nothing
 * changes and can group runs of segments into splines. GetFitCurves, which needs fitCurves from
 * BuildFitCurves, turns each fit into a trimmed curve and swaps suitable small arcs for fillets.
 * The tolerances are static fields, so every instance reads the values set by the most recently
 * constructed one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SWF = System.Windows.Forms;
using OblaLio.Geometry;
using WF = System.Windows.Forms;

namespace OblaLio.PolylineCurveFitter
{
	/// <summary>
	/// Holds one polyline, its segment lengths and its fitted curves. Curves in fitCurves are
	/// ordered along the polyline, and each one starts at the point index where the previous one
	/// ends.
	/// </summary>
	public class CurveFitter

        {
            /// <summary>
            /// True when the first and last points lie within maxFitError of each other. It makes
            /// igetPrevCurveFit wrap around and lets addFitCurve close the loop without moving the
            /// boundary.
            /// </summary>
            private bool closedLoop;
            /// <summary>
            /// Set after the points have been rotated once, so a later BuildFitCurves call on the
            /// same instance does not stop early on the closed-loop check again.
            /// </summary>
            private bool clocked;

            /// <summary>
            /// Owned copy of the input points. shiftPolyPnts can rotate it in place, and all curve
            /// fits refer to it by index.
            /// </summary>
            private IList<Point3D> polyPnts;
            public List<CurveFit> fitCurves;
            /// <summary>
            /// maxFitError as setScale left it. scaleTolerances scales from this value, so repeated
            /// calls do not compound.
            /// </summary>
            public double origMaxFitError;
            /// <summary>
            /// polyLengths[i] is the distance from point i to point i + 1. The array has one slot
            /// per point, and the last slot is never filled.
            /// </summary>
            public double[] polyLengths;

            /// <summary>
            /// These tolerances are static and shared by all instances. setScale, setMaxMins and
            /// scaleTolerances overwrite them, so a new CurveFitter changes the values that
            /// existing instances see.
            /// </summary>
            public static double minCrvLen;
            public static double maxFitError;
            public static double maxSplineShortLine;
            public static double origFitErrorFactor;
            public static double maxCordError;
            public static double maxMergeCtrError;
            public static double maxRadius;
            public static int maxPntsPerMinCrv;
            public static int minPntPerArc;
            public static int minSplineSegs;
            public static int maxSplinePnts;
            public static int minSplinePnts;
            public static int maxSplineLinePnts;
            public static double minSplineTooClosePntRatio;
            public static double arcToSplinePntAng;
            public static double maxLineToAvgSplineSegRatio;
            public static double minRadToSplineLenRatio;
            public static double maxSplineMergeAng;
            public static double maxFilletTanAng;
            public static double maxMergeAngleCos;
            public static double maxSplineArcAng;
            public static double noise;
            public static double maxMergeRadError;
            public static double mergeLengthRatio;
            public static double mergeRadDiffRatio;
            public static double mergeCenterFactor;
            public static double maxRadDiffRatio;
            public static double maxArcSegLenRatio;
            public static double maxAngPerPnt;
            public static double maxArcErrorIncrRatio;

            public static int rebuildStartCount;
            public static int quitErrorCount;

            public static bool fastRejectFlag = false;
            public static bool alwaysRebuildLines = false;
            public static int arcFitAttempts = 4;
            public static double mergeTotalErrorFactor = 1d;
            public static bool trustFilletSuccess = false;

            public static double filletSizeChange = .5f;
            public static bool shouldMergeCurves;

            /// <summary>
            /// Defaults that do not depend on the polyline. The ones derived from maxFitError are
            /// set again by setScale for every new instance.
            /// </summary>
            static CurveFitter()
            {
                maxPntsPerMinCrv = 6;
                minPntPerArc = 4;
                minSplineSegs = 3;
                maxSplinePnts = 40;
                minSplinePnts = 16;
                maxSplineLinePnts = 5;
                minSplineTooClosePntRatio = .33;
                // Ten degrees. maxMergeAngleCos below is its cosine, about 0.985.
                arcToSplinePntAng = Math.PI / 18;
                maxLineToAvgSplineSegRatio = 1.5;
                minRadToSplineLenRatio = .1; //Circle radius to average spline segment length
                maxSplineMergeAng = Math.PI / 9; // 20 degrees
                maxFilletTanAng = Math.PI / 36; // 5 degrees;
                maxMergeAngleCos = Math.Cos(arcToSplinePntAng);
                // maxSplineArcAng is sixty degrees and maxAngPerPnt thirty degrees.
                maxSplineArcAng = Math.PI / 3;
                noise = .00001;
                maxMergeRadError = 0.01;
                mergeLengthRatio = 10.0;
                mergeRadDiffRatio = 0.2d;
                mergeCenterFactor = 30.0;
                maxRadDiffRatio = 0.1;
                maxArcSegLenRatio = 0.6;
                maxAngPerPnt = Math.PI / 6;
                maxArcErrorIncrRatio = 3.0;
                rebuildStartCount = 5;
                quitErrorCount = 5;
                shouldMergeCurves = true;
            }

            /// <summary>
            /// Works on its own copy of the points, since a closed loop is rotated in place
            /// (shiftPolyPnts); the tolerances are scaled to the polyline at once.
            /// </summary>
            public CurveFitter(IList<Point3D> pnts)
            {
                polyPnts = new List<Point3D>(pnts);
                polyLengths = new double[polyPnts.Count];
                // Must run after polyLengths is allocated, because it fills that array while
                // measuring the polyline.
                setScale();
            }

            /// <summary>
            /// Derives every tolerance from the polyline itself. First it sets a scale from the
            /// bounding-box diagonal compared with the path length. Then it tightens that scale if
            /// a minimum-length curve would span too many points.
            /// </summary>
            private void setScale()
            {
                // Start by setting scaling stuff based on noise;
                minCrvLen = noise / 10;
                maxFitError  = 2 * noise;
                maxSplineShortLine = getMaxSplineShortLine(minCrvLen);
                double temp = (double)maxFitError;
                maxCordError = getMaxCordError(maxFitError);
                maxMergeCtrError = getMaxMergeCtrError(maxFitError);
                maxRadius = getMaxRadius(maxFitError);

                //Scale maxFitError (and thus minCrvLen) based on the polyline length vs its size
                Box bbox = Box.Empty;
                foreach (Point3D p in polyPnts)
                    bbox += p;

                double polyLength = 0;

                // Sums the segment lengths and stores each one for later use by every fit and by
                // getMinPnts.
                for (int i = 0; i < polyPnts.Count - 1; i++)
                {
                    polyLengths[i] = CurveFit.pntPntDist(i, i + 1, polyPnts);
                    polyLength += polyLengths[i];
                }

                double diag = bbox.Size.Magnitude;

                // A path that folds back on itself has a length larger than its diagonal, which
                // shrinks the factor and so the tolerance. Example: a straight run of length 10
                // has diagonal 10, so diag becomes 2.857 × 10 × 10 / 10 ≈ 28.57. The call below
                // then sets maxFitError to 28.57 × 2 / 4200 ≈ 0.0136.
                double overSampledFactor = 2.857142857142857 * diag / polyLength;
                diag *= overSampledFactor;
                                
                setMaxMins(diag * 2.0 / 4200);
     
                temp = maxFitError;

                //Set maxFitError based on the most points needed for a minimum length curve
                int g = -1;
                // Splits the polyline into consecutive runs that are each just long enough to
                // reach minCrvLen, and keeps the largest point count g found in any run.
                for (int i = 0, i2; i < polyPnts.Count - 1; i = i2)
                {
                    i2 = getMinPnts(i);
                    int curPnts = i2 - i;
                    if (curPnts > g)
                        g = curPnts;                    
                }
                // Scales the error so that the densest run has about maxPntsPerMinCrv points.
                // Example: if g = 12, maxFitError is halved, and minCrvLen and the other derived
                // tolerances shrink with it.
                if (g > maxPntsPerMinCrv)
                    setMaxMins(maxFitError * maxPntsPerMinCrv / g);

                origMaxFitError = maxFitError;
                // Ratio of the diagonal-based error to the final error. It is 1 unless the
                // point-density step tightened it, and 2 in the g = 12 example. BuildFitCurves
                // uses it to loosen the tolerances while merging.
                origFitErrorFactor = temp / maxFitError;
            }

            /// <summary>
            /// Rebuilds every derived tolerance from one error value. Example: maxError = 0.01
            /// gives maxCordError 0.2, minCrvLen 0.15, maxSplineShortLine 1.5, maxRadius 14 and
            /// maxMergeCtrError 0.04.
            /// </summary>
            private void setMaxMins(double maxError)
            {
                maxFitError = maxError;
                maxCordError = getMaxCordError(maxFitError);
                minCrvLen = getMinCrvLen(maxFitError);
                maxSplineShortLine = getMaxSplineShortLine(minCrvLen);
                maxRadius = getMaxRadius(maxFitError);
                maxMergeCtrError = getMaxMergeCtrError(maxFitError);
            }

            private double getMaxSplineShortLine(double minLen)
            {
                return 10 * minLen;
            }

            private double getMaxCordError(double maxError)
            {
                return 20 * maxError;
            }

            private double getMaxMergeCtrError(double maxError)
            {
                return 4 * maxError;
            }

            private double getMaxRadius(double maxError)
            {
                return 1400 * maxError;
            }

            private double getMinCrvLen(double maxError)
            {
                return 15 * maxError; //set just about equal to the combined max tan error 
            }

            /// <summary>
            /// Rescales the error-based tolerances from origMaxFitError. maxRadius can only shrink
            /// below its original value, and maxSplineShortLine is left unchanged. Example: scale 2
            /// doubles maxFitError but keeps maxRadius at 1400 × origMaxFitError.
            /// </summary>
            public void scaleTolerances(double scale)
            {
                maxFitError = origMaxFitError * scale;
                maxCordError = getMaxCordError(maxFitError);
                minCrvLen = getMinCrvLen(maxFitError);
                maxMergeCtrError = getMaxMergeCtrError(maxFitError);

                if (scale < 1)
                {
                    maxRadius = getMaxRadius(maxFitError);
                }
                else
                {
                    maxRadius = getMaxRadius(origMaxFitError);
                }
            }

            /// <summary>
            /// Requires BuildFitCurves to have filled fitCurves. Fits whose GetCurve returns null
            /// are skipped. That leaves the two lists with different counts, and
            /// replaceFilletCurves then does nothing.
            /// </summary>
            public List<ITrimmedCurve> GetFitCurves()
            {
                // This functions returns a list of iTrimmedCurve. They may been built by 
                // Mutually-intersected Line/Circle or Arc Curves
                List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
                foreach (CurveFit curveFit in fitCurves)
                {
                    ITrimmedCurve trimmedCurve = curveFit.GetCurve(polyPnts);
                    if (trimmedCurve != null) trimmedCurves.Add(trimmedCurve);
                }

                replaceFilletCurves(trimmedCurves);

                return trimmedCurves;
            }

            /// <summary>
            /// Fits the whole polyline and leaves the result in fitCurves. On return the tolerances
            /// are as they were before the merge and spline passes.
            /// </summary>
            public void BuildFitCurves(bool autoMerge)
            {
                fitCurves = new List<CurveFit>();

                // Compares the distance between the first and last points with maxFitError. When
                // they are that close, the polyline is treated as a loop and a single arc is tried
                // over all of it first.
                closedLoop = CurveFit.pntPntDist(0, polyPnts.Count - 1, polyPnts) < maxFitError;

                if (closedLoop)
                {
                    ArcCurveFit arcFit = tryFitArc(0, polyPnts.Count - 1, false);
                    // tryFitArc sets allFit on every arc it returns, so any non-null arc here ends
                    // the fitting with one curve.
                    if (arcFit != null && arcFit.data.allFit)
                    {
                        fitCurves.Add(arcFit);
                        return;
                    }
                }

                //we did not fit a closed loop arc, try the whole shebang

                bool success = FirstPassFit(closedLoop && !clocked, closedLoop);

                //we may have determined the loop was closed too early, reset to neg-direction and try the whole shebang
                if (!success)
                {
                    // FirstPassFit failed because its loop check saw more than two curves. The
                    // points are rotated so that the end of the first fitted curve becomes index
                    // 0, and the fit is run again without the check.
                    int iShift = fitCurves[0].data.iEnd;
                    shiftPolyPnts(iShift);
                    fitCurves = new List<CurveFit>();
                    FirstPassFit(false, closedLoop);
                    clocked = true;  //we need to make sure we don't try clocked before shifting and enter an infinite loop
                }

                // Saves the fitting tolerance so that the looser values used by the merge and
                // spline passes are undone by setMaxMins at the end.
                double temp = maxFitError;
            
                if (origFitErrorFactor > 1)
                {
                    //we have more points and we are allowed to do tighter fits to the data
                    setMaxMins((maxFitError * origFitErrorFactor + maxFitError) / 2);
                }

                if (shouldMergeCurves)
                {
                    // Each mergeCurves call is one left-to-right pass. Passes repeat until one
                    // merges nothing.
                    do { } while (mergeCurves());
                }

                if (autoMerge)
                    mergeSegsToSplines();

                // Restores maxFitError and every value derived from it to their fitting-pass
                // values.
                setMaxMins(temp);
            }

            // This function covers arcs and lines. It doesn't do splines. It can cross closed loop boundary
            private void replaceFilletCurves(System.Collections.Generic.List<ITrimmedCurve> trimmedCurves)
            {
                // Counts differ when GetFitCurves dropped a null curve, so indexes no longer line
                // up.
                if (trimmedCurves.Count != fitCurves.Count)
                {
                    return;
                }

                if (trimmedCurves.Count < 3) //  two lines and a fillet
                {
                    return;
                }

                ITrimmedCurve newTrimmedCurve;
                IList<ITrimmedCurve> newTrimmedCurves1; 
                IList<ITrimmedCurve> newTrimmedCurves2;
                // This Plane will be used for all fillets to make sure fillets aren't added to planes that don't need them at all
                IPlane commonFilletPlane = null;
                CurveFit prevFitCurve;
                CurveFit nextFitCurve;

                // The first curve has a previous neighbour only on a closed loop. The last curve
                // never has a next one, because igetNextFitCurve returns -1 for it either way, so
                // it is never treated as a fillet.
                for (int i1 = 0; i1 < trimmedCurves.Count; i1++)
                {
                    int iPrevCurveFit = igetPrevCurveFit(i1);
                    int iNextFitCurve = igetNextFitCurve(i1);

                    if (iPrevCurveFit < 0 || iNextFitCurve < 0)
                        continue;

                    prevFitCurve = fitCurves[iPrevCurveFit];
                    nextFitCurve = fitCurves[iNextFitCurve];

                    // Tests with twice maxFilletTanAng, which is ten degrees.
                    if (!fitCurves[i1].isFillet(prevFitCurve, nextFitCurve, maxFilletTanAng * 2))
                        continue;

                    ITrimmedCurve preExistingTrimmedCurve = prevFitCurve.iTrimmedCurve;
                    ITrimmedCurve postExistingTrimmedCurve = nextFitCurve.iTrimmedCurve;

                    ITrimmedCurve origTrimmedCurve = fitCurves[i1].iTrimmedCurve;
                    ArcCurveFit origFilletFit = (ArcCurveFit)fitCurves[i1];

                    // Marks the arc as a fillet before knowing whether the replacement below is
                    // accepted.
                    origFilletFit.fillet = true;

                    // The plane of the first fillet found is reused for every later fillet in this
                    // call.
                    if (commonFilletPlane == null)
                        commonFilletPlane = new Plane(origFilletFit.data.circle.Frame.Origin, origFilletFit.data.circle.Frame.DirZ);

                    // Takes whichever end of the previous trimmed curve lies closer to the
                    // polyline point where that fit ends. The fillet then starts from the curve's
                    // actual geometry rather than from the raw point.
                    Point3D filletPnt = polyPnts[prevFitCurve.data.iEnd];
                    if ((preExistingTrimmedCurve.StartPoint - filletPnt).Magnitude <
                        (preExistingTrimmedCurve.EndPoint - filletPnt).Magnitude)
                    {
                        filletPnt = preExistingTrimmedCurve.StartPoint;
                    }
                    else
                    {
                        filletPnt = preExistingTrimmedCurve.EndPoint;
                    }

                    ParamPoint prePP = FilletHelper.GetCurveParamPoint(preExistingTrimmedCurve, filletPnt);
                    ParamPoint postPP = FilletHelper.GetCurveParamPoint(postExistingTrimmedCurve, polyPnts[nextFitCurve.data.iStart]);

                    ITrimmedCurveEvaluation preEval = TrimmedCurveEvaluationHelper.GetBestEvaluation(preExistingTrimmedCurve, filletPnt);
                    ITrimmedCurveEvaluation postEval = TrimmedCurveEvaluationHelper.GetBestEvaluation(postExistingTrimmedCurve, polyPnts[nextFitCurve.data.iStart]);

                    bool success;
                    // LegacyHelper.ReverseEngineeringFeatures chooses between dragging the
                    // existing arc and building a new fillet from parameter points. Both calls
                    // produce the same outputs.
                    if (LegacyHelper.ReverseEngineeringFeatures)
                        success = FilletHelper.DragFilletAndTrim(commonFilletPlane, origTrimmedCurve, preEval, postEval, trimmedCurves, origTrimmedCurve.MidPoint, out newTrimmedCurve, out newTrimmedCurves1, out newTrimmedCurves2);
                    else
                        success = FilletHelper.MakeFillet(commonFilletPlane, prePP, postPP, trimmedCurves, out newTrimmedCurve, out newTrimmedCurves1, out newTrimmedCurves2);

                    Point3D newStartPnt = polyPnts[prevFitCurve.data.iStart];
                    Point3D endPnt = polyPnts[nextFitCurve.data.iEnd];

                    // The replacement happens only when the helper succeeded, returned a fillet
                    // and a curve on both sides, and goodFilletFit accepted the geometry.
                    // Otherwise the original arc and neighbours stay.
                    if (success && newTrimmedCurve != null && newTrimmedCurves1.Count > 0 && newTrimmedCurves2.Count > 0 && goodFilletFit(newTrimmedCurve, origTrimmedCurve, newTrimmedCurves1[0], newTrimmedCurves2[0],
                        preExistingTrimmedCurve, newStartPnt, postExistingTrimmedCurve, endPnt))
                    {
                        // Only the first curve from each side is kept for the previous and next
                        // neighbours.
                        trimmedCurves[iPrevCurveFit] = newTrimmedCurves1[0];
                        fitCurves[iPrevCurveFit].iTrimmedCurve = trimmedCurves[iPrevCurveFit];
                        trimmedCurves[iNextFitCurve] = newTrimmedCurves2[0];
                        fitCurves[iNextFitCurve].iTrimmedCurve = trimmedCurves[iNextFitCurve];

                        origFilletFit.iTrimmedCurve = newTrimmedCurve;
                        trimmedCurves[i1] = newTrimmedCurve;
                    }
                }
            }

            /// <summary>
            /// Accepts a proposed fillet only if it stays close to the arc it replaces. The fillet
            /// radius must be at least one sixth of the original radius, so an original radius of 6
            /// needs at least 1. Both fillet ends must coincide with an end of a trimmed neighbour,
            /// and the midpoints and centres must lie within one original radius. Trimmed lines may
            /// not reverse direction, and the neighbours must keep their far polyline ends.
            /// </summary>
            private bool goodFilletFit(ITrimmedCurve fillet, ITrimmedCurve origTrimmedCurve, ITrimmedCurve prevTrimCurve, ITrimmedCurve nextTrimCurve, ITrimmedCurve origPrevTrimCurve, Point3D prevStartPnt, ITrimmedCurve origNextTrimCurve, Point3D nextEndPnt)
            {
                if (!(fillet.Curve is Circle))
                    return false; // fillets can only be of circles

                // trustFilletSuccess skips every geometric check, but the circle check above still
                // applies.
                if (trustFilletSuccess)
                    return true;

                ICircle filletCircle = (ICircle)fillet.Curve;
                ICircle origCircle = (ICircle)origTrimmedCurve.Curve;

                if (filletCircle.Radius < origCircle.Radius / 6)
                    return false;

                Point3D filletStartPnt = fillet.StartPoint;
                Point3D filletEndPnt = fillet.EndPoint;

                if (!pointIsCurveEnd(filletStartPnt, prevTrimCurve) && !pointIsCurveEnd(filletStartPnt, nextTrimCurve))
                    return false;

                if (!pointIsCurveEnd(filletEndPnt, prevTrimCurve) && !pointIsCurveEnd(filletEndPnt, nextTrimCurve))
                    return false;

                //if the fillet looks *too* much like an arc of the original trimmed curve, 
                //we can get strange geometry, so we'll disallow this possibility
                if ((origTrimmedCurve.MidPoint - fillet.MidPoint).Magnitude > origCircle.Radius)
                    return false;

                //if center of fillet too far from center of orig trim curve replace
                if ((origCircle.Plane.Origin - ((ICircle)fillet.Curve).Plane.Origin).Magnitude > origCircle.Radius)
                    return false;

                //if fillet is more than three quarters of a circle
                if (fillet.Interval.Span > Math.PI * 1.5)
                    return false;

                //if two lines are intersecting, but our best case is to have them diverge or stay parallel
                //we only kill the fillet if the line opposes the orig line at dot >0
                if (prevTrimCurve.Curve is Line && Vector.Dot(((Line)prevTrimCurve.Curve).Direction, ((Line)origPrevTrimCurve.Curve).Direction) < 0)
                    return false;
                // A negative dot product means the trimmed line now points against the line it
                // replaced.
                if (nextTrimCurve.Curve is Line && Vector.Dot(((Line)nextTrimCurve.Curve).Direction, ((Line)origNextTrimCurve.Curve).Direction) < 0)
                    return false;

                //some of our arcs are pulling back from the endpoints creating new sticky out issues, let's not allow that
                if (!pointIsCurveEnd(prevStartPnt, prevTrimCurve) || !pointIsCurveEnd(nextEndPnt, nextTrimCurve))
                    return false;

                return true;
            }


            /// <summary>
            /// Curves other than circles always pass this check.
            /// </summary>
            private static bool checkFlippedFilletPnts(ITrimmedCurve newTrimCurve, ITrimmedCurve origTrimCurve, Point3D newPnt, Point3D origPnt)
            {
                if (origTrimCurve.Curve is Circle)
                {
                    // For arcs, the points must stay within one radius of each other
                    ICircle origCircle = (ICircle)origTrimCurve.Curve;
                    if ((newPnt - origPnt).Magnitude > origCircle.Radius)
                        return false;     
                }

                return true;
            }


        /// <summary>
        /// Returns true if the point is the start or end point of the curve
        /// </summary>
        private bool pointIsCurveEnd(Point3D pnt, ITrimmedCurve trimCurve)
            {
                if (pnt == trimCurve.StartPoint || pnt == trimCurve.EndPoint)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns i + 1, or -1 for the last curve, whether or not the loop is closed.
            /// </summary>
            private int igetNextFitCurve(int i)
            {
                int iPrevCurveFit = -1;
                if (i == fitCurves.Count - 1 && closedLoop) // deal with closed loop
                {
                    iPrevCurveFit = -1;
                }
                else if (i < fitCurves.Count - 1)
                {
                    iPrevCurveFit = i + 1;
                }

                return iPrevCurveFit;
            }

            /// <summary>
            /// Returns i - 1, or for the first curve the last index on a closed loop, or -1 on an
            /// open one.
            /// </summary>
            private int igetPrevCurveFit(int i)
            {
                int iPrevCurveFit = -1;
                if (i == 0 && closedLoop) // deal with closed loop
                {
                    iPrevCurveFit = fitCurves.Count - 1;
                }
                else if (i > 0)
                {
                    iPrevCurveFit = i - 1;
                }

                return iPrevCurveFit;
            }

            /// <summary>
            /// Augh! We guessed the loop was closed, we're wrong. Find someplace to clock the polyline so that we aren't closed.
            /// </summary>
            private void shiftPolyPnts(int iShift)
            {
                double[] tmpLengths = new double[iShift];
                List<Point3D> tmpPnts = new List<Point3D>(iShift + 1);
                for (int i = 0; i < iShift; i++)
                {
                    tmpLengths[i] = polyLengths[i];
                    tmpPnts.Add(polyPnts[i + 1]);
                }
                polyPnts[0] = new Point3D(polyPnts[iShift]);
                for (int i = 1; i < polyPnts.Count - iShift; i++)
                {
                    polyPnts[i] = polyPnts[i + iShift];
                    polyLengths[i - 1] = polyLengths[i - 1 + iShift];
                }
                int iCnt = 0;
                for (int i = polyPnts.Count - iShift; i < polyPnts.Count - 1; i++)
                {
                    polyPnts[i] = tmpPnts[iCnt];
                    polyLengths[i - 1] = tmpLengths[iCnt++];
                }
                polyPnts[polyPnts.Count - 1] = tmpPnts[iShift - 1];
                polyLengths[polyPnts.Count - 2] = tmpLengths[iShift - 1];
            }

            /// <summary>
            /// Walk along the polyline, fitting one curve after another
            /// </summary>
            private bool FirstPassFit(bool checkLoop, bool closedLoop)
            {

                int i = 0, i1;


                while (i < polyPnts.Count - 1)
                {
                    LineCurveFit lineFit = null;
                    i1 = getMinPnts(i, out lineFit);
                    CurveFit fit = fitNextcurve(i, i1, lineFit);
                    addFitCurve(fit, closedLoop);
                    i = fitCurves[fitCurves.Count - 1].data.iEnd;

                    if (checkLoop && fitCurves.Count > 2)
                        return false;   // Told ya.
                }

                return true;
            }

            /// <summary>
            /// Merges each curve with the next whenever a single fit covers both. A merged curve
            /// keeps absorbing further neighbours within the same pass. The last and first curves
            /// of a loop are never merged. Returns whether the curve count dropped.
            /// </summary>
            private bool mergeCurves()
            {
                List<CurveFit> newfitCurves = new List<CurveFit>();
                CurveFit curFitCurve = fitCurves[0];
                CurveFit mergedCurve = null;

                for (int i = 0; i < fitCurves.Count - 1; i++)
                {
                    CurveFit nextFitCurve = fitCurves[i + 1];
                    if (mergeTwoCurves(curFitCurve, nextFitCurve, polyPnts,  polyLengths,  out mergedCurve))
                        curFitCurve = mergedCurve;
                    else
                    {
                        newfitCurves.Add(curFitCurve);
                        curFitCurve = nextFitCurve;
                    }
                }
                newfitCurves.Add(curFitCurve);

                if (fitCurves.Count == newfitCurves.Count)
                    return false;         // no merge

                fitCurves = newfitCurves;


                return true;
            }

            /// <summary>
            /// The two curves must be adjacent. Two lines are retried as one line, and any other
            /// pair as one arc, over the combined point range without growing it. A null fit means
            /// the combined range exceeds the tolerance.
            /// </summary>
            private bool mergeTwoCurves(CurveFit curFitCurve, CurveFit nextFitCurve,
                IList<Point3D> pnts, double[] polyLengths, out CurveFit mergedCurve)
            {
                mergedCurve = null;

                if (curFitCurve.fastReject(nextFitCurve, pnts, polyLengths))
                    return false;

                if (curFitCurve is LineCurveFit && nextFitCurve is LineCurveFit)
                    mergedCurve = tryFitLine(curFitCurve.data.iStart, nextFitCurve.data.iEnd, false);
                else
                    mergedCurve = tryFitArc(curFitCurve.data.iStart, nextFitCurve.data.iEnd, false);

                if (mergedCurve != null)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Appends a curve after trying to shift its start point backwards into the previous
            /// curve. Each step moves the shared boundary back one point, refits both sides with
            /// fitFixedCurve and keeps the step if the summed error does not grow. The walk stops
            /// at the first worse step or failed refit, so the curve types may change along the
            /// way.
            /// </summary>
            private void addFitCurve(CurveFit curveFit, bool closedLoop)
            {
                // The first curve, or a second curve that already reaches the last point of a
                // closed loop, is stored as it is.
                if (fitCurves.Count == 0 || (closedLoop && fitCurves.Count == 1 && curveFit.data.iEnd == polyPnts.Count - 1))
                {
                    fitCurves.Add(curveFit);
                    return;
                }

                //if not the first one, we need to backup the last and see if we can do better
                //we're doing a line search against a flat error surface
                //first see if the size of one is smaller, see if the other can improve, if there is improvement stop
                bool still_iterating = true;

                CurveFit lastCurve = fitCurves[fitCurves.Count - 1];
                CurveFit newCurveFit = curveFit;
                CurveFit tmpLastCurve = (CurveFit)lastCurve;

                CurveFit tmpNewCurveFit = curveFit;

                while (still_iterating)
                {
                    // origError is the summed error of the pair last accepted, so each step is
                    // compared with the best so far.
                    double origError = tmpLastCurve.data.totalFitError + newCurveFit.data.totalFitError;
                    double newError = 0;

                    // fitFixedCurve only needs the range, so the type of the curve passed in does
                    // not limit the refit.
                    newCurveFit = fitFixedCurve(newCurveFit, newCurveFit.data.iStart - 1, newCurveFit.data.iEnd);  //we back up then go forward to see if we can get better results from the shifting
                    if (newCurveFit != null)
                        lastCurve = fitFixedCurve(tmpLastCurve, tmpLastCurve.data.iStart, tmpLastCurve.data.iEnd - 1); //if above found an acceptable curve        

                    if (newCurveFit != null && lastCurve != null)
                    {
                        newError = lastCurve.data.totalFitError + newCurveFit.data.totalFitError;

                        if ((newError <= origError))
                        {
                            tmpNewCurveFit = newCurveFit;
                            tmpLastCurve = lastCurve;
                        }
                        else
                        {
                            still_iterating = false;
                        }
                    }
                    else
                    {
                        still_iterating = false;
                    }

                }
                fitCurves[fitCurves.Count - 1] = tmpLastCurve;
                fitCurves.Add(tmpNewCurveFit);
            }


            /// <summary>
            /// Fits both a line and an arc over exactly iStart..iEnd with no growth. Returns
            /// whichever fits, or the one with the lower total error; ties go to the line. Returns
            /// null if neither fits.
            /// </summary>
            private CurveFit fitFixedCurve(CurveFit curveFit, int iStart, int iEnd)
            {
                ArcCurveFit arcFit = tryFitArc(iStart, iEnd, false);
                LineCurveFit lineFit = tryFitLine(iStart, iEnd, false);
                if (arcFit == null && lineFit == null)
                    return null;
                if (arcFit == null && lineFit != null)
                    return lineFit;
                if (arcFit != null && lineFit == null)
                    return arcFit;

                if (arcFit.data.totalFitError < lineFit.data.totalFitError)
                    return arcFit;

                return lineFit;

            }

            /// <summary>
            /// Replaces runs of short segments with splines. Every fit first gets its trimmed
            /// curve. Each segment except the last is then flagged as a candidate, and runs from
            /// findSplineEnd become SplineCurveFits. Each spline takes its run's first slot, and
            /// the rest of the run is removed afterwards.
            /// </summary>
            private void mergeSegsToSplines()
            {
                foreach (CurveFit cf in fitCurves)
                {
                    cf.iTrimmedCurve = cf.GetCurve(polyPnts);
                }

                // The last slot is never set and stays false, so every run ends by the last curve
                // at the latest.
                bool[] splineSegment = new bool[fitCurves.Count];
                for (int i = 0; i < fitCurves.Count - 1; i++)
                {
                    if (fitCurves[i].isSplineSegCandidate(fitCurves, i))
                        splineSegment[i] = true;
                    else
                        splineSegment[i] = false;
                }

                int iStart = 0, iEnd = -1;
                List<SplineCurveFit> splineList = new List<SplineCurveFit>();

                while (iStart < fitCurves.Count - 1)
                {
                    if (!splineSegment[iStart])
                    {
                        iStart++;
                        continue;
                    }

                    // On failure iEnd is always past iStart, so the walk still advances.
                    if (!findSplineEnd(splineSegment, iStart, out iEnd))
                    {
                        iStart = iEnd;
                        continue;
                    }

                    int splineStartPnt = fitCurves[iStart].data.iStart;
                    int splineEndPnt = fitCurves[iEnd].data.iEnd;

                    splineList.Add(new SplineCurveFit(iStart, iEnd, splineStartPnt, splineEndPnt, fitCurves, polyLengths, polyPnts));
                    iStart = iEnd + 1;
                }

                List<CurveFit> removeCurveFits = new List<CurveFit>();
                foreach (SplineCurveFit spline in splineList)
                {
                    for (int i = spline.iStartSeg + 1; i <= spline.iEndSeg; i++)
                    {
                        removeCurveFits.Add(fitCurves[i]);
                    }
                }

                // All slots are overwritten before anything is removed, because the splines'
                // segment indexes refer to the list as it was before removal.
                foreach (SplineCurveFit spline in splineList)
                {
                    fitCurves[spline.iStartSeg] = spline;
                }

                foreach (CurveFit fitCurve in removeCurveFits)
                {
                    fitCurves.Remove(fitCurve);
                }

            }

            /// <summary>
            /// Extends a run from iStart through the following candidates and includes the first
            /// non-candidate as its last segment. The run needs at least minSplineSegs segments. It
            /// is then cut before the first line that is too long or arc that is too tight, and a
            /// cut run must have more than minSplineSegs segments.
            /// </summary>
            private bool findSplineEnd(bool[] splineSegment, int iStart, out int iEnd)
            {

                bool found = false;
                iEnd = iStart;
                double totalSplineLength = 0;
                while (!found)
                {
                    totalSplineLength += fitCurves[iEnd].data.curveLength;
                    if (!splineSegment[iEnd] || (iEnd == fitCurves.Count - 1))
                    {
                        found = true;
                    }
                    else
                        iEnd++;
                }

                if ((iEnd - iStart + 1) < minSplineSegs)
                {
                    return false;
                }

                // Now we should have a good spline. Break it up if necessary.
                int numAvgSeg = iEnd - iStart;
                // Divides by one less than the segment count. Example: 4 segments totalling 8 give
                // an average of 8 / 3 ≈ 2.67.
                double avgSplineSegLength = totalSplineLength / numAvgSeg;

                for (int i = iStart; i <= iEnd; i++)
                {
                    if (isSegmentTooLong(i, avgSplineSegLength) ||
                        isSplineRadiusTooSmall(i, totalSplineLength))
                    {
                        iEnd = i - 1;
                        if ((iEnd - iStart + 1) > minSplineSegs)
                            return true;
                        else
                        {
                            // Keeps iEnd past iStart so that the caller's walk moves forward.
                            if (iEnd <= iStart)
                                iEnd = iStart + 1;
                            return false;
                        }

                    }
                }

                return true;
            }

            /// <summary>
            /// A spline is fit to Arc segments, but if the radius is too small, this'll act more like a line, anyway
            /// Defeat this.
            /// </summary>
            private bool isSplineRadiusTooSmall(int i, double splineLength)
            {
                if (!(fitCurves[i] is ArcCurveFit))
                    return false;

                ArcCurveFit af = (ArcCurveFit)fitCurves[i];
                if (af.data.circle.Radius / splineLength < minRadToSplineLenRatio)
                    return true;

                return false;
            }

            // Spline segments of different lengths are BAD bacon. Make them equal
            private bool isSegmentTooLong(int i, double avgLength)
            {
                if (!(fitCurves[i] is LineCurveFit))
                {   //Let's not worry about Arc Curve Fits for now
                    return false;
                }
                if (fitCurves[i].data.curveLength / avgLength > maxLineToAvgSplineSegRatio)
                    return true;

                return false;
            }

            /// <summary>
            /// Line searches to see which curves gives us better results
            /// </summary>
            private CurveFit fitNextcurve(int iStart, int iEnd, LineCurveFit lineCurveFit)
            {
                ArcCurveFit arcFit = tryFitArc(iStart, iEnd, true);

                if (lineCurveFit == null)
                    lineCurveFit = tryFitLine(iStart, iEnd, true);

                // Neither fit is within tolerance, so a line is forced over the range so that the
                // walk still advances.
                if (arcFit == null && lineCurveFit == null)
                    return new LineCurveFit(iStart, iEnd, polyPnts, polyLengths);

                if (arcFit == null && lineCurveFit != null)
                    return lineCurveFit;

                if (arcFit != null && lineCurveFit == null)
                    return arcFit;

                if (arcFit.data.iEnd < lineCurveFit.data.iEnd) //Line had a better fit
                {
                    LineCurveFit recheck = tryFitLine(arcFit.data.iStart, arcFit.data.iEnd, false);
                    if (recheck != null)
                    {
                        if (arcFit.data.totalFitError < recheck.data.totalFitError)
                            return arcFit;
                    }
                    return lineCurveFit;
                }
                if (arcFit.data.iEnd > lineCurveFit.data.iEnd) //Arc had a better fit
                {
                    return arcFit;
                }

                // The lines are fitting the same number of points, see which one gives us the best fit
                if (arcFit.data.totalFitError < lineCurveFit.data.totalFitError)
                    return arcFit;

                return lineCurveFit;
            }

            /// <summary>
            /// Returns null for an empty range or when a point lies out of tolerance. With addPnts
            /// the line grows one point at a time and stops at the first point AddPoint rejects or
            /// at the last point.
            /// </summary>
            private LineCurveFit tryFitLine(int iStart, int iEnd, bool addPnts)
            {
                if (iStart == iEnd) return null;

                LineCurveFit lineFit = new LineCurveFit(iStart, iEnd, polyPnts, polyLengths);
                if (!lineFit.data.allFit)
                    return null;

                if (addPnts)
                {
                    while (lineFit.data.iEnd < polyPnts.Count - 1)
                    {
                        if (!lineFit.AddPoint(lineFit.data.iEnd + 1, polyPnts, polyLengths))
                            return lineFit;
                    }
                }

                return lineFit;
            }

            /// <summary>
            /// Starts from the minimum-length end index and steps back one point at a time until a
            /// grown line fits. It returns that un-grown end index and hands the line out for reuse
            /// by fitNextcurve.
            /// </summary>
            private int getMinPnts(int iStart, out LineCurveFit lineFit)
            {
                int i2 = getMinPnts(iStart);
                lineFit = tryFitLine(iStart, i2, true);
                while (lineFit == null)
                {
                    lineFit = tryFitLine(iStart, --i2, true);
                }
                return i2;
            }

            /// <summary>
            /// Adds segment lengths from iStart until the sum reaches minCrvLen or the last point
            /// is reached, and returns that index. Example: with segments of 0.1 and minCrvLen
            /// 0.25, the sums 0.1, 0.2 and 0.3 give a result of iStart + 3.
            /// </summary>
            private int getMinPnts(int iStart)
            {
                double curPntAng = 0;
                int i2;
                for (i2 = iStart; curPntAng < minCrvLen && i2 < polyPnts.Count - 1; i2++)
                    curPntAng += polyLengths[i2];
                return i2;
            }

            /// <summary>
            /// Without addPnts a range needs at least minPntPerArc spans. With addPnts a shorter
            /// range is stretched to that length, so iStart 10 with iEnd 12 becomes 14. A stretched
            /// end past the last point returns null, so the final few points can only be covered by
            /// lines.
            /// </summary>
            private ArcCurveFit tryFitArc(int iStart, int iEnd, bool addPnts)
            {
                if (!addPnts && iEnd - iStart < minPntPerArc)
                    return null;
                iEnd = (addPnts && iEnd - iStart < minPntPerArc) ? iStart + minPntPerArc : iEnd;

                if (iEnd >= polyPnts.Count)
                    return null;

                ArcCurveFit arcFit = new ArcCurveFit(iStart, iEnd, polyPnts, polyLengths);

                if (arcFit.data.circle == null)
                    return null;

                if (arcFit.Radius == 0)
                    return null;

                // Rejects circles larger than maxRadius and any arc with a point outside
                // tolerance.
                if (arcFit.Radius > CurveFitter.maxRadius || !arcFit.data.allFit)
                    return null;

                bool done = false;

                if (!arcFit.PntAnglesOK(polyPnts, polyLengths, arcFit.data.iStart))
                    return null;

                if (addPnts)
                {
                    // Grows the arc one point at a time. It stops at the first point AddPoint
                    // rejects or when PntAnglesOK fails at the point before the new end.
                    while (!done && arcFit.data.iEnd < polyPnts.Count - 1)
                    {
                        if (!arcFit.AddPoint(arcFit.data.iEnd + 1, polyPnts, polyLengths))
                            done = true;
                        else if (!arcFit.PntAnglesOK(polyPnts, polyLengths, arcFit.data.iEnd - 1))
                            done = true;
                    }
                }
                // Rebuilds the circle when points were added after it was last built, so the
                // stored circle covers the full range.
                if (arcFit.data.iRebuild != arcFit.data.iEnd)
                    arcFit.BuildCurve(polyPnts, polyLengths);



                arcFit.data.allFit = true;
                return arcFit;
            }
        }
    
}
