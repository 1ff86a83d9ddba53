using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Handle for one circle point, chosen by an int implicit evaluation index. TryGetLocation
  /// returns false when the handle is no longer valid.
  /// </summary>
  public interface IDatumTargetCirclePointHandle : 
    IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex
  {
    #region Methods
    /// <summary>Gets current location of this handle</summary>
    /// <param name="location">Current location of this handle</param>
    /// <returns>True if this handle is valid, otherwise false</returns>
    bool TryGetLocation(out Point3D location);
    #endregion
    #region Properties
    /// <summary>Gets/Sets the parent IDatumTargetCircle of the current IDatumTargetCirclePointHandle</summary>
    /// <value>The parent IDatumTargetCircle of the current IDatumTargetCirclePointHandle</value>
    IDatumTargetCircle Parent { get; set; }
    #endregion
  }
}
