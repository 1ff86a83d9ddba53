/*
 * Builds a mirror transformation for an API plane: the public GetMirror forwards to a lazily
 * created helper, which unwraps the plane, asks the geometry layer for a mirror matrix and wraps
 * that matrix back into the API type.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
namespace OblaLio.Api.V23.Unsupported
{
  /// <summary>
  /// EXPERIMENTAL - USAGE NOT SUPPORTED
  /// No runtime or source compatibility guaranteed
  /// </summary>
  public class MatrixMethods
  {
    private static UnsupportedMatrixMethodsStatic factory;
    private static UnsupportedMatrixMethodsStatic Static
    {
      // Created on first use, then reused for every later call.
      get { return factory ?? (factory = SingleCall.Create<UnsupportedMatrixMethodsStatic>()); }
    }

    public static Matrix GetMirror(Plane mirrorPlane)
    {
      return Static.GetMirror(mirrorPlane);
    }

  }

  internal class UnsupportedMatrixMethodsStatic : RemoteStatic
  {
    public Matrix GetMirror(Plane mirrorPlane)
    {
      return OblaLio.Api.V23.Geometry.Matrix.Wrap(OblaLio.Geometry.Matrix.CreateMirror(Plane.Unwrap("mirrorPlane", mirrorPlane)));
    }
  }
}
