/*
 * Enumerates three modes: finding problem areas, fixing, and excluding problem areas.
 */
namespace OblaLio.Commands
{
    public enum FixMethod
    {
        FindProblemArea,
        Fix,
        ExcludeProblemAreas,
    }
}
