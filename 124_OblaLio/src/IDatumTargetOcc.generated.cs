/*
 * Gives a generic datum target its occurrence form, adding IOccurrence over IDatumTarget,
 * IHasLayer and IHasVisibility, so layer and visibility each get their own occurrence view next to
 * the target itself.
 */
namespace OblaLio
{
  /// <summary>
  /// Internal; the point, line and circle occurrence interfaces do not derive from it, so none of
  /// them lists IOccurrence&lt;IDatumTarget&gt;.
  /// </summary>
  internal interface IDatumTargetOcc : 
    IDatumTarget, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, IDeleteParent, IOccurrence<IDatumTarget>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasLayer>, IOccurrence<IHasVisibility>
  {
    #region Properties
    /// <summary>Gets the original IDatumTarget</summary>
    /// <value>The original IDatumTarget</value>
    IDatumTarget Original { get; }
    /// <summary>Gets the master IDatumTarget</summary>
    /// <value>The master IDatumTarget</value>
    IDatumTarget Master { get; }
    #endregion
  }
}
