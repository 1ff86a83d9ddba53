/*
 * Fatigue tool coordinate system: global 0, solution 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueToolCoordinateSystem
    {
        kGlobal = 0,
        kSolution
    }
}
