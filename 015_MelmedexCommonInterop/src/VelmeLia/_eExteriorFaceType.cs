/*
 * Names two exterior face kinds, with the implicit values 0 and 1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eExteriorFaceType
    {
        kAnsTriFace6,
        kAnsQuadFace8
    }
}
