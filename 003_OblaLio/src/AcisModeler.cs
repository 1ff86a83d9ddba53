/*
 * Routes curve and surface requests to other members and helpers and shapes their results.
 * IModeler_IntersectCurves and IModeler_CreateSplineUV first call a virtual member of this class,
 * then wrap its result, so overriding that member changes both. A null from the inner call comes
 * out as null for intersections and as an empty collection for UV splines. Closest spans go to
 * Module1.tbs, cubic fitting to SplineFactory, and sheets to Face; several other requests throw
 * NotImplementedException or answer null or false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

public partial class AcisModeler
{
    #region Intersection
    public virtual ICollection<ICurveCurveIntPoint> IModeler_IntersectCurves(IHasCurve curve1, IHasCurve curve2)
    {
        // Intersect as declared in this class returns null, so unless a subclass overrides it this
        // method returns null.
        var intersectionGeos = Intersect(curve1, curve2);
        if (intersectionGeos == null)
            return null;

        // The helper turns the raw intersection geometry into curve-curve points and receives both
        // curves along with it.
        return TrimHelper.PostFilterIntersectionResults(curve1, curve2, intersectionGeos);
    }

    /// <summary>
    /// Finds the intersections of a body's faces with an explicit curve.
    /// </summary>
    public virtual void Intersect(IBody body, ITrimmedCurve curve, out ICollection<Pair<IFace, ISurfaceCurveIntPoint>> intersections)
    {
        new NotImplementedException(nameof(AcisModeler) + "::" + nameof(Intersect) + " Not implemented for ACIS.");
        // Callers get null, not an empty collection, so they must check before enumerating.
        intersections = null;
    }

    public virtual ICollection<ISurfaceCurveIntPoint> Intersect(IFace face, ITrimmedCurve curve)
    {
        new NotImplementedException(nameof(AcisModeler) + "::" + nameof(Intersect) + " Not implemented for ACIS.");
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded,
                                          IBoundedSpatialWithExtremePointsAndSpan secondBounded, ref Point3D firstPoint,
                                          ref Point3D secondPoint, ref double distance)
    {
        // Module1.tbs writes both closest points and their distance through the refs; the IModeler
        // out-parameter versions reset them to defaults before calling.
        return Module1.tbs(firstBounded, secondBounded, ref firstPoint, ref secondPoint, ref distance);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, Matrix firstTrans,
                                          IBoundedSpatialWithExtremePointsAndSpan secondBounded, Matrix secondTrans,
                                          ref Point3D firstPoint, ref Point3D secondPoint, ref double distance)
    {
        // The same search with each object placed by its own transform matrix.
        return Module1.tbs(firstBounded, firstTrans, secondBounded, secondTrans, ref firstPoint, ref secondPoint, ref distance);
    }

    public virtual double MaxEdgeFaceGap(ITrimmedCurve edge, IFace face)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }

    public virtual double MaxFaceFaceGap(IFace face1, IFace face2)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }

    public virtual double MaxCurveCurveGap(ICurve first, ICurve second)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }

    public virtual double MaxCurveSurfaceGap(ICurve curve, ISurface surface)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }
    #endregion

    #region Spline Fitting
    /// <summary>
    /// Fit a cubic spline to an arbitrary sequence of points.
    /// </summary>
    /// <param name="samplePnts">
    /// The list of points to be fit.
    /// </param>
    /// <param name="startTangent">Optional tangent vector at the start of the curve.</param>
    /// <param name="endTangent">Optional tangent vector at the end of the curve.</param>
    /// <param name="fitTol">The fitting tolerance.</param>
    /// <param name="periodic">Whether the curve is periodic.</param>
    /// <param name="actTol">The achieved tolerance.</param>
    /// <returns>
    /// The cubic spline curve.
    /// </returns>
    public virtual ITrimmedCurve CreateSplineByFittingPts
        (IList<Point3D> samplePnts,
         Vector startTangent,
         Vector endTangent,
         double fitTol,
         [MarshalAs(UnmanagedType.U1)] bool periodic,
         ref double actTol
        )
    {
        // The fitter writes the achieved tolerance into actTol through the ref, and the caller
        // gets it as written.
        ISpline spline = SplineFactory.BS3CurveFitting(samplePnts,
                                                       startTangent,
                                                       endTangent,
                                                       fitTol,
                                                       periodic,
                                                       ref actTol);

        // A failed fit gives null rather than an exception.
        if (spline == null)
        {
            return null;

        }
        Interval interval = spline.GetInterval();
        // The trimmed curve spans the spline's whole parameter interval, so nothing is cut off.
        return new TrimmedCurve(spline, interval);
    }

    public virtual IModelerCurve CreateModelerCurve(BSplineData bsplineData)
    {
        return ModelerCurve.Create(bsplineData);
    }

    public virtual ICollection<ITrimmedCurve> IModeler_CreateSplineUV(ICurve curve, ISurface surface)
    {
        // CreateSplineUV as declared in this class returns null, so this yields the empty
        // collection unless a subclass overrides it.
        var spline = CreateSplineUV(curve, surface);
        if (spline == null)
        {
            // A null spline becomes an empty collection, so callers can enumerate without a null
            // check.
            return EmptyCollection<ITrimmedCurve>.Default;
        }

        // One spline yields a one-item list.
        var list = new List<ITrimmedCurve>();
        list.Add(spline);
        return list;
    }

    ICollection<ITrimmedCurve> IModeler.CreateSplineUV(ICurve curve, ISurface surface)
    {
        // The explicit interface member routes through the virtual method, so an override of
        // IModeler_CreateSplineUV also changes what IModeler callers get.
        return IModeler_CreateSplineUV(curve, surface);
    }

    public virtual ICollection<ITrimmedCurve> EmbedCurve(ITrimmedCurve curve, ISurface surface)
    {
        // Returns null, not an empty collection.
        return null;

    }
    #endregion

    #region Misc
    public virtual ICollection<ITopology> FindSmallEntities(IBody body, double tolerance)
    {
        throw new NotImplementedException("AcisModeler::IModeler_FindSmallEntities");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsValidCoincidentPair(IFace face1, IFace face2, double tolerance)
    {
        throw new NotImplementedException("AcisModeler::IModeler_IsValidCoincidentPair");
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool AreThicknessFaces(IFace faceA, IFace faceB, double tol)
    {
        // Answers false for every pair without examining the faces.
        return false;
    }

    public virtual void CleanupProblematicEntities(IList<IBody> bodies, IList<IFace> faces, IList<IEdge> edges, ITracker tracker, double tol)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }
    #endregion

    #region Surface geometry
    public virtual ISurface CreateBSplineSurface(int KU, int KV,
                                                 int NU, int NV,
                                                 bool closedU, bool closedV,
                                                 bool periodicU, bool periodicV,
                                                 IList<double> knotsUList, IList<double> knotsVList,
                                                 IList<double> controlsList, IList<double> weightsList)
    {
        // Forwards with Interval.Empty for both parameter ranges to the overload that takes them.
        return CreateBSplineSurface(KU, KV, NU, NV, closedU, closedV,
                                    periodicU, periodicV,
                                    knotsUList, knotsVList,
                                    controlsList, weightsList,
                                    Interval.Empty, Interval.Empty);
    }

    public virtual ISolidBody CreateSheetFromSurface(ISurface iSurface)
    {
        // Face.CreateSheetFromSurface builds the sheet body.
        return Face.CreateSheetFromSurface(iSurface);
    }

    #endregion

    public virtual ISolidBody CreateFaceBodyFromIndexMesh(Point3D[] pts, int[] triangleIndices, List<ITrimmedCurve> loopCurves)
    {
        throw new NotImplementedException("AcisModeler::IModeler_CreateFaceBodyFromIndexMesh" + " Not implemented for ACIS.");

    }

    public virtual void Inspect(ICollection<ITopology> entities, InspectOptions options, out InspectResult results)
    {
        // An out parameter is passed by reference, so setting it before the throw leaves null in
        // the variable of a caller that catches the exception.
        results = null;
        throw new NotImplementedException("AcisModeler::Inspect" + " Not implemented for ACIS.");
    }
}
