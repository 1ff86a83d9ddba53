using System;

namespace ApolloAdapter
{
    /// <summary>
    /// Adapter over the engine solver of the current document's active session. The solver runs inside that session,
    /// so state queries and run control go to the active session; without one the state is Unknown and the calls do
    /// nothing.
    /// </summary>
    public class ApolloSolver : IApolloSolver
    {
        readonly ApolloEngineManaged.SolverWrapperAbstract solverWrapper;

        protected ApolloSolver(ApolloEngineManaged.SolverWrapperAbstract solverWrapper)
        {
            this.solverWrapper = solverWrapper;
        }

        /// <summary>
        /// The solver of the current document's active session, or null when no session is active.
        /// </summary>
        public static IApolloSolver CurrentSolver => ApolloInputManager.GetActiveSession() == null ? null : new ApolloSolver(ApolloInputManager.GetSolverWrapper());

        /// <summary>
        /// Wraps an engine solver; null stays null.
        /// </summary>
        internal static IApolloSolver GetSolver(ApolloEngineManaged.SolverWrapperAbstract solverWrapper)
        {
            return solverWrapper == null ? null : new ApolloSolver(solverWrapper);
        }

        public SolverState GetSolverState()
        {
            return ApolloInputManager.GetActiveSession()?.GetSessionState() ?? SolverState.Unknown;
        }

        public void Pause()
        {
            ApolloInputManager.GetActiveSession()?.Pause();
        }

        public void Reset()
        {
            ApolloInputManager.GetActiveSession()?.Reset();
        }

        public void Start()
        {
            ApolloInputManager.GetActiveSession()?.Start();
        }

        public void StartAsync()
        {
            ApolloInputManager.GetActiveSession()?.StartAsync();
        }

        public void Unpause()
        {
            ApolloInputManager.GetActiveSession()?.Unpause();
        }

        /// <summary>
        /// The engine owns the solver; the adapter holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
