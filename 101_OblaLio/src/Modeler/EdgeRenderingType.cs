namespace OblaLio.Modeler
{
  /// <summary>
  /// Explicit values 0 to 3; Regular is the default of an unset field.
  /// </summary>
  public enum EdgeRenderingType
  {
    /// <summary>Render as a regular edge</summary>
    Regular = 0,

    /// <summary>Render as a laminar edge</summary>
    Laminar = 1,

    /// <summary>Render as a tangent edge</summary>
    Tangent = 2,

    /// <summary>Render as a silhouette tangent edge</summary>
    SilhouetteTangent = 3,
  }
}
