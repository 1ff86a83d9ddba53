/*
 * Carries the solver adapter for a solver change. The engine-args constructor resolves the engine
 * solver through ApolloSolver.GetSolver, and the other constructor takes an adapter directly.
 */
using ApolloEngineManaged;
using System;

namespace ApolloAdapter
{
    public class ApolloSolverChangeEventArgs : EventArgs
    {
        internal ApolloSolverChangeEventArgs(SolverChangeEventArgs args)
        {
            this.Solver = ApolloSolver.GetSolver(args.Solver);
        }

        internal ApolloSolverChangeEventArgs(IApolloSolver solver)
        {
            this.Solver = solver;
        }

        public IApolloSolver Solver { get; private set; }
    }
}
