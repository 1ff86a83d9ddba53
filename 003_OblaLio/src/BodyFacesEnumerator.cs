using OblaLio.Modeler;
using static global::Module1;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

/// <summary>
/// The faces of a body, in the kernel's lump, shell and face order.
/// </summary>
internal sealed class BodyFacesEnumerator : AcisTopologyEnumerator<IFace>
{
    public unsafe BodyFacesEnumerator(AcisBodyWrapper body)
    {
        for (LUMP* lump = body_parts(body.GetAcisBody()); lump != null; lump = lump_parts(lump, PAT_NEXT_TYPE.PAT_NEXT_ALL))
            for (SHELL* shell = lump_shells(lump); shell != null; shell = shell_parts(shell, PAT_NEXT_TYPE.PAT_NEXT_ALL))
                for (FACE* face = shell_faces(shell); face != null; face = face_parts(face, PAT_NEXT_TYPE.PAT_NEXT_ALL))
                    AddOnce(Face.GetFace(face));
    }
}
