using ApolloAdapter;
using OblaLio.UserInterface;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Windows;

#if !INVARIANTSCULTURE
#endif

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        public enum UISolverState
        {
            Stopped = 0,
            Running = 1,
            Paused = 2,
            // The solve command's spelling: a stopped solver is one not started (the command starts it).
            NotStarted = Stopped,
        }
    }
}
