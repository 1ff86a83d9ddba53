// Stand-in for the simulation engine's sessions (Apollo.Engine.Sessions.ISession and SolveExitedEventArgs;
// ApolloEngineManaged.SolveSession, OptimizationSessionWrapper, SolverWrapperAbstract, SolverChangeEventArgs), a native
// solver reached through a managed wrapper that no registry serves. No solver stands behind them: a session keeps the
// state it is put in (started, paused, reset), but never runs, converges or reports an update.
using System;
using ApolloAdapter;
using ApolloEngineManaged;

namespace Apollo.Engine.Sessions
{
    public interface ISession
    {
        SolverState GetSessionState();
        void Start();
        void StartAsync();
        void Pause();
        void Unpause();
        void Reset();
    }

    public class SolveExitedEventArgs : EventArgs
    {
        public SolveExitedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}

namespace ApolloEngineManaged
{
    using Apollo.Engine.Sessions;

    public abstract class SolverWrapperAbstract
    {
        public event EventHandler SolveRequestUpdate;
        public event EventHandler UpdatingInputs;
    }

    public class SolverChangeEventArgs : EventArgs
    {
        public SolverChangeEventArgs(SolverWrapperAbstract solver)
        {
            Solver = solver;
        }

        public SolverWrapperAbstract Solver { get; private set; }
    }

    /// <summary>The state a session is put in; with no solver it never reaches Converged.</summary>
    public abstract class SessionBase : ISession
    {
        SolverState state = SolverState.NotStarted;

        public SolverState GetSessionState() => state;

        public void Start() => state = SolverState.Running;

        public void StartAsync() => state = SolverState.Running;

        public void Pause()
        {
            if (state == SolverState.Running)
                state = SolverState.Paused;
        }

        public void Unpause()
        {
            if (state == SolverState.Paused)
                state = SolverState.Running;
        }

        public void Reset() => state = SolverState.NotStarted;
    }

    public class SolveSession : SessionBase
    {
        public SolveSession(ApolloSolutionDefinitionManaged.SolutionWrapper solution)
        {
        }

        public event EventHandler SolveComplete;
        public event EventHandler SolveRequestUpdate;
        public event EventHandler UpdatingInputs;
        public event EventHandler<SolveExitedEventArgs> SolveExited;

        public SolverWrapperAbstract Solver => null;
    }

    public class OptimizationSessionWrapper : SessionBase
    {
        public event EventHandler OptimizationFinished;
        public event EventHandler SolverChanging;
        public event EventHandler SolverChanged;

        public SolverWrapperAbstract CurrentSolver => null;
    }
}
