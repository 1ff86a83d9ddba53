namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Values run from zero in declaration order, so reordering the members changes what the native
/// side receives.
/// </summary>
public enum _eAnsNodeType
{
    kAnsUndefinedNode,
    kAnsCornerNode,
    kAnsMidNode,
    kAnsMultiPurposeNode,
    kAnsZombieNode,
    kAnsSpecialPurposeNode
}
