using OblaLio.Modeler;
using static global::Module1;

/// <summary>
/// The loops an edge lies in, each once: the loop of each of its coedges, going round the partner ring.
/// </summary>
internal sealed class EdgeLoopsEnumerator : AcisTopologyEnumerator<ILoop>
{
    public unsafe EdgeLoopsEnumerator(Edge edge)
    {
        COEDGE* start = edge_coedge(edge.GetAcisEdge());
        COEDGE* coedge = start;
        while (coedge != null)
        {
            LOOP* loop = coedge_loop(coedge);
            if (loop != null)
                AddOnce(OblaLio.Modeler.Acis.Loop.GetLoop(loop));
            coedge = coedge_partner(coedge);
            if (coedge == start)
                break;
        }
    }
}
