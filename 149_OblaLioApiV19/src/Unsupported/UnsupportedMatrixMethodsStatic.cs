using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// Utility matrix methods
  /// </summary>
  internal class UnsupportedMatrixMethodsStatic : RemoteStatic
  {
    /// <summary>
    /// Get mirror matrix from plane
    /// </summary>
    public Matrix GetMirror(Plane mirrorPlane)
    {
      // The mirror plane is unwrapped under the name "mirrorPlane", so argument errors name the
      // public parameter.
      return Matrix.Wrap(OblaLio.Geometry.Matrix.CreateMirror(Plane.Unwrap("mirrorPlane", mirrorPlane)));
    }
  }
}
