/*
 * Base of the fits grown along a polyline. Each fit keeps its point range, error total, length and
 * rebuild counters in a CurveData, along with the last trimmed curve built. AddPnts extends the
 * range either by a full BuildCurve or by adding the new points' errors from addFitErrors, and
 * needToRebuildCurve chooses which. Subclasses wrap this in AddPoint, using backUpCurve and
 * restoreData to undo a failed step. The tangent and fillet tests read iTrimmedCurve, so GetCurve
 * must have run on both fits first.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.PolylineCurveFitter
{
    public abstract partial class CurveFit : ICurveFit
    {
        /// <summary>
        /// restoreData replaces this object as a whole, so references to the old one go stale.
        /// </summary>
        public CurveData data;

        /// <summary>
        /// Holds the copy made by backUpCurve and is null after restoreData.
        /// </summary>
        public CurveData backUpData;

        /// <summary>
        /// Holds the last curve built by GetCurve.
        /// </summary>
        public ITrimmedCurve iTrimmedCurve;

        /// <summary>
        /// A fit over points iStart to iEnd, not built yet (iRebuild is left at iStart). Refits are
        /// spaced from rebuildStartCount points on, doubling each time.
        /// </summary>
        protected CurveFit(int iStart, int iEnd, IList<Point3D> pnts, double[] polyLengths)
        {
            data = new CurveData();
            data.iStart = iStart;
            data.iEnd = iEnd;
            data.iRebuild = iStart;
            data.rebuildCount = CurveFitter.rebuildStartCount;
            data.allFit = true;
            data.curveLength = getApproxLength(polyLengths);
        }

        /// <summary>
        /// Whether this fit may be merged into a spline; arcs and lines decide it for themselves.
        /// </summary>
        public virtual bool isSplineSegCandidate(List<CurveFit> fitCurves, int iCur)
        {
            return false;
        }

        public abstract void BuildCurve(IList<Point3D> pnts, double[] polyLengths);

        public abstract ITrimmedCurve GetCurve(IList<Point3D> pnts);

        public abstract double GetFitError(int iPnt, IList<Point3D> pnts);

        /// <summary>
        /// Tests if new end point causes fit to have too much error. If so, rebuilds data.
        /// </summary>
        public abstract bool AddPoint(int iPnt, IList<Point3D> pnts, double[] polyLengths);

        public abstract double getCurveLength(IList<Point3D> pnts);

        public static Vector getVector(int iStart, int iEnd, IList<Point3D> pnts)
        {
            return new Vector(pnts[iEnd].X - pnts[iStart].X, 
                pnts[iEnd].Y - pnts[iStart].Y,
                pnts[iEnd].Z - pnts[iStart].Z);
        }

        public static double pntPntDist(int iStart, int iEnd, IList<Point3D> polyPnts)
        {
            return getVector(iStart, iEnd, polyPnts).Magnitude;
        }

        /// <summary>
        /// Sums polyLengths[i] for i from iStart to iEnd−1, taking entry i as the segment from
        /// point i to i+1; e.g. range 2..5 sums entries 2, 3 and 4. An empty range gives 0.
        /// </summary>
        public double getApproxLength(double[] polyLengths)
        {
            double sum = 0;
            for(int i = data.iStart; i < data.iEnd; i++)
            {
                sum += polyLengths[i];
            }
            return sum;
        }

        /// <summary>
        ///  Get Fit errors for iPnt and add to data.totalFitError
        /// </summary>
        public bool AddPnts(int iNewEnd, IList<Point3D> pnts, double[] polyLengths)
        {
            return AddPnts(iNewEnd, pnts, polyLengths, false);
        }

        /// <summary>
        /// On the incremental path, allFit is reset by addFitErrors, so the returned value reflects
        /// only the newly added points. An arc with no circle always returns false.
        /// </summary>
        public bool AddPnts(int iNewEnd, IList<Point3D> pnts, double[] polyLengths, bool forceRebuild)
        {
            if (forceRebuild || needToRebuildCurve())
            {
                data.iEnd = iNewEnd;
                BuildCurve(pnts, polyLengths);
            }
            else
            {
                // The bounds are exclusive, so e.g. an old end of 7 and a new end of 9 add the
                // errors of points 8 and 9.
                data.totalFitError += addFitErrors(data.iEnd, iNewEnd+1, pnts);

                // Adds every segment from the old end up to iNewEnd.
                for (int i = data.iEnd; i < iNewEnd; i++)
                    data.curveLength += polyLengths[i];
                data.iEnd = iNewEnd;
                // The line vectors must follow the new end, and a zero-length line fails the step.
                if (this is LineCurveFit && !((LineCurveFit)this).buildLineVectors(pnts))
                    return false;
            }
            if (this is ArcCurveFit && data.circle == null)
            {
                return false;
            }
            return data.allFit;
        }

        /// <summary>
        /// Sums errors of points strictly between the bounds and sets allFit false if any exceeds
        /// maxFitError. Once more than quitErrorCount points are off, it stops and scales the
        /// partial sum to the full range. E.g. bounds 0 and 11, stopping after 4 points with sum 2,
        /// gives 2·11/4 = 5.5.
        /// </summary>
        public double addFitErrors(int iStartError, int iEndError, IList<Point3D> pnts)
        {
            double sum = 0;
            data.allFit = true;  // until we learn otherwise.
            int nOffCount = 0;
            double count = 0;
            for (int i = iStartError + 1; i < iEndError; i++)
            {
                count++;
                double dErr = GetFitError(i, pnts);
                if (dErr > CurveFitter.maxFitError)
                { // quit addition the curve is off here
                    data.allFit = false;
                    nOffCount++;
                    if (nOffCount > CurveFitter.quitErrorCount)
                    {
                        sum = (sum * (iEndError - iStartError)) / (double)(count);
                        return sum;
                    }
                        
                }
                sum += dErr;
            }
            return sum;
        }

        /// <summary>
        /// Arcs sweeping more than 120° only grow incrementally. Otherwise a fit refits while it
        /// spans at most rebuildStartCount segments, then each time the span reaches rebuildCount,
        /// which then doubles. With a start count of 4, that means spans up to 4, then 5, 8, 16 and
        /// so on.
        /// </summary>
        public bool needToRebuildCurve()
        {
            if (this is LineCurveFit && CurveFitter.alwaysRebuildLines)
                 return true;

            if (this is ArcCurveFit)
            {
                if (data.circle == null)
                    return true;
                if ((data.curveLength / ((ArcCurveFit)this).Radius) > (Math.PI / 6) * 4)
                    return false;
            }
            int nCount = data.iEnd - data.iStart;
            if (nCount <= CurveFitter.rebuildStartCount)
            {
                return true;
            }
            if (nCount >= data.rebuildCount)
            {
                data.rebuildCount *= 2;
                return true;
            }
                
            return false;
        }

        public virtual bool fastReject(CurveFit nextFitCurve, IList<Point3D> pnts, double[] polyLengths)
        {
            return false;
        }

        /// <summary>
        /// Compares the larger length over the smaller with mergeLengthRatio, e.g. lengths 10 and 2
        /// give 5.
        /// </summary>
        public bool longAndShortCurves(CurveFit nextFitCurve)
        {
            return((data.curveLength > nextFitCurve.data.curveLength) ? (data.curveLength / nextFitCurve.data.curveLength) : (nextFitCurve.data.curveLength / data.curveLength))
                 > CurveFitter.mergeLengthRatio;
        }

        /// <summary>
        /// Stores a CurveData made from the current data so restoreData can swap it back.
        /// </summary>
        public void backUpCurve()
        {
            this.backUpData = new CurveData(this.data);
        }

        /// <summary>
        /// backUpData is cleared, so each restore needs a fresh backUpCurve first.
        /// </summary>
        public void restoreData()
        {
            this.data = this.backUpData;
            this.backUpData = null;
        }

        /// <summary>
        /// Compares this fit's end derivative with the other's start derivative, so both need
        /// iTrimmedCurve set. If no angle can be found, the result is false.
        /// </summary>
        public bool isTangent(CurveFit curveFit, double tolerance)
        {
            Vector firstVector = this.iTrimmedCurve.EvalProportion(1).Derivative;
            Vector secondVector = curveFit.iTrimmedCurve.EvalProportion(0).Derivative;
            double angle = 0;
            if (!Vector.TryGetAngleBetween(firstVector.Direction, secondVector.Direction, out angle))
                return false;
            return (angle < tolerance);
        }

        /// <summary>
        /// Only an arc tangent to both neighbours within the tolerance counts.
        /// </summary>
        public bool isFillet(CurveFit prevCurveFit, CurveFit nextCurveFit, double tolerance)
        {
            if (!(this is ArcCurveFit))
                return false;
            if (!prevCurveFit.isTangent(this, tolerance)
                || !this.isTangent(nextCurveFit, tolerance))
                return false;
            return true;
        }
    }
}
