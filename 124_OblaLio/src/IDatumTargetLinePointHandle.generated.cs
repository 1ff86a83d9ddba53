using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Handle for one line end point, chosen by an int index. It is transformable, unlike the circle
  /// point handle.
  /// </summary>
  public interface IDatumTargetLinePointHandle : 
    IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, ITransformable
  {
    #region Methods
    /// <summary>Gets current location of this handle</summary>
    /// <param name="location">Current location of this handle</param>
    /// <returns>True if this handle is valid, otherwise false</returns>
    bool TryGetLocation(out Point3D location);
    #endregion
    #region Properties
    /// <summary>Gets/Sets the parent IDatumTargetLine of the current IDatumTargetLinePointHandle</summary>
    /// <value>The parent IDatumTargetLine of the current IDatumTargetLinePointHandle</value>
    IDatumTargetLine Parent { get; set; }
    #endregion
  }
}
