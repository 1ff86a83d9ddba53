/*
 * Three implicit codes: node 0, element 1, element face 2.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum SelMeshEntityType
{
    eSelMeshNode,
    eSelMeshElem,
    eSelMeshElemFace
}
