namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Values 0 and 1 in declaration order.
/// </summary>
public enum _eExteriorFaceType
{
    kAnsTriFace6,
    kAnsQuadFace8
}
