/*
 * Older physics type codes, numbered in declaration order from 0 for unknown to 7 for
 * customizable.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDeprecatedPhysicsType
    {
        kPT_DeprecatedUnknown,
        kPT_DeprecatedMechanical,
        kPT_DeprecatedThermal,
        kPT_DeprecatedElectromagnetic,
        kPT_DeprecatedExplicitCDI,
        kPT_DeprecatedElectricCond,
        kPT_DeprecatedElectricTherm,
        kPT_DeprecatedCustomizable
    }
}
