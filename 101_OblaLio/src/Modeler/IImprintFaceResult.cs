/*
 * Imprint result: the target face, the imprinted edge and the contributing topology.
 */
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IImprintFaceResult
    {
        IFace TargetFace { get; }
        IEdge ImprintedEdge { get; }
        ITopology Contributor { get; }
    }
}
