/*
 * Gives a point on a datum target line its occurrence form with IOccurrence over
 * IDatumTargetLinePoint, ISegmentPoint, IGeometric, IEvaluation and IBoundedGeometric plus
 * ISegmentPointOcc, IGeometricOcc, IEvaluationOcc and IBoundedGeometricOcc; Original and Master
 * return the plain line point type.
 */
namespace OblaLio
{
  /// <summary>
  /// Public although IDatumTargetLineOcc is internal; the inherited Parent is typed as the public
  /// IDatumTargetLine, and ICurveEvaluation is fully qualified since nothing is imported here.
  /// </summary>
  public interface IDatumTargetLinePointOcc : 
    IDatumTargetLinePoint, ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegmentPoint>, OblaLio.Geometry.ICurveEvaluation, IHasLinkedColor, IHasColor, IHasMoniker<IDatumTargetLinePoint>, IOccurrence<IDatumTargetLinePoint>, IOccurrence, IHasMoniker<IOccurrence>, ISegmentPointOcc, IOccurrence<ISegmentPoint>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetLinePoint</summary>
    /// <value>The original IDatumTargetLinePoint</value>
    IDatumTargetLinePoint Original { get; }
    /// <summary>Gets the master IDatumTargetLinePoint</summary>
    /// <value>The master IDatumTargetLinePoint</value>
    IDatumTargetLinePoint Master { get; }
    #endregion
  }
}
