/*
 * Builds a curve fitter from a mesh point's master polyline and runs it, turning an integer
 * tolerance setting into the scale applied before curves are fitted.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.PolylineCurveFitter {
  public class CurveFitterHelper {
    public static CurveFitter CreateCurveFitter(IMeshPoint meshPoint) {
      IMeshPoint masterPoint = Occurrence.GetMaster<IMeshPoint>(meshPoint);
      if (masterPoint.Poly != null) {
        return new CurveFitter(masterPoint.Poly);
      }
      return null;
    }

    public static ICollection<ITrimmedCurve> FitCurvesToMeshPoint(CurveFitter curveFitter, int tolerance, bool autoMerge) {
      const double factor = 10;
      double curveTolerance;
      // The setting maps onto a continuous scale: 10 or more is divided by 10 (20 gives 2.0), and
      // below 10 it rises from 0.75 at 0 to 1.0 at 10 (4 gives 0.85).
      if (tolerance >= factor) {
        curveTolerance = tolerance / factor;
      } else {
        curveTolerance = (0.75 + (tolerance / factor * 0.25));
      }

      List<ITrimmedCurve> ret = new List<ITrimmedCurve>();
      curveFitter.scaleTolerances(curveTolerance);
      curveFitter.BuildFitCurves(autoMerge);
      List<ITrimmedCurve> fitCurves = curveFitter.GetFitCurves();
      ret.AddRange(fitCurves);
      return ret;
    }
  }
}
