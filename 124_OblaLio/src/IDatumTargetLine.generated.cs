using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Line datum target. StartParam and EndParam are measured in the underlying curve's
  /// parameterization, not as lengths. TransformEndPoint moves the one end point selected by the
  /// handle.
  /// </summary>
  public interface IDatumTargetLine : 
    IDatumTarget, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, IBounded, ITransformable, IDeleteParent, IHasMoniker<IDatumTargetLine>, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>
  {
    #region Methods
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumTargetLine> GetTargetMoniker(IEvalContext sourceContext);
    /// <summary>Gets the IDatumTargetLinePoint associated with the given point</summary>
    /// <returns>The IDatumTargetLinePoint associated with the given point</returns>
    IDatumTargetLinePoint GetCurvePoint(Point3D point);
    /// <summary>Gets the IDatumTargetLinePoint associated with the given Space.Geometry.ICurveEvaluation</summary>
    /// <returns>The IDatumTargetLinePoint associated with the given point</returns>
    IDatumTargetLinePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval);
    /// <summary>Gets the end points associated with the evaluation</summary>
    /// <returns>The end points associated with the evaluation</returns>
    ICollection<IDatumTargetLinePoint> GetEndPoints();
    /// <summary>Gets current location of specified IDatumTargetLinePointHandle handle</summary>
    /// <param name="handle">Handle to get its location</param>
    /// <param name="location">Current location of specified handle</param>
    /// <returns>True if requested handle is valid, otherwise false</returns>
    bool TryGetPointHandleLocation(IDatumTargetLinePointHandle handle, out Point3D location);
    /// <summary>Tries to get the segment if it was created using line method</summary>
    /// <returns>If the datum target line created with line method, returns the segment</returns>
    bool TryGetLineSegment(out LineSegment segment);
    /// <summary>Transform end point of the linear datum target</summary>
    /// <param name="handle">The handle of the datum target point to transform</param>
    /// <param name="trans">It does not matter if the trans is applied in 2D or 3D. If the trans is between 3D and 2D, only the x and y are used. Leave the z values unchanged.</param>
    void TransformEndPoint(IDatumTargetLinePointHandle handle, Matrix trans);
    #endregion
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumTargetLine> Moniker { get; }
    /// <summary>Gets the definition the evaluation is based upon</summary>
    /// <value>The definition the evaluation is based upon</value>
    IDatumTargetLineDef Definition { get; }
    /// <summary>Gets the start parameter of segment</summary>
    /// <value>The start parameter</value>
    /// <remarks>Parameter is relative to the original curve's parameterization.</remarks>
    double StartParam { get; set; }
    /// <summary>Gets the end parameter of arc</summary>
    /// <value>The end parameter</value>
    /// <remarks>Parameter is relative to the original curve's parameterization.</remarks>
    double EndParam { get; set; }
    /// <summary>Gets or sets a bool indicating if display datum target point as points</summary>
    /// <value>true if display datum target point as points</value>
    bool ShowPoints { get; set; }
    #endregion
  }
}
