/*
 * A disposable solver controlled by start, asynchronous start, pause, unpause and reset, with a
 * state query.
 */
using System;

namespace ApolloAdapter
{
    public interface IApolloSolver : IDisposable
    {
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
