/*
 * Fatigue results input: stress 0, strain 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueToolResultsInputType
    {
      kFatigueResultInputStress = 0,
      kFatigueResultsInputStrain
    }
}
