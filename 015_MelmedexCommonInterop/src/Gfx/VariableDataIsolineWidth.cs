/*
 * Explicit weights 1 to 3; zero names no member.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum VariableDataIsolineWidth
{
    eIsolineWeightSingle = 1,
    eIsolineWeightDouble = 2,
    eIsolineWeightTriple = 3
}
