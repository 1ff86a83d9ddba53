namespace ApolloAdapter
{
    /// <summary>
    /// The steady-state fluid solver's choices that IApolloSteadyStateFluidSolver names: the turbulence model it can
    /// be set to. No part implements that solver (the engine holds no fluid solver) and no caller names a model, so
    /// the enum lists none.
    /// </summary>
    public static class ApolloSteadyStateFluidSolver
    {
        public enum TurbulenceModel
        {
        }
    }
}
