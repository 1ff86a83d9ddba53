/*
 * Fatigue analysis: stress life 0, strain life 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueToolAnalysisType
    {
       kStressLife = 0,
       kStrainLife
    }
}
