namespace OblaLio
{
  /// <summary>
  /// Definition of a circle target. ShowPoints is nullable here, while the evaluation exposes a
  /// plain bool, so null presumably stands for a value not set on the definition.
  /// </summary>
  public interface IDatumTargetCircleDef : 
    IDatumTargetDef, IDefinition, System.ICloneable, IVersionedDefinition, IHasLayerDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IHasVisibilityDef
  {
    #region Methods
    /// <summary>Gets the nominal evaluation of the datum target circle</summary>
    /// <param name="context">The context for the evaluation</param>
    /// <returns>The nominal evaluation</returns>
    IDatumTargetCircle GetEvaluation(IEvalContext context);
    #endregion
    #region Properties
    /// <summary>Gets or sets the type of datum target circle</summary>
    /// <value>The type of datum target circle</value>
    DatumTargetCircleType Type { get; set; }
    /// <summary>Gets or sets the rotation of datum target</summary>
    /// <value>The rotation of datum target</value>
    double Rotation { get; set; }
    /// <summary>Gets or sets a bool indicating if display datum target point as points</summary>
    /// <value>true if display datum target point as points</value>
    bool? ShowPoints { get; set; }
    #endregion
  }
}
