using System;

namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>Contains methods for controlling the topology optimization.</summary>
    /// <seealso cref="OblaLio.Api.V23.Unsupported.Live.Solver" />
    public static class TopologyOptimization
    {
        /// <summary>
        /// Created lazily on first use. There is no lock, so two threads racing on the first access
        /// may each create an instance, and the last assignment wins.
        /// </summary>
        static TopologyOptimizationStatic factory;
        static TopologyOptimizationStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<TopologyOptimizationStatic>()); }
        }

        /// <summary>Enables the topology optimization node.</summary>
        public static void Enable()
        {
            Static.Enable();
        }

        /// <summary>
        /// Disables the topology optimization node.
        /// </summary>
        public static void Disable()
        {
            Static.Disable();
        }

        /// <summary>
        /// Sets the percent reduction.
        /// </summary>
        /// <param name="percentReduction">The percent reduction.</param>
        /// <exception cref="ArgumentOutOfRangeException">Percent reduction must be positive.</exception>
        public static void SetPercentReduction(double percentReduction)
        {
            Static.SetTargetReduction(percentReduction);
        }

        /// <summary>
        /// Sets the inflation.
        /// </summary>
        /// <param name="inflation">The inflation.</param>        
        public static void SetInflation(double inflation)
        {
            Static.SetInflation(inflation);
        }

        /// <summary>
        /// Sets the maximum number of iterations.
        /// </summary>
        /// <param name="maxIterations">The maximum iterations.</param>
        public static void SetMaxIterations(int maxIterations)
        {
            Static.SetMaxIterations(maxIterations);
        }
    }

    internal class TopologyOptimizationStatic : RemoteStatic
    {
        /// <summary>
        /// Enabling and disabling are queued on the main thread. The setters below call
        /// ApplicationHelper directly on whatever thread they are invoked from.
        /// </summary>
        public void Enable()
            => OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => ApplicationHelper.Instance.EnableTopologyOptimization(true));

        public void Disable()
            => OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => ApplicationHelper.Instance.EnableTopologyOptimization(false));

        public void SetTargetReduction(double percentReduction)
        {
            // Only negative values are rejected, so 0 is accepted despite the message saying
            // "positive". No upper limit is checked, so 150 passes through to the engine.
            if(percentReduction < 0)
            {
                // This constructor takes a parameter name, so the text is stored as ParamName and
                // not as the exception's message.
                throw new ArgumentOutOfRangeException("Percent reduction must be positive.");
            }

            ApplicationHelper.Instance.SetTopoOptTargetReduction(percentReduction);
        }

        public void SetInflation(double inflation)
        {
            // The value is passed to the engine as given, with no range check.
            ApplicationHelper.Instance.SetTopoOptInflation(inflation);
        }

        public void SetMaxIterations(int maxIterations)
        {
            // The value is passed to the engine as given, so zero or a negative count is not
            // rejected here.
            ApplicationHelper.Instance.SetTopoOptMaxIterations(maxIterations);
        }
    }
}
