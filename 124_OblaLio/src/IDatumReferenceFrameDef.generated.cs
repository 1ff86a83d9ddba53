using System.Collections.Generic;
namespace OblaLio
{
  /// <summary>
  /// Stored definition of a frame. It holds the same per-tier flags and designated degrees of
  /// freedom as IDatumReferenceFrame, but refers to features through monikers rather than live
  /// objects. The evaluated Origin, axes and constraint state exist only on the evaluation returned
  /// by GetEvaluation. The SetDesignated methods default to null here, where the evaluation side
  /// uses default(IEnumerable), which is the same value. Keep the two member lists in step when
  /// either changes.
  /// </summary>
  public interface IDatumReferenceFrameDef : 
    IVersionedDefinition, IDefinition, System.ICloneable, IHasLayerDef, IHasVisibilityDef, IHasMasterColorDef, IHasFontName
  {
    #region Methods
    /// <summary>Gets the nominal evaluation of the datum reference frame</summary>
    /// <param name="context">The contex for the evaluation</param>
    /// <returns>The nominal evaluation</returns>
    IDatumReferenceFrameEval GetEvaluation(IEvalContext context);
    /// <summary>Try set designated degrees of freedom to be constrained by primary datum features if needed</summary>
    /// <returns>True if valid set</returns>
    bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null);
    /// <summary>Try set designated degrees of freedom to be constrained by secondary datum features if needed</summary>
    /// <returns>True if valid set</returns>
    bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null);
    /// <summary>Try set designated degrees of freedom to be constrained by tertiary datum features if needed</summary>
    /// <returns>True if valid set</returns>
    bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null);
    #endregion
    #region Properties
    /// <summary>Gets an enumerable of IMoniker to primary datum features
    /// included to construct the current datum reference frame</summary>
    /// <value>The enumerable of IMoniker to primary datum features</value>
    IEnumerable<IMoniker<IDatumFeature>> PrimaryDatumFeaturesMonikers { get; }
    /// <summary>Gets an enumerable of IMoniker to secondary datum features
    /// included to construct the current datum reference frame</summary>
    /// <value>The enumerable of IMoniker to  secondary datum features</value>
    IEnumerable<IMoniker<IDatumFeature>> SecondaryDatumFeaturesMonikers { get; }
    /// <summary>Gets an enumerable of IMoniker to tertiary datum features
    /// included to construct the current datum reference frame</summary>
    /// <value>The enumerable of IMoniker to tertiary datum features</value>
    IEnumerable<IMoniker<IDatumFeature>> TertiaryDatumFeaturesMonikers { get; }
    /// <summary>Gets or sets the arrow length of datum reference frame (in meters)</summary>
    /// <value>The arrow length of datum reference frame</value>
    double AxisLength { get; set; }
    /// <summary>Gets or sets a bool indicating if datum reference frame's X-axis need to be swapped</summary>
    /// <value>true if datum reference frame's X-axis need to be swapped</value>
    bool SwapX { get; set; }
    /// <summary>Gets or sets a bool indicating if datum reference frame's Z-axis need to be swapped</summary>
    /// <value>true if datum reference frame's Z-axis need to be swapped</value>
    bool SwapZ { get; set; }
    /// <summary>Gets an enumerable of degrees of freedom designated to
    /// be constrained by primary datum features if needed</summary>
    /// <value>The enumerable of degrees of freedom designated to be constrained by
    /// primary datum features if needed</value>
    IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByPrimary { get; }
    /// <summary>Gets an enumerable of degrees of freedom designated to
    /// be constrained by secondary datum features if needed</summary>
    /// <value>The enumerable of degrees of freedom designated to be constrained by
    /// secondary datum features if needed</value>
    IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedBySecondary { get; }
    /// <summary>Gets an enumerable of degrees of freedom designated to
    /// be constrained by tertiary datum features if needed</summary>
    /// <value>The enumerable of degrees of freedom designated to be constrained by
    /// tertiary datum features if needed</value>
    IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByTertiary { get; }
    /// <summary>Gets or sets a bool indicating if primary datum feature use for orientation constraint</summary>
    /// <value>true if primary datum feature use for orientation constraint</value>
    bool PrimaryForOrientationConstraintOnly { get; set; }
    /// <summary>Gets or sets a bool indicating if secondary datum feature use for orientation constraint</summary>
    /// <value>true if secondary datum feature use for orientation constraint</value>
    bool SecondaryForOrientationConstraintOnly { get; set; }
    /// <summary>Gets or sets a bool indicating if tertiary datum feature use for orientation constraint</summary>
    /// <value>true if tertiary datum feature use for orientation constraint</value>
    bool TertiaryForOrientationConstraintOnly { get; set; }
    /// <summary>Gets or sets a bool indicating if only plane is needed from primary datum feature</summary>
    /// <value>true if only plane is needed from primary datum feature</value>
    bool OnlyPlaneIsNeededFromPrimary { get; set; }
    /// <summary>Gets or sets a bool indicating if only plane is needed from secondary datum feature</summary>
    /// <value>true if only plane is needed from secondary datum feature</value>
    bool OnlyPlaneIsNeededFromSecondary { get; set; }
    /// <summary>Gets or sets a bool indicating if only plane is needed from tertiary datum feature</summary>
    /// <value>true if only plane is needed from tertiary datum feature</value>
    bool OnlyPlaneIsNeededFromTertiary { get; set; }
    /// <summary>Gets or sets a bool indicating if only straight line is needed from primary datum feature</summary>
    /// <value>true if only straight line is needed from primary datum feature</value>
    bool OnlyStraightLineIsNeededFromPrimary { get; set; }
    /// <summary>Gets or sets a bool indicating if only straight line is needed from secondary datum feature</summary>
    /// <value>true if only straight line is needed from secondary datum feature</value>
    bool OnlyStraightLineIsNeededFromSecondary { get; set; }
    /// <summary>Gets or sets a bool indicating if only straight line is needed from tertiary datum feature</summary>
    /// <value>true if only straight line is needed from tertiary datum feature</value>
    bool OnlyStraightLineIsNeededFromTertiary { get; set; }
    /// <summary>Gets or sets a bool indicating if only point is needed from primary datum feature</summary>
    /// <value>true if only point is needed from primary datum feature</value>
    bool OnlyPointIsNeededFromPrimary { get; set; }
    /// <summary>Gets or sets a bool indicating if only point is needed from secondary datum feature</summary>
    /// <value>true if only point is needed from secondary datum feature</value>
    bool OnlyPointIsNeededFromSecondary { get; set; }
    /// <summary>Gets or sets a bool indicating if only point is needed from tertiary datum feature</summary>
    /// <value>true if only point is needed from tertiary datum feature</value>
    bool OnlyPointIsNeededFromTertiary { get; set; }
    #endregion
  }
}
