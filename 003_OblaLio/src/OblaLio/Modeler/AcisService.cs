using System.Collections.Generic;
using OblaLio.Geometry; 

namespace OblaLio.Modeler
{
    /// <summary>
    /// Thin adapter: every member forwards unchanged to AcisServiceImpl, and all are virtual so
    /// callers can substitute the kernel behind IModelerService.
    /// </summary>
    public class AcisService : IModelerService
    {
		/// <summary>
		/// Save a list of trimmed curves into a sat file
		/// </summary>
		/// <param name="filename">sat file to save to</param>
		/// <param name="trimmedCurves">list of trimmed curves to save</param>
		/// <param name="scSurface">OblaLio surface, the trimmed curves lay on</param>
		public virtual bool SaveTrimmedCurves(string filename, ICollection<ITrimmedCurve> trimmedCurves, ISurface scSurface)
		{
			return AcisServiceImpl.SaveTrimmedCurves(filename, trimmedCurves, scSurface);
		}

		/// <summary>
		/// Save a list of trimmed curves into a sat file
		/// </summary>
		/// <param name="filename">sat file to save to</param>
		/// <param name="trimmedCurves">list of trimmed curves to save</param>
		/// <param name="bCreateRefAxis">that's for debugging, can be ignored </param>
		public virtual bool SaveTrimmedCurves(string filename, ICollection<ITrimmedCurve> trimmedCurves, bool bCreateRefAxis)
		{
			return AcisServiceImpl.SaveTrimmedCurves(filename, trimmedCurves, bCreateRefAxis);
		}


		/// <summary>
		/// Stitch a collection of solids together,
		/// </summary>
		/// <param name="input">Input bodies to be stitched</param>
		/// <param name="precision">veltex connection tolerance, top level API uses 0.0001 " local precision"
		/// This is an important parameter, test fails more often without it</param>
		/// <param name="output">Stitched bodies</param>
		/// <returns>success</returns>
		public virtual bool TrySewBodies(IList<ISolidBody> input, double precision, List<ISolidBody> output)
        {
            return AcisServiceImpl.TrySewBodies(input, precision, output);
        }


		/// <summary>
		/// Acis algorithm to split faces with seam curves
		/// </summary>
		public virtual void SplitPeriodicFaces(ISolidBody solidBody)
		{
			AcisServiceImpl.SplitPeriodicFaces(solidBody);
		}


		/// <summary>
		/// Acts on solidBody in place; nothing is returned.
		/// </summary>
		public virtual void SplitEdgesAtCurveSeamPoints(ISolidBody solidBody)
        {
            AcisServiceImpl.SplitEdgesAtCurveSeamPoints(solidBody);
        }

		/// <summary>
		/// Acts on solidBody in place; nothing is returned.
		/// </summary>
		public virtual void ReplaceSliverFaces(ISolidBody solidBody)
        {
            AcisServiceImpl.ReplaceSliverFaces(solidBody);
        }

		/// <summary>
		/// irrType is passed to the implementation unchanged; found discontinuity parameters are
		/// put into disConParams.
		/// </summary>
		public virtual bool CheckCurveDiscontinuity(ITrimmedCurve trimmedCurve, ICollection<double> disConParams, int irrType)
		{
			return AcisServiceImpl.CheckCurveDiscontinuity(trimmedCurve, disConParams, irrType);
		}

		/// <summary>
		/// u_order and v_order select the continuity level checked in each direction; the
		/// parameters found go into u_discParams and v_discParams.
		/// </summary>
		public virtual bool CheckSurfaceDiscontinuity(
            ISurface surf, int u_order, int v_order,
            ICollection<double> u_discParams, ICollection<double> v_discParams)
        {
            return AcisServiceImpl.CheckSurfaceDiscontinuity(surf, u_order, v_order, u_discParams, v_discParams);
        }

		public virtual double LocalSurfCurve_ParaCurveRatio(ISurface surf, ICurve uvCurve, double t_para)
        {
            return AcisServiceImpl.LocalSurfCurve_ParaCurveRatio(surf, uvCurve, t_para);
        }

		public virtual bool RemoveSplineKnot(
            int degree, int ctrlPntsNum,
            IList<double> knots, IList<Point3D> ctrlPoints, IList<double> weights,
            double u,
            ref int removeNum,
            double tol)
        {
            // removeNum is passed by ref, so any count the implementation writes back reaches the
            // caller; the knots, ctrlPoints and weights lists are handed over as the same
            // references.
            return AcisServiceImpl.RemoveSplineKnot(degree, ctrlPntsNum, knots, ctrlPoints, weights, u, ref removeNum, tol);
        }

		public virtual bool RemoveSurfaceKnot(
            int degreeU, int degreeV,
            int ctrlPntsNumU, int ctrlPntsNumV,
            IList<double> knotsU, IList<double> knotsV,
            IList<Point3D> ctrlPoints, IList<double> weights,
            double removeParam,
            ref int removeNum,
            int removeDir,
            double removeTol)
        {
            return AcisServiceImpl.RemoveSurfaceKnot(degreeU, degreeV, ctrlPntsNumU, ctrlPntsNumV, knotsU, knotsV, ctrlPoints, weights, removeParam, ref removeNum, removeDir, removeTol);
        }

