using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.PolylineCurveFitter
{
    /// <summary>
    /// Working state for one curve section while a polyline is fitted with circular arcs.
    /// </summary>
    public class CurveData
    {
        public ICircle     circle;       // circle the curve is part of
        public double      curveLength;  // holds length of curve section
        public int         iStart;       // index of the starting point of the curve section
        /// <summary>
        /// iStart and iEnd both count as part of the section, so a section with iStart 3 and iEnd 7
        /// holds five points.
        /// </summary>
        public int         iEnd;         // index of the last point of the curve section
        public int         iRebuild;     // rebuild data/index for this curve section, may be different from the circle index
        /// <summary>
        /// Summed over points, so it grows with point count; divide by iEnd - iStart + 1 for a mean
        /// error.
        /// </summary>
        public double      totalFitError;// the sum of fitError of all points for curve section during fitting
        public bool        allFit;       // all points fit for this curve section
        public int         rebuildCount; // the count of times the curve has been rebuilt

        // Store info about previous line for joining curves
        public Vector lineVector;  // this is the vector from I(i) to I(i-1)
        /// <summary>
        /// lineVector scaled to length one.
        /// </summary>
        public Vector lineUnitVector;
        public bool lineBuilt;  // if a given line is constructed already

        public CurveData()
        {
        }

        /// <summary>
        /// A copy of other's state, kept so a rebuilt curve can be restored.
        /// </summary>
        public CurveData(CurveData other)
        {
            circle = other.circle;
            curveLength = other.curveLength;
            iStart = other.iStart;
            iEnd = other.iEnd;
            iRebuild = other.iRebuild;
            totalFitError = other.totalFitError;
            allFit = other.allFit;
            rebuildCount = other.rebuildCount;
            lineVector = other.lineVector;
            lineUnitVector = other.lineUnitVector;
            lineBuilt = other.lineBuilt;
        }
    }

    /// <summary>
    /// Implementations fit a curve to a point list and report how far each point lies from it.
    /// </summary>
    public interface ICurveFit
    {
        /// <summary>
        /// Returns the fit error at a specified point. This method is passed a point
        /// and returns the fit error of a curve to that point.
        /// </summary>
        double GetFitError(int iPnt, IList<Point3D> pnts);
        /// <summary>
        /// Returns a curve that approximates a set of points. Sets max fit error for those pnts.
        /// </summary>
        ITrimmedCurve GetCurve(IList<Point3D> pnts);        
    }
}
