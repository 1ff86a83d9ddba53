using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

/// <summary>
/// The edges of a body, each once, in the order its faces' loops first reach them.
/// </summary>
internal sealed class BodyEdgesEnumerator : AcisTopologyEnumerator<IEdge>
{
    public BodyEdgesEnumerator(AcisBodyWrapper body)
    {
        using (var faces = new BodyFacesEnumerator(body))
            while (faces.MoveNext())
                using (var edges = new FaceEdgesEnumerator((Face)faces.Current))
                    while (edges.MoveNext())
                        AddOnce(edges.Current);
    }
}
