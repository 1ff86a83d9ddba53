/*
 * Fits a circular arc to a run of polyline points and grows it one point at a time. The
 * constructor fits the circle at once. AddPoint goes through tryAddPoint, which backs up the
 * shared CurveData and extends the fit through the base AddPnts. It restores the backup when the
 * arc stops fitting, its radius passes maxRadius, the chord to the new point sags too far, or the
 * total error grows past a ratio. GetCurve turns the circle into a trimmed arc or full circle and
 * caches it, and isTangent and GetAngle read that cache, so GetCurve must run before them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.PolylineCurveFitter
{
    public class ArcCurveFit : CurveFit
    {
        public bool fillet;

        /// <summary>
        /// The circle is fitted at once; it stays null when the points cannot make an arc.
        /// </summary>
        public ArcCurveFit(int iStart, int iEnd, IList<Point3D> pnts, double[] polyLengths)
            : base(iStart, iEnd, pnts, polyLengths)
        {
            BuildCurve(pnts, polyLengths);
        }

        public double Radius
        {
            // A value of -1 means no circle is fitted; callers below either test data.circle first
            // or are reached only after AddPnts has confirmed a circle exists.
            get { return (data.circle == null) ? -1 : data.circle.Radius; }
        }
        /// <summary>
        /// Gives the distance from point iPnt to the circle's centre, or -1 when there is no
        /// circle.
        /// </summary>
        private double GetFitRadius(int iPnt, IList<Point3D> pnts)
        {
            if (data.circle != null)
            {
                Point3D org = data.circle.Origin;
                return new Vector(pnts[iPnt].X - org.X, pnts[iPnt].Y - org.Y, pnts[iPnt].Z - org.Z).Magnitude;
            }
            return -1;
        }

        public override bool isSplineSegCandidate(List<CurveFit> fitCurves, int iCur)
        {
            // fitCurves[iCur + 1] is read before the end test below, so iCur needs a following
            // entry.
            if (!isTangent(fitCurves[iCur + 1], CurveFitter.maxSplineMergeAng))
                return false;
            // GetAngle(null) reads only the cached trimmed curve and gives 0 when none is cached,
            // which passes this test.
            if (GetAngle(null) > CurveFitter.maxSplineArcAng)
                return false;
            if (iCur == 0 || iCur == fitCurves.Count - 1)
                return true;
            CurveFit prevCurveFit = fitCurves[iCur - 1];
            CurveFit nextCurveFit = fitCurves[iCur + 1];
            // Any arc next to this one makes it a candidate.
            if (prevCurveFit is ArcCurveFit
                || nextCurveFit is ArcCurveFit)
                return true;
            // An arc longer than both neighbours is kept as a candidate.
            if (prevCurveFit.data.curveLength < this.data.curveLength
                && nextCurveFit.data.curveLength < this.data.curveLength)
                return true;
            // Tangent to both neighbours within maxFilletTanAng, the same test isFillet makes,
            // rules the arc out.
            if (prevCurveFit.isTangent(this, CurveFitter.maxFilletTanAng)
                && this.isTangent(nextCurveFit, CurveFitter.maxFilletTanAng))
                return false;
            return true;
        }


        /// <summary>
        /// True only when both fits are arcs of comparable length whose radii or centres differ too
        /// much; false means no quick answer and leaves the decision to the caller.
        /// </summary>
        public override bool fastReject(CurveFit nextFitCurve, IList<Point3D> pnts, double[] polyLengths)
        {
            if (!CurveFitter.fastRejectFlag)
                return false;
            if (longAndShortCurves(nextFitCurve))
                return false;
            if (!(nextFitCurve is ArcCurveFit))
                return false;
            // Relative radius change, e.g. radii 10 and 12 give 0.2.
            double dRadiusDiff = Math.Abs((nextFitCurve.data.circle.Radius - this.data.circle.Radius) / this.data.circle.Radius);
            double dRadiusDiffRatio = nextFitCurve.data.circle.Radius / this.data.circle.Radius;
            Vector vectToCircCenter = this.data.circle.Frame.Origin - nextFitCurve.data.circle.Frame.Origin;

            // Centre offset in units of maxFitError, e.g. centres 0.5 apart with maxFitError 0.1
            // give 5.
            double dCenterFactor = vectToCircCenter.Magnitude / CurveFitter.maxFitError;

            if (dRadiusDiff > CurveFitter.mergeRadDiffRatio
                || dCenterFactor > CurveFitter.mergeCenterFactor)
            {
                return true;
            }

            return false;
        }

        public bool tryAddPoint(int iPnt, IList<Point3D> pnts, double[] polyLengths, bool forceRebuild)
        {
            // The backup comes first so every failing path can put the previous fit back.
            this.backUpCurve();
            // AddPnts returns false for an arc without a circle, so the later Radius and chord
            // checks only run on a real circle.
            if (AddPnts(iPnt, pnts, polyLengths, forceRebuild)
                && this.data.allFit
                && this.data.circle.Radius < CurveFitter.maxRadius
                && isCordErrorOK(iPnt, pnts))
            {
                // E.g. a previous total error of 2 growing to 5 gives a ratio of 2.5, which is
                // compared with maxArcErrorIncrRatio.
                if (this.backUpData != null
                    && this.data.totalFitError / this.backUpData.totalFitError > CurveFitter.maxArcErrorIncrRatio)
                {   // error grew too much compared with what we had
                    this.restoreData();
                    return false;
                }
                return true;
            }
            this.restoreData();
            return false;
        }

        /// <summary>
        /// A first attempt may just add the new point's error to the old circle. If that fails and
        /// needToRebuildCurve reports false, the first attempt did not refit, so a forced full
        /// refit is tried. Calling needToRebuildCurve here can also double data.rebuildCount.
        /// </summary>
        public override bool AddPoint(int iPnt, IList<Point3D> pnts, double[] polyLengths)
        {
            if (tryAddPoint(iPnt, pnts, polyLengths, false))
                return true;
            if (!needToRebuildCurve()
                && tryAddPoint(iPnt, pnts, polyLengths, true))
                return true;
            return false;
        }

        /// <summary>
        /// The sag must be below an absolute limit and also below maxRadDiffRatio of the radius.
        /// </summary>
        private bool isCordErrorOK(int iPnt, IList<Point3D> pnts)
        {
            double cordError = getCordError(iPnt, pnts);
            double cordErrorRatio = cordError / Radius;
            bool cordOK = cordError < CurveFitter.maxCordError;
            bool ratioOK = cordErrorRatio < CurveFitter.maxRadDiffRatio;
            return cordOK & ratioOK;
        }

        /// <summary>
        /// Gives the sag of the chord from point iPnt-1 to iPnt below the circle. The
        /// centre-to-chord distance is sqrt(R² − (c/2)²). For R = 5 and c = 6 that is 4, so the sag
        /// is 1. A chord longer than the diameter returns R. A point nearer the centre than the
        /// chord line uses R minus its centre distance.
        /// </summary>
        private double getCordError(int iPnt, IList<Point3D> pnts)
        {
            double cordLength = pntPntDist(iPnt - 1, iPnt, pnts);
            double cordDistSquared = Radius * Radius - cordLength * cordLength / 4;
            if (cordDistSquared <= 0)
                return Radius;
            double cordDist = Math.Sqrt(cordDistSquared);
            double distToCenter = (pnts[iPnt] - data.circle.Origin).Magnitude;
            if (distToCenter < cordDist)
                return Radius - distToCenter;
            return Radius - cordDist;
        }

        /// <summary>
        /// The error is the point's radial deviation, e.g. 0.3 for a point 10.3 from the centre of
        /// a radius-10 circle. A deviation above maxRadDiffRatio of the radius returns twice
        /// maxFitError so addFitErrors counts the point as off.
        /// </summary>
        public override double GetFitError(int iPnt, IList<Point3D> pnts)
        {
            if (data.circle == null)
                return double.MaxValue;
            double radiusError = Math.Abs(GetFitRadius(iPnt, pnts) - Radius);
            if (radiusError / Radius > CurveFitter.maxRadDiffRatio)
                return 2 * CurveFitter.maxFitError;
            return radiusError;
        }

        public override double getCurveLength(IList<Point3D> pnts)
        {
            return GetCurve(pnts).Length;
        }

        /// <summary>
        /// Tries circles through the start point, a sampled middle point and iLast, and keeps the
        /// one with the lowest total error over the whole range.
        /// </summary>
        public override void BuildCurve(IList<Point3D> pnts, double[] polyLengths)
        {
            if (data.iEnd - data.iStart < 2)
            {   // not enough points for an arc
                data.circle = null;
                return;
            }
            int iLast = data.iEnd;
            // Start and end within maxFitError make a closed range. An existing circle is kept,
            // and only its error and full circumference are refreshed.
            if (pntPntDist(data.iStart, data.iEnd, pnts) < CurveFitter.maxFitError)
            {   // closed curve
                if (data.circle != null)
                {
                    data.totalFitError = addFitErrors(data.iStart, data.iEnd, pnts);
                    data.curveLength = 2 * Math.PI * data.circle.Radius;
                    return;
                }
                // Start and end coincide, so the point two thirds along serves as the third point,
                // e.g. iStart 0 and iEnd 9 give iLast 6.
                iLast = data.iStart + (int)((data.iEnd - data.iStart) * 2.0 / 3.0);
                if (data.iEnd - 1 == data.iStart || iLast == data.iStart || iLast == data.iEnd)
                {
                    data.circle = null;
                    return;
                }
            }
            // Middle samples are spaced by the range over arcFitAttempts, at least 1. E.g. 0 to 20
            // with 4 attempts tries iMid 5, 10 and 15.
            double step = (iLast - data.iStart) / CurveFitter.arcFitAttempts;
            int iStep = (step < 1) ? 1 : (int)step;
            // A candidate is kept only if its total error is below maxRadius.
            double bestFitError = CurveFitter.maxRadius;
            bool anyAllFit = false;
            ICircle bestCircle = null;
            for (int iMid = data.iStart + iStep; iMid < iLast; iMid += iStep)
            {
                data.circle = CircleFactory.CreateCircle(pnts[data.iStart], pnts[iMid], pnts[iLast]);
                // A null circle ends the build with data.circle null, which drops any earlier best
                // candidate.
                if (data.circle == null)
                    return;
                // Error is summed over the whole range, not just up to iLast.
                double fitError = addFitErrors(data.iStart, data.iEnd, pnts);
                if (data.allFit)
                    anyAllFit = true;
                if (fitError < bestFitError)
                {
                    bestCircle = data.circle;
                    bestFitError = fitError;
                }
            }
            // allFit is true if any candidate fitted every point, not only the one kept.
            data.allFit = anyAllFit;
            data.circle = bestCircle;
            data.totalFitError = bestFitError;
            data.iRebuild = data.iEnd;
            data.curveLength = getApproxLength(polyLengths);
        }

        /// <summary>
        /// Re-frames the circle so its X axis points at the start point, making parameter 0 the
        /// start, then trims it.
        /// </summary>
        private ITrimmedCurve CreateCurve(IList<Point3D> pnts)
        {
            if (data.circle == null)
                return null;
            Vector vectToStart = pnts[data.iStart] - data.circle.Origin;
            // DirZ × X gives a Y axis that keeps the frame right-handed.
            Direction dirY = Direction.Cross(data.circle.Frame.DirZ, vectToStart.Direction);
            data.circle = new Circle(data.circle.Frame.Origin, vectToStart.Direction, dirY, Radius);
            // Ends farther apart than maxFitError give an open arc. Both the arc from start to end
            // and its complement are built, and the one nearer the middle input point wins.
            if (pntPntDist(data.iStart, data.iEnd, pnts) > CurveFitter.maxFitError)
            {
                double startParam = data.circle.ProjectPoint(pnts[data.iStart]).Param;
                double endParam = data.circle.ProjectPoint(pnts[data.iEnd]).Param;
                ITrimmedCurve arc = new TrimmedCurve((ICurve)data.circle, new Interval(startParam, endParam));
                ITrimmedCurve otherArc = new TrimmedCurve((ICurve)data.circle, new Interval(endParam, startParam + 2 * Math.PI));
                Point3D midPnt = pnts[(data.iStart + data.iEnd) / 2];
                // Picks the direction of travel by checking which trimmed arc lies nearer the
                // middle input point.
                if (Point3D.GetDistanceOfTwoPoints(arc.ProjectPoint(midPnt).Point, midPnt)
                    <= Point3D.GetDistanceOfTwoPoints(otherArc.ProjectPoint(midPnt).Point, midPnt))
                    return arc;
                // the arc runs the other way around the circle
                return otherArc;
            }
            // closed curve - full circle
            return new TrimmedCurve((ICurve)data.circle, new Interval(0, 2 * Math.PI));
        }

        /// <summary>
        /// The result is cached in iTrimmedCurve, which isTangent and GetAngle read.
        /// </summary>
        public override ITrimmedCurve GetCurve(IList<Point3D> pnts)
        {
            iTrimmedCurve = CreateCurve(pnts);
            return iTrimmedCurve;
        }

        /// <summary>
        /// Gives the sweep in radians as length over radius, e.g. length 3π on radius 3 gives π. It
        /// prefers the cached curve and builds one only when points are given.
        /// </summary>
        internal double GetAngle(IList<Point3D> pnts)
        {
            if (iTrimmedCurve == null && pnts == null)
                return 0;
            ITrimmedCurve curve = (iTrimmedCurve == null) ? CreateCurve(pnts) : iTrimmedCurve;
            if (curve != null)
                return curve.Length / Radius;
            return 0;
        }

        /// <summary>
        /// Each segment from iStart to iEnd−1 must subtend at most maxAngPerPnt radians and be at
        /// most maxArcSegLenRatio of the arc length. E.g. a segment of length 1 on radius 10 gives
        /// 0.1 rad.
        /// </summary>
        internal bool PntAnglesOK(IList<Point3D> polyPnts, double[] polyLengths, int iStart)
        {
            for (int i = iStart; i < data.iEnd; i++)
            {
                if (polyLengths[i] / Radius > CurveFitter.maxAngPerPnt
                    || polyLengths[i] / data.curveLength > CurveFitter.maxArcSegLenRatio)
                    return false;
                if (i > iStart && i + 1 <= data.iEnd)
                {   // segments must not double back
                    // A negative dot product of consecutive directions means a turn of more than
                    // 90°.
                    if (Vector.Dot((polyPnts[i] - polyPnts[i - 1]).Direction, (polyPnts[i + 1] - polyPnts[i]).Direction) < 0)
                        return false;
                }
            }
            return true;
        }
    }
}
