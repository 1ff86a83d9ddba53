/*
 * Gives a datum target line its occurrence form over IDatumTargetLine, ISegment,
 * IBoundedGeometric, IEvaluation and IGeometric, plus ISegmentOcc, IBoundedGeometricOcc,
 * IEvaluationOcc and IGeometricOcc; line members such as StartParam, EndParam and
 * TransformEndPoint come unchanged from IDatumTargetLine.
 */
namespace OblaLio
{
  /// <summary>
  /// Internal like the circle counterpart; IBounded, ITransformable, IBoundedSpatial, ISpatial and
  /// IHasExtremePoints need the OblaLio.Geometry prefix because this file imports no namespace.
  /// </summary>
  internal interface IDatumTargetLineOcc : 
    IDatumTargetLine, IDatumTarget, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, IDeleteParent, IHasMoniker<IDatumTargetLine>, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegment>, IOccurrence<IDatumTargetLine>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<ISegment>, ISegmentOcc, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IGeometricOcc, IOccurrence<IGeometric>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetLine</summary>
    /// <value>The original IDatumTargetLine</value>
    IDatumTargetLine Original { get; }
    /// <summary>Gets the master IDatumTargetLine</summary>
    /// <value>The master IDatumTargetLine</value>
    IDatumTargetLine Master { get; }
    #endregion
  }
}
