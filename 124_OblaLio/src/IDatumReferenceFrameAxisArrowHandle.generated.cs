namespace OblaLio
{
  /// <summary>
  /// Handle for one axis arrow of a frame, told apart from the others only by AxisId. It sits under
  /// the frame through the handle's Parent.
  /// </summary>
  public interface IDatumReferenceFrameAxisArrowHandle : IDatumReferenceFrameHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex
  {
    #region Properties
    /// <summary>Gets the axis type of datum reference frame</summary>
    /// <value>The axis type of datum reference frame</value>
    AxisId AxisId { get; }
    #endregion
  }
}
