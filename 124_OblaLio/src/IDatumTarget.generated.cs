using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Common base of point, line and circle datum targets, each placed on Face at ParamUV in that
  /// face's parameter space. All Try methods return false when the geometry cannot be produced.
  /// TryGetDWGExportCurves sets all three out collections to null on failure, so test the result
  /// before use. PointSize is in meters.
  /// </summary>
  public interface IDatumTarget : 
    IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, IBounded, ITransformable, IDeleteParent
  {
    #region Methods
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumTarget> GetTargetMoniker(IEvalContext sourceContext);
    /// <summary>Gets a bool indicating if evaluation is dependent on the specified evaluation</summary>
    /// <param name="eval">The evaluation used as the IDatumTarget</param>
    /// <returns>IDatumTarget is dependent on specified evaluation</returns>
    bool IsDependentOn(IEvaluation eval);
    /// <summary>Gets the attachment point of datum target</summary>
    /// <returns>The attachment point of datum target</returns>
    bool TryGetAttachmentPoint(out Point3D origin);
    /// <summary>Try get rendering polyline of datum target</summary>
    /// <returns>True if rendering polyline can be generated</returns>
    bool TryGetRenderingPolyline(out Point3D[] polyline);
    /// <summary>Try get geometries of datum target used for exporting to dwg</summary>
    /// <returns>True if export curves can be generated</returns>
    /// <remarks>If results is false, then <paramref name="borderCurves"/>,
    /// <paramref name="lineCurves"/> and <paramref name="otherCurves"/> are null.
    /// <paramref name="borderCurves"/> is border curve of datum target
    /// <paramref name="lineCurves"/> is line geometries of datum target
    /// <paramref name="otherCurves"/> is other geometries of datum target
    /// (i.e. datum circle for datum point)</remarks>
    bool TryGetDWGExportCurves(double hatchScale, out ICollection<ITrimmedCurve> borderCurves, out ICollection<ITrimmedCurve> lineCurves, out ICollection<ITrimmedCurve> otherCurves);
    #endregion
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumTarget> Moniker { get; }
    /// <summary>Gets the definition the evaluation is based upon</summary>
    /// <value>The definition the evaluation is based upon</value>
    IDatumTargetDef Definition { get; }
    /// <summary>Gets the face of datum target</summary>
    /// <value>The face of datum target</value>
    INominalFace Face { get; }
    /// <summary>Gets or sets the ParamUV of datum target in it's face</summary>
    /// <value>The ParamUV of datum target in it's face</value>
    ParamUV ParamUV { get; set; }
    /// <summary>Gets or sets the rotation of datum target</summary>
    /// <value>The rotation of datum target</value>
    double Rotation { get; set; }
    /// <summary>Gets or sets the point size of datum target (in meters)</summary>
    /// <value>The point size of datum target</value>
    double PointSize { get; set; }
    #endregion
  }
}
