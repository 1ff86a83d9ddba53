namespace OblaLio
{
  /// <summary>
  /// Occurrence of a line point handle. Original is the handle this occurrence wraps, and Master is
  /// the root handle.
  /// </summary>
  public interface IDatumTargetLinePointHandleOcc : 
    IDatumTargetLinePointHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, OblaLio.Geometry.ITransformable, IOccurrence<IDatumTargetLinePointHandle>, IOccurrence, IHasMoniker<IOccurrence>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetLinePointHandle</summary>
    /// <value>The original IDatumTargetLinePointHandle</value>
    IDatumTargetLinePointHandle Original { get; }
    /// <summary>Gets the master IDatumTargetLinePointHandle</summary>
    /// <value>The master IDatumTargetLinePointHandle</value>
    IDatumTargetLinePointHandle Master { get; }
    #endregion
  }
}
