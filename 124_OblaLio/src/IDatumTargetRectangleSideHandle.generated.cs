using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Handle for one rectangle side of a point target, indexed by RectangleSide rather than by an
  /// int. LineChains gives the points of that single side.
  /// </summary>
  public interface IDatumTargetRectangleSideHandle : 
    IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<RectangleSide>, IHasImplicitEvalIndex
  {
    #region Properties
    /// <summary>Gets/Sets the parent IDatumTargetPoint of the current IDatumTargetRectangleSideHandle</summary>
    /// <value>The parent IDatumTargetPoint of the current IDatumTargetRectangleSideHandle</value>
    IDatumTargetPoint Parent { get; set; }
    /// <summary>Gets current line chains of specified rectangle side</summary>
    /// <value>The current line chains of specified rectangle side</value>
    Point3D[] LineChains { get; }
    #endregion
  }
}
