/*
 * Names component types 0 to 2: node, element and element face.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eComponentType
    {
        kNodeComponent = 0,
        kElemComponent = 1,
        kElemFaceComponent = 2
    }
}
