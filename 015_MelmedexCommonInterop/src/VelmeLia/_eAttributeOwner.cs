/*
 * Tags what owns an attribute (mesh, node or element), or -1 if unknown.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eAttributeOwner
    {
        kUnknownAttributeOwner = -1,
        kMeshObject = 0,
        kNodeObject = 1,
        kElementObject = 2
    }
}
