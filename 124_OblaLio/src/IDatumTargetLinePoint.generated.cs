using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// A point on a line target. Parent ties it to its line and can be reassigned.
  /// </summary>
  public interface IDatumTargetLinePoint : 
    ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegmentPoint>, ICurveEvaluation, IHasLinkedColor, IHasColor, IHasMoniker<IDatumTargetLinePoint>
  {
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumTargetLinePoint> Moniker { get; }
    /// <summary>Gets the IDatumTargetLine that this IDatumTargetLinePoint is attached to</summary>
    /// <value>The IDatumTargetLine that this IDatumTargetLinePoint is attached to</value>
    IDatumTargetLine Parent { get; set; }
    #endregion
    #region Methods
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumTargetLinePoint> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
  }
}
