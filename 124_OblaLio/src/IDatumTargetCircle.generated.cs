using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Circle datum target. TryGetCircle and TryGetThreePoints succeed only when the circle was built
  /// from three points. End points, curve points and handles are reached through the point and
  /// handle types, and TryGetPointByIndex returns false for an index with no point.
  /// </summary>
  public interface IDatumTargetCircle : 
    ISegment, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, IDatumTarget, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, ITransformable, IDeleteParent, IHasMoniker<IDatumTargetCircle>
  {
    #region Methods
    /// <summary>Gets the IDatumTargetCirclePoint associated with the given point</summary>
    /// <returns>The IDatumTargetCirclePoint associated with the given point</returns>
    IDatumTargetCirclePoint GetCurvePoint(Point3D point);
    /// <summary>Gets the IDatumTargetCirclePoint associated with the given Space.Geometry.ICurveEvaluation</summary>
    /// <returns>The IDatumTargetCirclePoint associated with the given point</returns>
    IDatumTargetCirclePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval);
    /// <summary>Gets the end points associated with the evaluation</summary>
    /// <returns>The end points associated with the evaluation</returns>
    ICollection<IDatumTargetCirclePoint> GetEndPoints();
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumTargetCircle> GetTargetMoniker(IEvalContext sourceContext);
    /// <summary>Try get face surface type of point in that occ</summary>
    /// <returns>True if can get face surface type</returns>
    bool TryGetFaceSurfaceType(out SurfaceType type);
    /// <summary>Gets current location of specified IDatumTargetCirclePointHandle handle</summary>
    /// <param name="handle">Handle to get its location</param>
    /// <param name="location">Current location of specified handle</param>
    /// <returns>True if requested handle is valid, otherwise false</returns>
    bool TryGetPointHandleLocation(IDatumTargetCirclePointHandle handle, out Point3D location);
    /// <summary>Tries to get the circle if the datum is created from three points</summary>
    /// <returns>The circle if the datum is created from three points</returns>
    bool TryGetCircle(out ICircle circle);
    /// <summary>Tries to get the trimmed curve that represents the datum target circle</summary>
    /// <returns>The circle if the datum is created from three points</returns>
    bool TryGetCircleAsTrimmedCurve(out ITrimmedCurve circle);
    /// <summary>Tries to get three points if the datum is created from three points</summary>
    /// <returns>Whether the datum is created from three points</returns>
    bool TryGetThreePoints(out Point3D center, out Point3D left, out Point3D right);
    /// <summary>Tries to get a point on the circle based on the given point index</summary>
    /// <returns>True if the point exists on the index</returns>
    bool TryGetPointByIndex(int index, out Point3D pt);
    #endregion
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumTargetCircle> Moniker { get; }
    /// <summary>Gets the definition the evaluation is based upon</summary>
    /// <value>The definition the evaluation is based upon</value>
    IDatumTargetCircleDef Definition { get; }
    /// <summary>Gets or sets the type of datum target circle</summary>
    /// <value>The type of datum target circle</value>
    DatumTargetCircleType DatumTargetCircleType { get; set; }
    /// <summary>Gets or sets a bool indicating if display datum target point as points</summary>
    /// <value>true if display datum target point as points</value>
    bool ShowPoints { get; set; }
    #endregion
  }
}
