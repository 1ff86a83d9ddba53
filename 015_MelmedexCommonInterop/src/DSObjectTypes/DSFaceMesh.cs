/*
 * Face mesh: free tri 0, free quad 1, mapped tri 2, mapped quad 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFaceMesh
    {
        kFREE_TRI = 0,
        kFREE_QUAD,
        kMAPPED_TRI,
        kMAPPED_QUAD
    }
}
