/*
 * Fits a straight line from the range's start point to its end point and measures each point's
 * error as its perpendicular distance to that line. buildLineVectors keeps data.lineVector and
 * data.lineUnitVector in step with the end point. AddPoint backs up the data, extends it through
 * AddPnts, and keeps the step if every point fits or the total error did not grow. GetCurve turns
 * the stored vector into a trimmed line for the tangent tests.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.PolylineCurveFitter
{
    public class LineCurveFit : CurveFit
    {
        public LineCurveFit(int iStart, int iEnd, IList<Point3D> pnts, double[] polyLengths)
            : base(iStart, iEnd, pnts, polyLengths)
        {
            // A one-point range has no direction, so the line stays unbuilt until the end moves.
            if (iStart != iEnd)
            {
                buildLineVectors(pnts);
            }
            else
            {
                data.lineBuilt = false;
            }
        }

        public override void BuildCurve(IList<Point3D> pnts, double[] polyLengths)
        {
            // A zero-length line leaves the previous error and length in place.
            if (!buildLineVectors(pnts))
                return;
            // With two points there is no interior point to measure.
            if (data.iEnd - data.iStart == 1) // two points is exact - no error
                data.totalFitError = 0;
            else
                data.totalFitError = addFitErrors(data.iStart, data.iEnd, pnts);
            
            data.iRebuild = data.iEnd;
            // The length is the chord, not the summed segment lengths.
            this.data.curveLength = data.lineVector.Magnitude;
        }

        /// <summary>
        /// Sets lineBuilt only on success; a zero-length vector returns false and leaves the unit
        /// vector as it was.
        /// </summary>
        public bool buildLineVectors(IList<Point3D> pnts)
        {
            this.data.lineVector = getVector(this.data.iStart, this.data.iEnd, pnts);
            if (this.data.lineVector.IsLength(0))
                return false;

            this.data.lineUnitVector = this.data.lineVector.Direction.UnitVector;
            data.lineBuilt = true;
            return true;
        }

        /// <summary>
        /// A long line is a candidate only if the next fit is also long and tangent within
        /// maxFilletTanAng. Any other line needs tangency within maxSplineMergeAng. Both paths read
        /// entry iCur + 1.
        /// </summary>
        public override bool isSplineSegCandidate(List<CurveFit> fitCurves, int iCur)
        {
            if (isTooLongForSplines(fitCurves, iCur))
            {  // this line is too long to be part of spline, but...
                if (isTooLongForSplines(fitCurves, iCur + 1)
                    && isTangent(fitCurves[iCur + 1], CurveFitter.maxFilletTanAng))
                    return true;
                return false;
            }
            if (!isTangent(fitCurves[iCur + 1], CurveFitter.maxSplineMergeAng))
                return false;
            return true;
        }

        private bool isTooLongForSplines(List<CurveFit> fitCurves, int iCur)
        {
            CurveFit curveFit = fitCurves[iCur];
            // Both limits must be passed, and the point count is inclusive, e.g. range 3..7 has 5
            // points.
            return (curveFit.data.curveLength > CurveFitter.maxSplineShortLine &&
                ((curveFit.data.iEnd - curveFit.data.iStart) + 1) > CurveFitter.maxSplineLinePnts);
        }

        public override bool AddPoint(int iPnt, IList<Point3D> pnts, double[] polyLengths)
        {
            this.backUpCurve();
            if (AddPnts(iPnt, pnts, polyLengths))
            {
                if (this.data.allFit) {
                    return true;
                }
                else
                {
                    // A step where some points miss is still kept if the total error did not rise
                    // above the backup's.
                    if (this.data.totalFitError <= this.backUpData.totalFitError) 
                    {
                        this.data.allFit = true;  // total fit err is better than what we have
                        return true;
                    }
                }
            }            
            this.restoreData();
            return false;
        }

 
        /// <summary>
        /// The cross product of the start-to-point vector with the unit direction gives the
        /// distance to the line. E.g. point offset (3,4,0) with direction (1,0,0) gives 4. A point
        /// on the start, or a line that cannot be built, gives 0.
        /// </summary>
        public override double GetFitError(int iPnt, IList<Point3D> pnts)
        {
            Vector vectToPnt = getVector(this.data.iStart, iPnt, pnts);
            if (vectToPnt.IsLength(0))
                return 0;
            if (!data.lineBuilt 
                && !buildLineVectors(pnts))
                return 0;

            return Vector.Cross(vectToPnt, this.data.lineUnitVector).Magnitude;
        }

        /// <summary>
        /// True only when both fits are lines of comparable length whose directions differ by more
        /// than the merge angle.
        /// </summary>
        public override bool fastReject(CurveFit nextFitCurve, IList<Point3D> pnts, double[] polyLengths)
        {
            if (longAndShortCurves(nextFitCurve))
                return false;
            if (!(nextFitCurve is LineCurveFit))
                return false;
            LineCurveFit nextLineCurveFit = (LineCurveFit)nextFitCurve;
			// if -1, angles opposite and curves head off in opposite directions - lines won't merge(!)
			if (Vector.Dot(this.data.lineUnitVector, nextLineCurveFit.data.lineUnitVector) < CurveFitter.maxMergeAngleCos) {
				return true;
			}
				
			return false;
        }     
  
        /// <summary>
        /// The line starts at the first point and is trimmed from 0 to the chord length.
        /// </summary>
        public override ITrimmedCurve GetCurve(IList<Point3D> pnts) {
            Line line = Line.Create(pnts[this.data.iStart], this.data.lineUnitVector.Direction);
            if (line == null)
                return null;
            iTrimmedCurve = new TrimmedCurve(line, new Interval(0, this.data.lineVector.Magnitude));
            return iTrimmedCurve;
        }


        /// <summary>
        /// The straight distance between the end points.
        /// </summary>
        public override double getCurveLength(IList<Point3D> pnts)
        {
            return pntPntDist(data.iStart, data.iEnd, pnts);
        }
    }
}
