using OblaLio.Modeler;
using static global::Module1;

/// <summary>
/// The loops of a face, in the kernel's order.
/// </summary>
internal sealed class FaceLoopsEnumerator : AcisTopologyEnumerator<ILoop>
{
    public unsafe FaceLoopsEnumerator(Face face)
    {
        for (LOOP* loop = face_loops(face.GetAcisFace()); loop != null; loop = loop_parts(loop, PAT_NEXT_TYPE.PAT_NEXT_ALL))
            AddOnce(OblaLio.Modeler.Acis.Loop.GetLoop(loop));
    }
}