		public virtual double Compute2DTol(ISurface surf, ITrimmedCurve uvCurve, double threeDTol)
        {
            return AcisServiceImpl.Compute2DTol(surf, uvCurve, threeDTol);
        }

		public virtual BSplineData CleanUpBSplineData(BSplineData bsplineData, double removeTol)
        {
            return AcisServiceImpl.CleanUpBSplineData(bsplineData, removeTol);
        }

		public virtual bool RemoveShortBezierSpan(
            int degree, ref int ctrlPntsNum,
            IList<double> knots, IList<Point3D> ctrlPoints, IList<double> weights,
            double removeTol)
        {
            // ctrlPntsNum is ref, so the caller's count follows any change the implementation
            // makes to the curve's control points.
            return AcisServiceImpl.RemoveShortBezierSpan(degree, ref ctrlPntsNum, knots, ctrlPoints, weights, removeTol);
        }

		/// <summary>
		/// ctrlPntsNumU and ctrlPntsNumV describe the grid layout of ctrlPoints; pointTol and
		/// adjustDist are passed through unchanged.
		/// </summary>
		public virtual bool CheckAndAdjustControlPoints(
            int degreeU, int degreeV,
            int ctrlPntsNumU, int ctrlPntsNumV,
            IList<Point3D> ctrlPoints, IList<double> weights,
            double pointTol, double adjustDist)
        {
            return AcisServiceImpl.CheckAndAdjustControlPoints(degreeU, degreeV, ctrlPntsNumU, ctrlPntsNumV, ctrlPoints, weights, pointTol, adjustDist);
        }

		public virtual ISurface AdjustG1Continuity(ISurface surf, double param, int dir, double angleTol)
        {
            return AcisServiceImpl.AdjustG1Continuity(surf, param, dir, angleTol);
        }

		public virtual bool CurveNearSurfacePole(ITrimmedCurve trimmedCurve, ISurface surf, double tolerance)
        {
            return AcisServiceImpl.CurveNearSurfacePole(trimmedCurve, surf, tolerance);
        }

		/// <summary>
		/// Pieces of the curve, if it is split, are put into splitCurves, which the caller
		/// supplies.
		/// </summary>
		public virtual bool CurveCrossSurfacePole(ITrimmedCurve trimmedCurve, ISurface surf, ICollection<ITrimmedCurve> splitCurves)
        {
            return AcisServiceImpl.CurveCrossSurfacePole(trimmedCurve, surf, splitCurves);
        }

		/// <summary>
		/// Unlike TrySewBodies, this takes a lastCheck flag; both put their results into the
		/// caller's output list.
		/// </summary>
		public virtual bool DoStitching(IList<ISolidBody> input, double precision, List<ISolidBody> output, bool lastCheck)
        {
            return AcisServiceImpl.DoStitching(input, precision, output, lastCheck);
        }


		/// <summary>
		/// divide the edge at positions where the geometry is not C0, C1 or C2 continuous
		/// </summary>
		/// <param name="disc_order"> 0 for C0 continuity, 1 for C1 continuity, 2 for C2 continuity</param>
		public virtual void SplitEdgeAtDiscontinuity(IEdge edge, int disc_order)
		{
			AcisServiceImpl.SplitEdgeAtDiscontinuity(edge, disc_order);
		}

		public virtual ISurface RemoveSurfaceKnots(
            ISurface surf, int removeDir,
            double removeParam,
            ref int removeNum,
            double tol)
        {
            // This overload takes a whole ISurface and returns an ISurface, whereas
            // RemoveSurfaceKnot works on raw knot, point and weight lists.
            return AcisServiceImpl.RemoveSurfaceKnots(surf,  removeDir, removeParam, ref removeNum, tol);
        }


		public virtual ISurface ForceRemoveSurfaceKnots(
            int degreeU, int degreeV,
            ref int ctrlPntsNumU, ref int ctrlPntsNumV,
            IList<double> knotsU, IList<double> knotsV,
            IList<Point3D> ctrlPoints, IList<double> weights,
            bool uClosed, bool vClosed, bool uPeriodic, bool vPeriodic,
            double removeTol)
        {
            // The control point counts are ref because removing knots can change how many control
            // points there are in each direction; read them back before indexing ctrlPoints.
            return AcisServiceImpl.ForceRemoveSurfaceKnots(degreeU, degreeV, ref ctrlPntsNumU, ref ctrlPntsNumV, knotsU, knotsV, ctrlPoints, weights, uClosed, vClosed, uPeriodic, vPeriodic, removeTol);
        }


		public virtual ISurface RemoveNarrowBezierStrip(
            int degreeU, int degreeV,
            ref int ctrlPntsNumU, ref int ctrlPntsNumV,
            IList<double> knotsU, IList<double> knotsV,
            IList<Point3D> ctrlPoints, IList<double> weights,
            bool uClosed, bool vClosed, bool uPeriodic, bool vPeriodic,
            double removeTol)
        {
            // As with ForceRemoveSurfaceKnots, ctrlPntsNumU and ctrlPntsNumV come back through
            // ref, so the counts the caller holds may differ after this call.
            return AcisServiceImpl.RemoveNarrowBezierStrip(degreeU, degreeV,
            ref ctrlPntsNumU, ref ctrlPntsNumV,
            knotsU, knotsV,
            ctrlPoints, weights,
            uClosed, vClosed, uPeriodic, vPeriodic,
            removeTol);
        }


	}
}
