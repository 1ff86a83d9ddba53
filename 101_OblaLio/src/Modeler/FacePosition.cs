using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// The returned position from mesh generation
  /// </summary>
  public struct FacePosition
  {
    /// <summary>
    /// X-coordinate
    /// </summary>
    public float X;

    /// <summary>
    /// Y-coordinate
    /// </summary>
    public float Y;

    /// <summary>
    /// Z-coordinate
    /// </summary>
    public float Z;

    /// <summary>
    /// Create a new instance of <see cref="FacePosition"/>
    /// </summary>
    /// <param name="x">The X-coordinate of the position</param>
    /// <param name="y">The Y-coordinate of the position</param>
    /// <param name="z">The Z-coordinate of the position</param>
    public FacePosition(float x, float y, float z)
    {
      // Stored as given; only the double paths round.
      X = x;
      Y = y;
      Z = z;
    }

    /// <summary>
    /// Create a new instance of <see cref="FacePosition"/>
    /// </summary>
    /// <param name="x">The X-coordinate of the position</param>
    /// <param name="y">The Y-coordinate of the position</param>
    /// <param name="z">The Z-coordinate of the position</param>
    public FacePosition(double x, double y, double z)
    {
      // Each coordinate is narrowed to float, which keeps about seven significant digits, so
      // 123456789.0 becomes 123456792. Values beyond float range become infinity instead of
      // throwing. The Point3D conversion narrows the same way.
      X = (float)x;
      Y = (float)y;
      Z = (float)z;
    }

    /// <summary>
    /// Implicit conversion from Point3D to FacePosition
    /// </summary>
    /// <param name="point">The Point3D to retrieve values from</param>
    public static implicit operator FacePosition(Point3D point) => new FacePosition((float)point.X, (float)point.Y, (float)point.Z);
  }
}
