/*
 * Declares solve control (start, asynchronous start, pause, unpause, reset and a state query) and
 * the events raised around a solve. The method set matches IApolloSolver, but this interface
 * extends neither it nor IDisposable.
 */
using System;

namespace ApolloAdapter
{
    public interface IApolloSolveSession
    {
        #region Events

        event EventHandler TopoOptSolverChanging;

        event EventHandler TopoOptSolverChanged;

        event EventHandler SolveComplete;

        event EventHandler SolveRequestUpdate;

        event EventHandler UpdatingInputs;

        event EventHandler<SolveExitedEventArgs> SolveExited;

        #endregion

        #region Methods

        SolverState GetSolverState();

        void Pause();

        void Reset();

        void Start();

        void StartAsync();

        void Unpause();

        #endregion
    }


}
