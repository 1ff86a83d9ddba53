namespace OblaLio
{
    /// <summary>
    /// The first part names the source side and the second the target side, with source being the
    /// body with the smaller id.
    /// </summary>
    public enum ContactType
    {
        FaceFace,
        FaceEdge,
        EdgeFace,
        EdgeEdge,
        // The contact detection handler's spellings: face (both sides faces), edge (source faces, target
        // edges), node (source edges, target faces), vertex (both sides edges).
        Face = FaceFace,
        Edge = FaceEdge,
        Node = EdgeFace,
        Vertex = EdgeEdge
    };
}
