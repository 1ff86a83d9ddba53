using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Render data for a frame. LineChains is jagged three levels deep: chains grouped, then each
  /// chain, then its points. Its AxisLength may differ from the configured one.
  /// </summary>
  public interface IDatumReferenceFramePresentation
  {
    #region Properties
    /// <summary>Gets the axis length of datum reference frame</summary>
    /// <value>The axis length of datum reference frame</value>
    double AxisLength { get; }
    /// <summary>Gets array of arrow heads points</summary>
    /// <value>Array of arrow heads points</value>
    Point3D[] ArrowHeadsPoints { get; }
    /// <summary>Gets array of line chains</summary>
    /// <value>Array of line chains</value>
    Point3D[][][] LineChains { get; }
    #endregion
  }
}
