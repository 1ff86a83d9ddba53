/*
 * Maps each face of a body to its facet rendering: DemandFaceRendering creates one on first
 * request, and AddFaceRendering replaces an entry and returns the previous one; both fill the
 * dictionary that the FaceRendering property exposes.
 */
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  public class BodyFacetRendering: IBodyRendering
  {
    Dictionary<IFace, IFaceRendering> faceToRendering = new Dictionary<IFace, IFaceRendering>();

    public FaceRendering DemandFaceRendering(IFace face)
    {
      IFaceRendering faceRendering;
      if (!faceToRendering.TryGetValue(face, out faceRendering))
      {
        // The first request for a face stores a bare rendering, so later calls for that face
        // return the same instance.
        faceToRendering[face] = faceRendering = ParasolidFoundation.FaceRendering.MakeOne(face);
      }
      return (FaceRendering)faceRendering;
    }

    public FaceRendering AddFaceRendering(IFace face, FaceRendering faceRendering)
    {
      IFaceRendering oldValue = null;
      faceToRendering.TryGetValue(face, out oldValue);
      faceToRendering[face] = faceRendering;
      // Null when the face had no entry before.
      return (FaceRendering)oldValue;
    }

    #region IBodyRendering Members

    public IDictionary<IFace, IFaceRendering> FaceRendering
    {
      get { return faceToRendering; }
    }

    #endregion
  }
}
