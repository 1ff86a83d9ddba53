/*
 * Defines three traversal choices with implicit values 0, 1 and 2 in declaration order.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum AnsBRepTraversalType
{
    /// <summary>
    /// As the first member it is 0, so it is also default(AnsBRepTraversalType), and reordering the
    /// members changes every value.
    /// </summary>
    kAnsActiveBRep,
    kAnsAllBRep,
    kOriginalBRep,
}
