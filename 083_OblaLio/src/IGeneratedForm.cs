/*
 * Maps modeler faces and edges back to their generated design counterparts.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  public interface IGeneratedForm : IBodyForm
  {
    IGeneratedFace GetDesignFace(IFace modelerFace);

    IGeneratedEdge GetDesignEdge(IEdge modelerEdge);
  }
}
