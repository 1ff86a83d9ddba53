/*
 * Holds one process-wide ISpecialResultsSolutionManager: InitializeSolutionMananger keeps the
 * first non-null manager and ignores later calls, and Manager returns null until then.
 */
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// This class used to return solution manager 
    /// </summary>
    public static class SrSolutionManager
    {
        static ISpecialResultsSolutionManager manager = null;

        public static ISpecialResultsSolutionManager Manager
        {
            get
            {
                _ = SrSolutionManager.manager;
                return SrSolutionManager.manager;
            }

        }

        public static void InitializeSolutionMananger(ISpecialResultsSolutionManager solutionManager)
        {
            // A null argument leaves the field null, so a later call can still set it.
            if (manager != null)
            {
                return;
            }
            manager = solutionManager;
        }

    }
}
