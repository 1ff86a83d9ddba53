using OblaLio.Modeler;
using static global::Module1;

/// <summary>
/// The edges of a face, each once, following the coedges of each loop around from its start.
/// </summary>
internal sealed class FaceEdgesEnumerator : AcisTopologyEnumerator<IEdge>
{
    public unsafe FaceEdgesEnumerator(Face face)
    {
        for (LOOP* loop = face_loops(face.GetAcisFace()); loop != null; loop = loop_parts(loop, PAT_NEXT_TYPE.PAT_NEXT_ALL))
        {
            COEDGE* start = loop_start(loop);
            COEDGE* coedge = start;
            while (coedge != null)
            {
                AddOnce(Edge.GetEdge(coedge_edge(coedge)));
                coedge = coedge_next_of_loop(coedge);
                if (coedge == start)
                    break;
            }
        }
    }
}
