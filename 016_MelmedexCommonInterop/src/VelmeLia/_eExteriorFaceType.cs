/*
 * Declares two exterior face kinds: kAnsTriFace6 is 0 and kAnsQuadFace8 is 1.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eExteriorFaceType
{
    kAnsTriFace6,
    kAnsQuadFace8
}
