/*
 * Selects the welding symbol standard: ASME (0) or ISO (1).
 */
namespace OblaLio
{
    public enum WeldingSymbolStandard
    {
        ASME = 0,
        ISO = 1,
    }
}
