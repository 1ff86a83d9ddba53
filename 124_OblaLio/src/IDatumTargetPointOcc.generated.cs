/*
 * Gives a datum target point its occurrence form through IOccurrence<IDatumTargetPoint>, so the
 * point's type, size, hatch and rectangle queries are reachable from an occurrence object, and
 * Original and Master return the plain point type.
 */
namespace OblaLio
{
  /// <summary>
  /// Internal, and it does not extend IDatumTargetOcc, so it offers no
  /// IOccurrence&lt;IDatumTarget&gt;, IOccurrence&lt;IHasLayer&gt; or
  /// IOccurrence&lt;IHasVisibility&gt; view even though it is an IDatumTarget.
  /// </summary>
  internal interface IDatumTargetPointOcc : 
    IDatumTargetPoint, IDatumTarget, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, IDeleteParent, IHasMoniker<IDatumTargetPoint>, IOccurrence<IDatumTargetPoint>, IOccurrence, IHasMoniker<IOccurrence>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetPoint</summary>
    /// <value>The original IDatumTargetPoint</value>
    IDatumTargetPoint Original { get; }
    /// <summary>Gets the master IDatumTargetPoint</summary>
    /// <value>The master IDatumTargetPoint</value>
    IDatumTargetPoint Master { get; }
    #endregion
  }
}
