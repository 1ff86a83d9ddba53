using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Shared read surface of a datum reference frame: three ordered tiers of datum features
  /// (primary, secondary, tertiary), the resulting axes and origin, and per-tier settings that
  /// limit what each tier may constrain. Every per-tier setting comes in three parallel members, so
  /// a change to one tier should be mirrored in the other two. Origin coordinates are nullable, so
  /// X, Y or Z can be absent when the origin is not fully constrained, and callers must not assume
  /// a value. AxisLength is in meters, as are all lengths in this namespace. TryGetReducedDRF
  /// follows the Try pattern: on failure the out value is this frame itself, never null, so callers
  /// can use it either way. The per-tier IsConstrainedBy methods take ignoreCustomization, which
  /// lets callers compare the computed constraint with the customized state reported by
  /// IsCustomized. The SetDesignated methods default their argument to null and report whether the
  /// set was accepted.
  /// </summary>
  public interface IDatumReferenceFrame
  {
    #region Properties
    /// <summary>Gets an enumerable of primary datum features of datum reference frame</summary>
    /// <value>The enumerable of primary datum features of datum reference frame</value>
    IEnumerable<IDatumFeature> Primary { get; }
    /// <summary>Gets an enumerable of secondary datum features of datum reference frame</summary>
    /// <value>The enumerable of secondary datum features of datum reference frame</value>
    IEnumerable<IDatumFeature> Secondary { get; }
    /// <summary>Gets an enumerable of tertiary datum features of datum reference frame</summary>
    /// <value>The enumerable of tertiary datum features of datum reference frame</value>
    IEnumerable<IDatumFeature> Tertiary { get; }
    /// <summary>Gets the system origin of datum reference frame</summary>
    /// <value>The system origin of datum reference frame</value>
    Point3D Origin { get; }
    /// <summary>Gets the X-axis direction of datum reference frame</summary>
    /// <value>The X-axis direction of datum reference frame</value>
    Direction DirX { get; }
    /// <summary>Gets the Y-axis direction of datum reference frame</summary>
    /// <value>The Y-axis direction of datum reference frame</value>
    Direction DirY { get; }
    /// <summary>Gets the Z-axis direction of datum reference frame</summary>
    /// <value>The Z-axis direction of datum reference frame</value>
    Direction DirZ { get; }
    /// <summary>Gets a bool indicating if datum reference frame is fully constrained</summary>
    /// <value>true if datum reference frame is fully constrained</value>
    bool IsFullyConstrained { get; }
    /// <summary>Gets a bool indicating if datum reference frame's origin is fully constrained</summary>
    /// <value>true if datum reference frame's origin is fully constrained</value>
    bool IsOriginFullyConstrained { get; }
    /// <summary>Gets the x coordinate of datum reference frame's system origin</summary>
    /// <value>The x coordinate of datum reference frame's system origin</value>
    double? X { get; }
    /// <summary>Gets the y coordinate of datum reference frame's system origin</summary>
    /// <value>The y coordinate of datum reference frame's system origin</value>
    double? Y { get; }
    /// <summary>Gets the z coordinate of datum reference frame's system origin</summary>
    /// <value>The z coordinate of datum reference frame's system origin</value>
    double? Z { get; }
    /// <summary>Gets a bool indicating if datum reference frame is over constrained</summary>
    /// <value>true if datum reference frame is over constrained</value>
    bool IsOverConstrained { get; }
    /// <summary>Gets datum reference frame presentation</summary>
    /// <value>The datum reference frame presentation</value>
    IDatumReferenceFramePresentation DatumReferenceFramePresentation { get; }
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
    /// <summary>Gets a bool indicating if the current state is customized</summary>
    bool IsCustomized { get; }
    #endregion
    #region Methods
    ///<summary>
    /// Try to get datum reference frame without "<paramref name="repeatedDatumReferences"/>" redundant
    /// datum references</summary>
    /// <remarks>
    /// If no redundancy cound be found, then the input (this) is returned
    /// </remarks>
    /// <returns>True if redundancy count be found, and datum reference frame has
    /// only one occurrence in the whole data model. Otherwise, the input (this) is
    /// returned and result is false</returns>
    bool TryGetReducedDRF(int repeatedDatumReferences, out IDatumReferenceFrame datumReferenceFrame);
    /// <summary>Gets a bool indicating if datum reference frame is constrained in "<paramref name="degreeOfFreedom"/>"
    /// direction by primary datum feature</summary>
    /// <returns>True if datum reference frame is constrained in "<paramref name="degreeOfFreedom"/>" direction by
    /// primary datum feature</returns>
    /// <param name="ignoreCustomization">Indicates if ignore customization data when calculating result</param>
    bool IsConstrainedByPrimary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false);
    /// <summary>Gets a bool indicating if datum reference frame is constrained in "<paramref name="degreeOfFreedom"/>"
    /// direction by secondary datum feature</summary>
    /// <returns>True if datum reference frame is constrained in "<paramref name="degreeOfFreedom"/>" direction by
    /// secondary datum feature</returns>
    /// <param name="ignoreCustomization">Indicates if ignore customization data when calculating result</param>
    bool IsConstrainedBySecondary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false);
    /// <summary>Gets a bool indicating if datum reference frame is constrained in "<paramref name="degreeOfFreedom"/>"
    /// direction by tertiary datum feature</summary>
    /// <returns>True if datum reference frame is constrained in "<paramref name="degreeOfFreedom"/>" direction by
    /// tertiary datum feature</returns>
    /// <param name="ignoreCustomization">Indicates if ignore customization data when calculating result</param>
    bool IsConstrainedByTertiary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false);
    /// <summary>Try set designated degrees of freedom to be constrained by primary datum features if needed</summary>
    /// <returns>True if valid set</returns>
    bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = default(IEnumerable<DegreeOfFreedom>));
    /// <summary>Try set designated degrees of freedom to be constrained by secondary datum features if needed</summary>
    /// <returns>True if valid set</returns>
    bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = default(IEnumerable<DegreeOfFreedom>));
    /// <summary>Try set designated degrees of freedom to be constrained by tertiary datum features if needed</summary>
    /// <returns>True if valid set</returns>
    bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = default(IEnumerable<DegreeOfFreedom>));
    #endregion
  }
}
