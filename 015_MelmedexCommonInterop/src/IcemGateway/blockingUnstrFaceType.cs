namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The unstructured face type of the blocking parameters (uns_face_type): quadrilateral, the default, is 0.
    /// </summary>
    public enum blockingUnstrFaceType
    {
        QUADRILATERAL = 0,
        TRIA = 1,
        MIXED = 2
    }
}
