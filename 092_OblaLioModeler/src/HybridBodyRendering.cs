/*
 * Re-keys face renderings produced by an inner modeler so that faces and edges are looked up by
 * hybrid entities. AddFaceRendering wraps each incoming rendering in a HybridFaceRendering, maps
 * each of its edge keys through HybridEdge.Resolve against the face's body, and stores the result
 * under the hybrid face.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public class HybridBodyRendering : IBodyRendering
  {
    public IDictionary<IFace, IFaceRendering> FaceRendering { get; }
    public HybridBodyRendering()
    {
      FaceRendering = new Dictionary<IFace, IFaceRendering>();
    }

    public void AddFaceRendering(HybridFace hybridFace, IFaceRendering unwrappedRendering, ModelerImplementation modeler)
    {
      HybridFaceRendering hybridUnwrappedRendering = new HybridFaceRendering(unwrappedRendering);
      foreach (var kvp in unwrappedRendering.EdgeRendering)
      {
        HybridEdge edge = HybridEdge.Resolve((HybridBody)hybridFace.Body, kvp.Key);
        hybridUnwrappedRendering.AddEdgeRendering(edge, kvp.Value);
      } 

      if (!FaceRendering.ContainsKey(hybridFace))
      {
        FaceRendering.Add(hybridFace, hybridUnwrappedRendering);
      }
      else
      {
        // A face already present is replaced only for AlternateTriangulation renderings; for any
        // other modeler the first stored rendering stays.
        if (modeler == ModelerImplementation.AlternateTriangulation)
        {
          FaceRendering[hybridFace] = hybridUnwrappedRendering;
        }
      }
    }
  }
}
