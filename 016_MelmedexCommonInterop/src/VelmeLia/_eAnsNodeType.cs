/*
 * Declares six node kinds, numbered implicitly from 0 to 5 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eAnsNodeType
{
    kAnsUndefinedNode,
    kAnsCornerNode,
    kAnsMidNode,
    kAnsMultiPurposeNode,
    kAnsZombieNode,
    kAnsSpecialPurposeNode
}
