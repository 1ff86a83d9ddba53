// Stand-in for the simulation engine's sessions (Apollo.Engine.Sessions.ISession and SolveExitedEventArgs;
// ApolloEngineManaged.SolveSession, OptimizationSessionWrapper, TopologyOptimizerWrapper, SolverWrapperAbstract,
// SolverChangeEventArgs), a native solver reached through a managed wrapper that no registry serves. No solver stands
// behind them: a session keeps the state it is put in (started, paused, reset) and the settings it is given, but never
// runs, converges, optimizes or reports an update.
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

    /// <summary>
    /// A topology optimization session (the engine's OptimizationSession, which raises OptimizationFinished) that is
    /// also a session of the document; it keeps its objective, constraints and solutions, and never iterates.
    /// </summary>
    public class OptimizationSessionWrapper : Apollo.Engine.TopologyOptimization.OptimizationSession, ISession
    {
        readonly ISession state = new SessionState();

        public OptimizationSessionWrapper(TopologyOptimizerWrapper optimizer)
        {
        }

        public event EventHandler SolverChanging;
        public event EventHandler SolverChanged;

        public SolverWrapperAbstract CurrentSolver => null;

        public override uint MaxNumberOfIterations { get; set; }

        /// <summary>No optimizer runs, so no iteration is ever reached.</summary>
        public override uint CurrentIteration => 0;

        public override Apollo.Engine.TopologyOptimization.ObjectiveType ObjectiveType { get; set; }

        public override Apollo.Engine.TopologyOptimization.Constraints.ConstraintCollection<Apollo.Engine.TopologyOptimization.Constraints.Geometry.GeometryConstraint> Constraints { get; } =
            new Apollo.Engine.TopologyOptimization.Constraints.ConstraintCollection<Apollo.Engine.TopologyOptimization.Constraints.Geometry.GeometryConstraint>();

        public override System.Collections.ObjectModel.ObservableCollection<Apollo.Engine.TopologyOptimization.SolutionSettings> SolutionSettings { get; } =
            new System.Collections.ObjectModel.ObservableCollection<Apollo.Engine.TopologyOptimization.SolutionSettings>();

        public SolverState GetSessionState() => state.GetSessionState();

        public void Start() => state.Start();

        public void StartAsync() => state.StartAsync();

        public void Pause() => state.Pause();

        public void Unpause() => state.Unpause();

        public void Reset() => state.Reset();

        /// <summary>The state kept as every other session keeps it.</summary>
        class SessionState : SessionBase
        {
        }
    }

    /// <summary>
    /// The engine's topology optimizer plug-in. No optimizer library stands behind it: it keeps its settings and makes
    /// sessions that never run.
    /// </summary>
    public class TopologyOptimizerWrapper : Apollo.Engine.TopologyOptimization.TopologyOptimizationPlugin
    {
        public override UnitsNet.Length BCInflationSize { get; set; }

        public override bool IsThreaded { get; set; }

        /// <summary>No optimizer library is loaded.</summary>
        public override bool IsLoaded => false;

        public override Apollo.Engine.TopologyOptimization.OptimizationSession CreateSession()
        {
            OptimizationSession = new OptimizationSessionWrapper(this);
            return OptimizationSession;
        }
    }
}
