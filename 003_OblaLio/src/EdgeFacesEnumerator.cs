using OblaLio.Modeler;
using static global::Module1;

/// <summary>
/// The faces an edge bounds, each once: the face of each of its coedges' loops, going round the partner ring.
/// </summary>
internal sealed class EdgeFacesEnumerator : AcisTopologyEnumerator<IFace>
{
    public unsafe EdgeFacesEnumerator(Edge edge)
    {
        COEDGE* start = edge_coedge(edge.GetAcisEdge());
        COEDGE* coedge = start;
        while (coedge != null)
        {
            LOOP* loop = coedge_loop(coedge);
            if (loop != null)
                AddOnce(Face.GetFace(loop_face(loop)));
            coedge = coedge_partner(coedge);
            if (coedge == start)
                break;
        }
    }
}
