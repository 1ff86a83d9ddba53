using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.PolylineCurveFitter
{
    public partial class SplineCurveFit : CurveFit
    {
        public int iStartSeg;
        public int iEndSeg;

        private IList<Point3D> splinePnts;

        /// <summary>
        /// A spline through polyline points iStartPnt to iEndPnt that replaces the fit pieces
        /// iStartSeg to iEndSeg of fitCurves.
        /// </summary>
        public SplineCurveFit(int iStartSeg, int iEndSeg, int iStartPnt, int iEndPnt, List<CurveFit> fitCurves, double[] polyLengths, IList<Point3D> polyPnts)
            : base(iStartPnt, iEndPnt, polyPnts, polyLengths)
        {
            this.iStartSeg = iStartSeg;
            this.iEndSeg = iEndSeg;
            BuildCurve(polyPnts, polyLengths);
        }

        /// <summary>
        /// Takes the polyline points of the range as spline points, leaving out those too close to
        /// the one before (against the mean point spacing); the last point is always the range's
        /// end point.
        /// </summary>
        public override void BuildCurve(IList<Point3D> pnts, double[] polyLengths)
        {
            splinePnts = new List<Point3D>();
            iTrimmedCurve = null;
            data.curveLength = getApproxLength(polyLengths);
            double minPntPntLength = data.curveLength / System.Math.Max(1, data.iEnd - data.iStart);
            for (int i = data.iStart; i < data.iEnd; i++)
                addSplinePnt(pnts[i], minPntPntLength);
            Point3D endPnt = pnts[data.iEnd];
            if (splinePnts.Count > 1 && (endPnt - splinePnts[splinePnts.Count - 1]).Magnitude <=
                (minPntPntLength * CurveFitter.minSplineTooClosePntRatio))
                splinePnts[splinePnts.Count - 1] = endPnt;
            else
                splinePnts.Add(endPnt);
        }

        /// <summary>
        /// The distance from the point to the spline.
        /// </summary>
        public override double GetFitError(int iPnt, IList<Point3D> pnts)
        {
            if (iTrimmedCurve == null)
                iTrimmedCurve = this.GetCurve(pnts);
            return Point3D.GetDistanceOfTwoPoints(iTrimmedCurve.ProjectPoint(pnts[iPnt]).Point, pnts[iPnt]);
        }

        /// <summary>
        /// Points closer than minPntPntLength * minSplineTooClosePntRatio to the last kept point
        /// are dropped, so the interpolation does not get near-duplicate knots.
        /// </summary>
        private void addSplinePnt(Point3D curPnt, double minPntPntLength)
        {
            if (splinePnts.Count == 0)
                splinePnts.Add(curPnt);
            else if ((curPnt - splinePnts[splinePnts.Count - 1]).Magnitude >
                (minPntPntLength * CurveFitter.minSplineTooClosePntRatio))
                        splinePnts.Add(curPnt);
        }



        public override ITrimmedCurve GetCurve(IList<Point3D> pnts)
        {
            // When the first and last points coincide within LengthAccuracy, the cubic interpolant
            // is built closed.
            iTrimmedCurve = new TrimmedCurve(OblaLio.Modeler.SplineCurve.InterpolateCubic(splinePnts, null, null, splinePnts[0].IsInVicinity(splinePnts.GetTail(), OblaLio.Geometry.Accuracy.LengthAccuracy)),
               new Interval(0, 1));
            return iTrimmedCurve;
        }

        public override bool AddPoint(int iPnt, IList<Point3D> pnts, double[] polyLengths)
        {
            return true;
        }

        public override double getCurveLength(IList<Point3D> pnts)
        {
            if (iTrimmedCurve == null)
                iTrimmedCurve = this.GetCurve(pnts);

            return iTrimmedCurve.Length;
        }
    }

}
