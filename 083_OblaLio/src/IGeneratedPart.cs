using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedPart : IEvaluation, IHasMoniker<IGeneratedPart>
  {
    IMoniker<IGeneratedPart> Moniker
    {
      get;
    }

    IMoniker<IGeneratedPart> GetTargetMoniker(IEvalContext sourceContext);

    IGeneratedPartDef Definition { get; }

    IPart Parent { get; set; }

    /// <summary>
    /// Whether blends are applied when this part is regenerated.
    /// </summary>
    bool ApplyBlends { get; set; }

    ICollection<IGeneratedBody> Bodies { get; }

    IGeneratedBody GetGeneratedBody(INominalBody sourceBody);

    /// <summary>
    /// Returns null if the part has no blends (though it may not be regenerated
    /// yet to compute its blends).
    /// </summary>
    ICollection<ISimpleFace> GetSimpleFaces(INominalFace nomFace);

    /// <summary>
    /// Fragment indices run from zero for each design face, in the order the temporary form
    /// numbered them.
    /// </summary>
    ISimpleFace GetSimpleFace(INominalFace nomFace, int fragmentIndex);

    ICollection<ISimpleEdge> GetSimpleEdges(INominalEdge nomEdge);

    ISimpleEdge GetSimpleEdge(INominalEdge nomEdge, int fragmentIndex);

    /// <summary>
    /// Blend faces made from the given design edge, one for each fragment.
    /// </summary>
    ICollection<IBlendFace> GetBlendFaces(INominalEdge nomEdge);

    IBlendFace GetBlendFace(INominalEdge nomEdge, int fragmentIndex);
  }
}
