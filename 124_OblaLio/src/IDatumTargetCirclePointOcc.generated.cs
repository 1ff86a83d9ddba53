/*
 * Gives a point on a datum target circle its occurrence form, adding IOccurrence over
 * IDatumTargetCirclePoint, ISegmentPoint, IGeometric, IEvaluation and IBoundedGeometric together
 * with ISegmentPointOcc, IGeometricOcc, IEvaluationOcc and IBoundedGeometricOcc; Original and
 * Master return the plain point type.
 */
namespace OblaLio
{
  /// <summary>
  /// Public even though IDatumTargetCircleOcc is internal, and the inherited Parent is typed as the
  /// public IDatumTargetCircle, so callers outside the assembly can still get from a point to its
  /// circle.
  /// </summary>
  public interface IDatumTargetCirclePointOcc : 
    IDatumTargetCirclePoint, ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegmentPoint>, OblaLio.Geometry.ICurveEvaluation, IHasLinkedColor, IHasColor, IHasMoniker<IDatumTargetCirclePoint>, IOccurrence<IDatumTargetCirclePoint>, IOccurrence, IHasMoniker<IOccurrence>, ISegmentPointOcc, IOccurrence<ISegmentPoint>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetCirclePoint</summary>
    /// <value>The original IDatumTargetCirclePoint</value>
    IDatumTargetCirclePoint Original { get; }
    /// <summary>Gets the master IDatumTargetCirclePoint</summary>
    /// <value>The master IDatumTargetCirclePoint</value>
    IDatumTargetCirclePoint Master { get; }
    #endregion
  }
}
