namespace OblaLio
{
  /// <summary>
  /// Definition of a line target. Start and end parameters use the underlying curve's
  /// parameterization, and ShowPoints is nullable here.
  /// </summary>
  public interface IDatumTargetLineDef : 
    IDatumTargetDef, IDefinition, System.ICloneable, IVersionedDefinition, IHasLayerDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IHasVisibilityDef
  {
    #region Methods
    /// <summary>Gets the nominal evaluation of the datum target line</summary>
    /// <param name="context">The context for the evaluation</param>
    /// <returns>The nominal evaluation</returns>
    IDatumTargetLine GetEvaluation(IEvalContext context);
    #endregion
    #region Properties
    /// <summary>Gets or sets the rotation of datum target</summary>
    /// <value>The rotation of datum target</value>
    double Rotation { get; set; }
    /// <summary>Gets or sets the start parameter of segment</summary>
    /// <value>The start parameter</value>
    /// <remarks>Parameter is relative to the original curve's parameterization.</remarks>
    double StartParam { get; set; }
    /// <summary>Gets or sets the end parameter of arc</summary>
    /// <value>The end parameter</value>
    /// <remarks>Parameter is relative to the original curve's parameterization.</remarks>
    double EndParam { get; set; }
    /// <summary>Gets or sets a bool indicating if display datum target point as points</summary>
    /// <value>true if display datum target point as points</value>
    bool? ShowPoints { get; set; }
    #endregion
  }
}
