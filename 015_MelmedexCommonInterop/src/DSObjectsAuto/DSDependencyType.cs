/*
 * Enumerates dependency kinds. kDependencyUnknown is 0, so a default-initialized value reads as
 * unknown.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum DSDependencyType
    {
        kDependencyUnknown,
        kDependencyInitialConditionEnvironment,
        kDependencyThermalEffectsEnvironment,
        kDependencySolutionCombinationEnvironment,
        kDependencyEmagEffectsEnvironment,
        kDependencyExternalLoadEnvironment
    }
}
