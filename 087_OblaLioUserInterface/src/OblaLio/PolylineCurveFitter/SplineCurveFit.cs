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
