using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Unsupported
{
  using Face = OblaLio.Api.V23.Modeler.Face;
  using SurfaceEvaluation = OblaLio.Geometry.SurfaceEvaluation;

  /// <summary>
  /// EXPERIMENTAL - USAGE NOT SUPPORTED
  /// No runtime or source compatibility guaranteed
  /// </summary>
  public class FaceMethods
  {
    private static UnsupportedFaceMethodsStatic factory;
    private static UnsupportedFaceMethodsStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<UnsupportedFaceMethodsStatic>()); }
    }

    /// <summary>
    /// Find the minimum radius of a Face, by sampling relatively intelligently across the 2 parametric surface lines
    /// Also, the surface should be unrolled to find this ahead of time if it's unwrapped (cylinders, cones, torii)
    /// </summary>
    /// <param name="face">The face to find the minimum radius for</param>
    /// <returns>Up to two points whose radius are minimal</returns>
    public static IList<Pair<double,PointUV>> FindMinRadius(Face face)
    {
      return Static.FindMinRadius(face, false);
    }

    /// <summary>
    /// Find the minimum radius of a Face, by sampling relatively intelligently across the 2 parametric surface lines
    /// Also, the surface should be unrolled to find this ahead of time if it's unwrapped (cylinders, cones, torii)
    /// </summary>
    /// <param name="face">The face to find the minimum radius for</param>
    /// <param name="searchInAllSurfaceDomain">whether to search only the 4 edges or the whole domain</param>
    /// <returns>Up to two points whose radius are minimal</returns>
    public static IList<Pair<double, PointUV>> FindMinRadius(Face face, bool searchInAllSurfaceDomain)
    {
      return Static.FindMinRadius(face, searchInAllSurfaceDomain);
    }
  }

  internal class UnsupportedFaceMethodsStatic : RemoteStatic
  {
    public IList<Pair<double, PointUV>> FindMinRadius(Face face, bool searchInAllSurfaceDomain)
    {

      List<Pair<double, PointUV>> retvals = new List<Pair<double, PointUV>>();

      OblaLio.Modeler.IFace unwrappedFace = Face.Unwrap("face", face);
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(
        delegate
      {
        List<Pair<double, SurfaceEvaluation>> results = new FastIndexList<Pair<double, SurfaceEvaluation>>();
        OblaLio.Modeler.DefaultModeler.Modeler.FindMiniumRadiusOfCurvature(unwrappedFace, results, searchInAllSurfaceDomain);
        foreach (Pair<double, SurfaceEvaluation> item in results)
        {
          Pair<double, PointUV> retval = new Pair<double, PointUV>(item.First, new PointUV(item.Second.Param.U, item.Second.Param.V));
          retvals.Add(retval);
        }
      }));

      return retvals;
    }
  }
}
