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
        EdgeEdge
    };
}
