namespace OblaLio.Modeler
{
  /// <summary>
  /// Normal
  /// </summary>
  public struct FaceNormal
  {
    /// <summary>
    /// X
    /// </summary>
    public float X;

    /// <summary>
    /// Y
    /// </summary>
    public float Y;

    /// <summary>
    /// Z
    /// </summary>
    public float Z;
  }

  /// <summary>
  /// UV
  /// </summary>
  public struct FaceUV
  {
    /// <summary>
    /// U
    /// </summary>
    public float U;

    /// <summary>
    /// V
    /// </summary>
    public float V;
  }
}
