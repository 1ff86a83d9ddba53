using System.Runtime.ExceptionServices;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// Utility class used for unsupported matrix methods
  /// </summary>
  public class MatrixMethods
  {
    /// <summary>
    /// The factory is made on first use and kept for the life of the process.
    /// </summary>
    private static UnsupportedMatrixMethodsStatic factory;

    /// <summary>
    /// Static instance of MatrixMethods class
    /// </summary>
    private static UnsupportedMatrixMethodsStatic Static
    {
      get
      {
        return factory ?? (factory = SingleCall.Create<UnsupportedMatrixMethodsStatic>());
      }
    }

    /// <summary>
    /// Get mirror matrix from plane
    /// </summary>
    public static Matrix GetMirror(Plane mirrorPlane)
    {
      // Mirroring only reflects positions, so the resulting matrix flips handedness.
      return Static.GetMirror(mirrorPlane);
    }
  }
}
