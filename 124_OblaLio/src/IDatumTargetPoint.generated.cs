using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Point datum target, which can also take a circle or rectangle shape. TryGetPointCircle and
  /// TryGetRectangle succeed only for the matching shape. Radius, Width, Height and HatchSpacing
  /// are in meters.
  /// </summary>
  public interface IDatumTargetPoint : 
    IDatumTarget, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, IBounded, ITransformable, IDeleteParent, IHasMoniker<IDatumTargetPoint>
  {
    #region Methods
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumTargetPoint> GetTargetMoniker(IEvalContext sourceContext);
    /// <summary>Try get the circle if the datum is created from point type circle</summary>
    /// <returns>The circle if the datum is created from point type circle</returns>
    bool TryGetPointCircle(out ICircle circle);
    /// <summary>Tries to get the corner points if the datum is created from rectangle</summary>
    /// <returns>Whether the datum is created from rectangle</returns>
    bool TryGetRectangle(out Point3D upLeft, out Point3D upRight, out Point3D bottomLeft, out Point3D bottomRight);
    /// <summary>Try get rectangle side</summary>
    /// <returns>True if can get required side</returns>
    bool TryGetRectangleSide(RectangleSide side, out Point3D[] segment);
    #endregion
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumTargetPoint> Moniker { get; }
    /// <summary>Gets the definition the evaluation is based upon</summary>
    /// <value>The definition the evaluation is based upon</value>
    IDatumTargetPointDef Definition { get; }
    /// <summary>Gets or sets the type of datum target point</summary>
    /// <value>The type of datum target point</value>
    DatumTargetPointType DatumTargetPointType { get; set; }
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
    /// <summary>Gets or sets the hatch spacing of datum target (in meters)</summary>
    /// <value>The hatch spacing of datum target</value>
    double HatchSpacing { get; set; }
    /// <summary>Gets or sets the hatch angle of datum target</summary>
    /// <value>The hatch angle of datum target</value>
    double HatchAngle { get; set; }
    #endregion
  }
}
