/*
 * Modeler that clears the last error and exposes fallback bodies for it. It converts vertex and
 * face arrays with a scale factor into a body, and converts hybrid bodies to lightweight ones.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;

  using OblaLio.Geometry;

  public interface IStrideModeler : IModelerBase
  {
    void ClearLastError();

    IList<ISolidBody> LastErrorFallbackBodies { get; }
    
    ISolidBody ConvertMeshBodyToHeavy(Point3D[] vertices, int[] faceData, double scaleFactor);

    ISolidBody ConvertHybridBodyToLightweight(IHybridBody hybridBody);

	  }
}
