/*
 * Maps each face of a body to its rendering, as the GetFacetRendering calls return it.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public interface IBodyRendering
  {
    IDictionary<IFace, IFaceRendering> FaceRendering { get; }
  }
}
