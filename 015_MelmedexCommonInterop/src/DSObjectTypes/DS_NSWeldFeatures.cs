/*
 * Lists weld feature kinds numbered 1 to 7; no member has the value 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DS_NSWeldFeatures
    {
        NS_WeldBody = 1,
        NS_WeldTent = 2,
        NS_WeldExtension = 3,
        NS_WeldHAZ = 4,
        NS_WeldHAZ_1 = 5,
        NS_WeldHAZ_2 = 6,
        NS_WeldHAZ_3 = 7,
    }
}
