/*
 * Lists node kinds 0 to 5, with 0 for an undefined node.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eAnsNodeType
    {
        kAnsUndefinedNode = 0,
        kAnsCornerNode = 1,
        kAnsMidNode = 2,
        kAnsMultiPurposeNode = 3,
        kAnsZombieNode = 4,
        kAnsSpecialPurposeNode = 5
    }
}
