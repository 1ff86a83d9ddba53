/*
 * Decomposition position: 0 user defined, 1 to 5 named preset positions.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansICDecompositionPositionType
    {
        USER_DEFINED = 0,
        FTDC = 1,
        IVC = 2,
        IVO = 3,
        EVC = 4,
        EVO = 5,
    }
}
