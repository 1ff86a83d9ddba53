using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

public partial class AcisModeler
{
    #region Projection
    /// <summary>
    /// Projects a trimmed curve onto an infinite plane.
    /// </summary>
    /// <param name="trimmedCurve">trimmed curve to project</param>
    /// <param name="targetPlane">plane to project onto</param>
    /// <returns>projected curve</returns>
    public virtual ITrimmedCurve ProjectTrimmedCurve(ITrimmedCurve trimmedCurve, IPlane targetPlane)
    {
        // Uses the same native routine as the single-curve projection below, with the third
        // argument false instead of true.
        return Module1.uxh(trimmedCurve, targetPlane, false);
    }

    /// <summary>
    /// Creates a single curve from a trimmed input curve and surface. Only a single result is returned.
    /// </summary>
    /// <param name="trimmedCurve">Curve (in model space) that needs to be projected to a surface</param>
    /// <param name="targetSurface">Target surface to project curve to.</param>
    /// <returns>Projected single curve. Returns null if a curve cannot be created.</returns>
    public virtual ITrimmedCurve ProjectTrimmedCurveToSurfaceAsSingleCurve(ITrimmedCurve trimmedCurve, ISurface targetSurface)
    {
        return Module1.uxh(trimmedCurve, targetSurface, true);
    }

    /// <summary>
    /// Calculates the Curve in the parametricSpace of the targetsurface
    /// </summary>
    /// <param name="trimmedCurve">The Curve in Cartesian coordinate space</param>
    /// <param name="targetSurface">The Surface (or plane) in Cartesian coordinate space</param>
    /// <param name="uvBoxes">UV boxes to filter against.</param>
    /// <returns>A set of TrimmedCurves in the Parametric space of the Surface</returns>
    public virtual ICollection<ITrimmedCurve> ProjectTrimmedCurveToSurface(ITrimmedCurve trimmedCurve, ISurface targetSurface, ICollection<BoxUV> uvBoxes)
    {
        // This overload passes true and the boxes. The one without boxes passes false and null.
        return Module1.uxi(trimmedCurve, targetSurface, true, true, uvBoxes);
    }

    /// <summary>
    /// Calculates the Curve in the parametricSpace of the targetsurface
    /// </summary>
    /// <param name="trimmedCurve">The Curve in Cartesian coordinate space</param>
    /// <param name="targetSurface">The Surface (or plane) in Cartesian coordinate space</param>
    /// <returns>A set of TrimmedCurves in the Parametric space of the Surface</returns>
    public virtual ICollection<ITrimmedCurve> ProjectTrimmedCurveToSurface(ITrimmedCurve trimmedCurve, ISurface targetSurface)
    {
        return Module1.uxi(trimmedCurve, targetSurface, true, false, null);
    }

    /// <summary>
    /// Get the edges on a target body that result from projecting a trimmed curve from an infinite distance onto the body.
    /// </summary>
    /// <param name="trimmedCurve">The trimmed curve to project.</param>
    /// <param name="target">The solid body onto which to project.</param>
    /// <param name="tracker">for tracking old and new edges</param>
    /// <returns>The projected edges.</returns>
    public virtual ICollection<IEdge> GetProjectedCurves(ITrimmedCurve trimmedCurve, ISolidBody target, ITracker tracker)
    {
        // Uses Accuracy.LengthAccuracy as the projection tolerance.
        return GetProjectedCurves(trimmedCurve, target, tracker, Accuracy.LengthAccuracy);
    }

    public virtual void FindCurveParamsAtLengths(ICurve iCurve, double iStartParam,
                             ICollection<double> iLengths, out ICollection<Pair<bool, double>> oParamResults)
    {
        // One pair per input length, in the same order. An empty length collection gives an empty
        // list, never null.
        oParamResults = new List<Pair<bool, double>>();
        foreach (double len in iLengths)
        {
            double param = 0.0;
            // A false flag marks a length whose parameter could not be found. Its paired value is
            // whatever TryGetLengthParam wrote.
            var result = iCurve.TryGetLengthParam(iStartParam, len, out param);
            Pair<bool, double> paramResult = new Pair<bool, double>(result, param);
            oParamResults.Add(paramResult);
        }
    }

    public virtual ICollection<Pair<IEdge, IFace>> ProjectLinesOnBody
        (ICollection<ITrimmedCurve> trimmedCurves,
         Direction direction,
         double dist,
         ISolidBody target)
    {
        bool NewProjectLinesOnBody = IncubatorOptions.NewProjectLinesOnBody;
        ICollection<Pair<IEdge, IFace>> projectionResults = null;

        // The two options pick one of four native routines. Each one fills projectionResults
        // through the ref argument.
        if (!IncubatorOptions.SortProjection)
        {
            if (NewProjectLinesOnBody)
            {
                Module1.aaol(trimmedCurves, direction, dist, target, ref projectionResults);
            }
            else
            {
                Module1.aant(trimmedCurves, direction, dist, target, ref projectionResults);
            }
        }
        else if (NewProjectLinesOnBody)
        {
            Module1.aaoi(trimmedCurves, direction, dist, target, ref projectionResults);
        }
        else
        {
            Module1.aaob(trimmedCurves, direction, dist, target, ref projectionResults);
        }

        // Returned exactly as the native call left it, which may still be null.
        return projectionResults;
    }

    public virtual void ProjectPoints(IModelerCurve iCurve, IEnumerable<Point3D> iPoints, out IEnumerable<ICurveEvaluation> oEvals)
    {
        // Created as a List so the cast below can add to it. There is one evaluation per point, in
        // input order.
        oEvals = new List<ICurveEvaluation>();
        foreach (Point3D point in iPoints)
        {
            (oEvals as List<ICurveEvaluation>).Add(iCurve.ProjectPoint(point));
        }
    }
    #endregion
}
