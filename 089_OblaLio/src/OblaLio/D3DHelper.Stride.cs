using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// The faceting of a Stride body for its display (StrideBodyDisplay).
  /// </summary>
  public partial class D3DHelper
  {
    /// <summary>
    /// Facets the body at the session's tessellation quality: one face info per face of its facet
    /// rendering (the face's design id from the form template), the faces' facets built as a body
    /// display builds them, their boxes added to meshBox and the vertex and facet counts summed. The
    /// body's edges are drawn from the kernel's edges (MeshBuildInfo.BuildWire), so no edge table is
    /// made.
    /// </summary>
    public static void BuildFaceting(ref StrideFacetingInfo info, ref Box meshBox)
    {
      info.perfaceInfo = new Dictionary<IFace, IFaceInfo>();
      info.perEdgeInfo = null;
      info.vertxCnt = 0;
      info.facetCnt = 0;
      info.regularEdgesCnt = 0;
      if (info.body == null)
        return;
      var tessellationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);
      IBodyRendering bodyRendering = info.body.GetFacetRendering(null, tessellationInfo);
      if (bodyRendering == null)
        return;
      foreach (var face in bodyRendering.FaceRendering)
      {
        FaceInfo faceInfo = new FaceInfo();
        if (info.formTemplate != null)
          faceInfo.Id = info.formTemplate.GetDesignFaceId(face.Key);
        info.perfaceInfo.Add(face.Key, faceInfo);
        if (face.Value != null && face.Value.FacetCount > 0)
        {
          BodyDisplay.BuildFaceRendering(face.Key, face.Value, faceInfo, ref meshBox, false);
          info.vertxCnt += faceInfo.FacetsVerticesCount;
          info.facetCnt += faceInfo.FacetsIndicesCount / 3;
        }
      }
    }
  }
}
