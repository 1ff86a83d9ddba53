/*
 * A solver that adds a settable turbulence model, typed by the enum nested in
 * ApolloSteadyStateFluidSolver.
 */
namespace ApolloAdapter
{
    public interface IApolloSteadyStateFluidSolver : IApolloSolver
    {
        #region Properties

        ApolloSteadyStateFluidSolver.TurbulenceModel CurrentTurbulenceModel { get; set; }

        #endregion
    }
}
