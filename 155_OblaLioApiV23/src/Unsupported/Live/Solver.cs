namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// Allows the user to set options related to the OblaLio Computational Fluid Dynamics Solver.
    /// </summary>
    /// <seealso cref="OblaLio.Api.V23.Unsupported.Live.TopologyOptimization" />
    /// <seealso cref="SolverState" />
    /// <seealso cref="EditorWindow.ActiveSolver" />
    public static class Solver
    {
        /// <summary>
        /// Created lazily with no lock. Concurrent first access may build more than one instance,
        /// and the last assignment wins.
        /// </summary>
        static SolverStatic factory;
        static SolverStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<SolverStatic>()); }
        }

        /// <summary>
        /// Starts the solver.
        /// </summary>
        public static void Start()
        {
            Static.StartSolver();
        }

        /// <summary>
        /// Pauses the solver.
        /// </summary>
        public static void Pause()
        {
            Static.PauseSolver();
        }

        /// <summary>
        /// Resets the solver to its initial conditions.
        /// </summary>
        public static void Reset()
        {
            Static.ResetSolver();
        }

        /// <summary>
        /// The fidelity of the simulation.
        /// </summary>
        /// <value>The fidelity setting.</value>
        public static double Fidelity
        {
            get { return Static.Fidelity; }
            // The value is forwarded as given. Any range check is left to SolverStatic.
            set { Static.Fidelity = value; }
        }

        /// <summary>
        /// The test resolution.
        /// </summary>
        /// <value>The test resolution.</value>
        public static uint TestingResolution
        {
            // Write-only: scripts can set this value but cannot read it back.
            set { Static.TestingResolution = value; }
        }

        /// <summary>
        /// True if the solver has converged.
        /// </summary>
        public static bool IsConverged
        {
            get { return Static.SolverConverged; }
        }

        /// <summary>
        /// The current solver time.
        /// </summary>
        public static double CurrentTime
        {
            get { return Static.CurrentSimulationTime; }
        }

        /// <summary>
        /// The simulation end time.
        /// </summary>
        public static double EndTime
        {
            // Write-only, unlike CurrentTime, so a script cannot read back the end time it set.
            set { Static.EndTime = value; }
        }
    }
}
