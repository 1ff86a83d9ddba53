using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// The base body contract: geometry queries, quality checks, attributes and disposal.
  /// </summary>
  public interface IBodyInternal : ITopology, IBoundedSpatialWithExtremePointsAndSpan, IDebugToString, ITransformable, IDisposable, IHasAttributes
  {
    Key<IBodyInternal> Key { get; }

    /// <summary>
    /// Projects the given point onto the nearest topology on the body surface.  Returns the projected point (PINT) or the given point (PINT) if the projection failed.
    /// If the projection succceeded (i.e. the result is not the input point), the argument topy is set to the entity the point was projected onto. Otherwise
    /// the argument is null.
    /// </summary>
    Point3D ProjectPoint(Point3D point, out ITopology topy);

    /// <summary>
    /// The scale can differ per axis; topology changes go to the tracker.
    /// </summary>
    void Scale(NonUniformScale scale, ITracker tracker);

    void MirrorInPlace(IPlane plane, ITracker tracker);

    void DeleteMergeableTopology(ITracker tracker);

    bool IsEmpty { get; }

    bool IsManifold { get; }

    int RGB { get; set; }

    double Transparency { get; set; }

    Box GetExactCostlyBoundingBox(Matrix trans);

    /// <summary>
    /// Returns false when no value is produced, leaving x without meaning.
    /// </summary>
    bool DoubleOut(out double x);

    /// <summary>
    /// volumeOrArea holds a volume for solids and an area otherwise; axes are computed only when
    /// doAxes is true; relAccy reports the accuracy achieved.
    /// </summary>
    bool TryGetMassProperties(
      out double volumeOrArea,
      out Point3D centerOfMass,
      bool doAxes,
      out IList<Pair<double, Direction>> principalMomentsAndAxes,
      out double relAccy);

    bool JournalMassProperties(string journalName);

    IList<Triple<string, string, string>> GetMaterialProperties();

    /// <summary>
    /// Each triple is three strings, matching the form that GetMaterialProperties returns.
    /// </summary>
    void SetMaterialProperties(
      IList<Triple<string, string, string>> materialProperties);

    /// <summary>
    /// The QA methods return false when the query fails; their out values are then not meaningful.
    /// </summary>
    bool QAPreciseFacetCount(out int count);

    bool QASurfaceControlPointCount(out int count);

    bool QAMedianEdgeTol(out double medianTol, out double maxTol);

    bool QAVertexTolMaxAndMedian(out double maxTol, out double medianTol);

    bool QAMedianEdgeDihedralAngleDeg(out double ang);

    /// <summary>
    /// A higher level requests a stricter check; failing faces are returned through badFaces.
    /// </summary>
    bool QACheckFaces(int level, out ICollection<IFace> badFaces);

    /// <summary>
    /// The tolerance is in degrees.
    /// </summary>
    bool QueryEdgesWithBigDihedralAngle(double angTolDegrees, out ICollection<IEdge> edges);

    /// <summary>
    /// Find edges whose gap, the distance between points in the two edges at the 
    /// edge parameter of the point on the first edge, is greater than the specified tolerance.
    /// </summary>
    /// <param name="gapTol">The gap bound wherein edges with bigger gaps are returned</param>
    /// <param name="edges">The list of bad edges returned.  If the body is empty this will
    /// return successfully but with an empty collection.  If the body is bad, the return
    /// is <code>false</code> and edges will be null</param>
    /// <param name="gaps">The gap distances for the edges returned, parallel to the edge collection</param>
    bool QueryEdgesWithBigGap(double gapTol, out ICollection<IEdge> edges, out IList<double> gaps);

    /// <summary>
    /// Obsolete; test the body interface type instead.
    /// </summary>
    [Obsolete("Use interface type instead")]
    BodyType Type { get; }

    /// <summary>
    /// Reports whether the body passed validity checks.
    /// </summary>
    bool IsValid { get; }
  }
}
