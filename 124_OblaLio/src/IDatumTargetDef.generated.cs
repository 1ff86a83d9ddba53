using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Shared definition of every target kind. PointSize is nullable on the definition but a plain
  /// double on the evaluation.
  /// </summary>
  public interface IDatumTargetDef : 
    IDefinition, System.ICloneable, IVersionedDefinition, IHasLayerDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IHasVisibilityDef
  {
    #region Methods
    /// <summary>Gets the nominal evaluation of the datum target</summary>
    /// <param name="context">The context for the evaluation</param>
    /// <returns>The nominal evaluation</returns>
    IDatumTarget GetEvaluation(IEvalContext context);
    #endregion
    #region Properties
    /// <summary>Gets or sets the IMoniker referencing face of datum target</summary>
    /// <value>The IMoniker referencing face of datum target</value>
    IMoniker<INominalFace> FaceMoniker { get; set; }
    /// <summary>Gets or sets the ParamUV of datum target in it's face</summary>
    /// <value>The ParamUV of datum target in it's face</value>
    ParamUV ParamUV { get; set; }
    /// <summary>Gets or sets the point size of datum target (in meters)</summary>
    /// <value>The point size of datum target</value>
    double? PointSize { get; set; }
    #endregion
  }
}
