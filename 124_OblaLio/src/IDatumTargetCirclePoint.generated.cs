using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// A point on a circle target. Parent ties it to its circle and can be reassigned.
  /// </summary>
  public interface IDatumTargetCirclePoint : 
    ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegmentPoint>, ICurveEvaluation, IHasLinkedColor, IHasColor, IHasMoniker<IDatumTargetCirclePoint>
  {
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumTargetCirclePoint> Moniker { get; }
    /// <summary>Gets the IDatumTargetCircle that this IDatumTargetCirclePoint is attached to</summary>
    /// <value>The IDatumTargetCircle that this IDatumTargetCirclePoint is attached to</value>
    IDatumTargetCircle Parent { get; set; }
    #endregion
    #region Methods
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumTargetCirclePoint> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
  }
}
