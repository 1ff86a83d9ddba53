/*
 * Binds a datum target circle to each occurrence view it takes part in: IOccurrence is applied
 * over IDatumTargetCircle, ISegment, IBoundedGeometric, IEvaluation and IGeometric, next to
 * ISegmentOcc, IBoundedGeometricOcc, IEvaluationOcc and IGeometricOcc, so the same object can be
 * passed wherever any of those occurrence views is asked for.
 */
namespace OblaLio
{
  /// <summary>
  /// Declared internal, so code outside this assembly cannot name it and sees such objects only
  /// through their public interfaces; since this file has no using directive, geometry bases such
  /// as IBounded and ITransformable carry the full OblaLio.Geometry prefix.
  /// </summary>
  internal interface IDatumTargetCircleOcc : 
    IDatumTargetCircle, ISegment, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegment>, IDatumTarget, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, OblaLio.Geometry.ITransformable, IDeleteParent, IHasMoniker<IDatumTargetCircle>, IOccurrence<IDatumTargetCircle>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<ISegment>, ISegmentOcc, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IGeometricOcc, IOccurrence<IGeometric>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetCircle</summary>
    /// <value>The original IDatumTargetCircle</value>
    IDatumTargetCircle Original { get; }
    /// <summary>Gets the master IDatumTargetCircle</summary>
    /// <value>The master IDatumTargetCircle</value>
    IDatumTargetCircle Master { get; }
    #endregion
  }
}
