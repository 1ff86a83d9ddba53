namespace OblaLio
{
  /// <summary>
  /// Definition of a point target. HatchSpacing and HatchAngle are nullable here, while the
  /// evaluation exposes plain doubles. Rotation exists on the definition but not on
  /// IDatumTargetPoint itself, though the shared IDatumTarget base does expose one.
  /// </summary>
  public interface IDatumTargetPointDef : 
    IDatumTargetDef, IDefinition, System.ICloneable, IVersionedDefinition, IHasLayerDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IHasVisibilityDef
  {
    #region Methods
    /// <summary>Gets the nominal evaluation of the datum target point</summary>
    /// <param name="context">The context for the evaluation</param>
    /// <returns>The nominal evaluation</returns>
    IDatumTargetPoint GetEvaluation(IEvalContext context);
    #endregion
    #region Properties
    /// <summary>Gets or sets the type of datum target point</summary>
    /// <value>The type of datum target point</value>
    DatumTargetPointType Type { get; set; }
    /// <summary>Gets or sets the radius of datum target (in meters)</summary>
    /// <value>The radius of datum target</value>
    double Radius { get; set; }
    /// <summary>Gets or sets the width of datum target (in meters)</summary>
    /// <value>The width of datum target</value>
    double Width { get; set; }
    /// <summary>Gets or sets the height of datum target (in meters)</summary>
    /// <value>The height of datum target</value>
    double Height { get; set; }
    /// <summary>Gets or sets a bool indicating if datum target point trim to surface</summary>
    /// <value>true if datum target point trim to surface</value>
    bool TrimAreaToSurface { get; set; }
    /// <summary>Gets or sets the rotation of datum target</summary>
    /// <value>The rotation of datum target</value>
    double Rotation { get; set; }
    /// <summary>Gets or sets the hatch spacing of datum target (in meters)</summary>
    /// <value>The hatch spacing of datum target</value>
    double? HatchSpacing { get; set; }
    /// <summary>Gets or sets the hatch angle of datum target</summary>
    /// <value>The hatch angle of datum target</value>
    double? HatchAngle { get; set; }
    #endregion
  }
}
