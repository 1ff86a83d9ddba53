namespace Melmedex.Common.Interop.CIMaterialProcessing
{
    public enum CIUnitSystem
    {
        // CyroTra's material transfer (035): no unit system; values are taken as they are.
        CI_UNIT_SYSTEM_BAD_AS_IS = 0,
    }
}
