using OblaLio.Modeler;
using static global::Module1;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

/// <summary>
/// The vertices of a body, each once: the start and end vertices of its edges, in edge order.
/// </summary>
internal sealed class BodyVerticesEnumerator : AcisTopologyEnumerator<IVertex>
{
    public unsafe BodyVerticesEnumerator(AcisBodyWrapper body)
    {
        using (var edges = new BodyEdgesEnumerator(body))
            while (edges.MoveNext())
            {
                EDGE* edge = ((Edge)edges.Current).GetAcisEdge();
                AddOnce(Vertex.GetVertex(GetStartVertex(edge)));
                AddOnce(Vertex.GetVertex(GetEndVertex(edge)));
            }
    }
}
