/*
 * Pairs a datum reference frame axis arrow handle with
 * IOccurrence<IDatumReferenceFrameAxisArrowHandle>, IOccurrence and ITransformOcc, so one object
 * can act both as the handle and as a transformable occurrence, while Original and Master hand
 * back the plain handle type.
 */
namespace OblaLio
{
  /// <summary>
  /// AxisId, CreateOccurrence and a Parent typed as IDatumReferenceFrameEval all come through the
  /// handle bases, so this interface itself declares only Original and Master.
  /// </summary>
  public interface IDatumReferenceFrameAxisArrowHandleOcc : 
    IDatumReferenceFrameAxisArrowHandle, IDatumReferenceFrameHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex, IOccurrence<IDatumReferenceFrameAxisArrowHandle>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
  {
    #region Properties
    /// <summary>Gets the original IDatumReferenceFrameAxisArrowHandle</summary>
    /// <value>The original IDatumReferenceFrameAxisArrowHandle</value>
    IDatumReferenceFrameAxisArrowHandle Original { get; }
    /// <summary>Gets the master IDatumReferenceFrameAxisArrowHandle</summary>
    /// <value>The master IDatumReferenceFrameAxisArrowHandle</value>
    IDatumReferenceFrameAxisArrowHandle Master { get; }
    #endregion
  }
}
