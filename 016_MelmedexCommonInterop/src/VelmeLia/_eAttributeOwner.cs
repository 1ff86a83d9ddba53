/*
 * Declares owner codes where kUnknownAttributeOwner is -1 and the remaining members follow as 0, 1
 * and 2.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eAttributeOwner
{
    kUnknownAttributeOwner = -1,
    kMeshObject,
    kNodeObject,
    kElementObject
}
