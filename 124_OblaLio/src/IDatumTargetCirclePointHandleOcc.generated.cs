namespace OblaLio
{
  /// <summary>
  /// Occurrence of a circle point handle. Original is the handle this occurrence wraps, and Master
  /// is the root handle.
  /// </summary>
  public interface IDatumTargetCirclePointHandleOcc : 
    IDatumTargetCirclePointHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, IOccurrence<IDatumTargetCirclePointHandle>, IOccurrence, IHasMoniker<IOccurrence>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetCirclePointHandle</summary>
    /// <value>The original IDatumTargetCirclePointHandle</value>
    IDatumTargetCirclePointHandle Original { get; }
    /// <summary>Gets the master IDatumTargetCirclePointHandle</summary>
    /// <value>The master IDatumTargetCirclePointHandle</value>
    IDatumTargetCirclePointHandle Master { get; }
    #endregion
  }
}
