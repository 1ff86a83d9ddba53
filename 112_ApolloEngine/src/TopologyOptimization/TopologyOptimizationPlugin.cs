using Apollo.Engine.TopologyOptimization.Constraints.Geometry;
using Apollo.Engine.TopologyOptimization.Constraints.Solution;
using UnitsNet;

namespace Apollo.Engine.TopologyOptimization
{
    /// <summary>
    /// Provides a generic class for a topology optimization plugin
    /// </summary>
    public abstract class TopologyOptimizationPlugin
    {
        /// <summary>
        /// Gets or sets the size to inflate boundary condition surfaces
        /// </summary>
        public abstract Length BCInflationSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the solver will use threaded calculations (if this plugin supports it)
        /// </summary>
        public abstract bool IsThreaded { get; set; }

        /// <summary>
        /// Gets a value indicating whether this plugin is currently loaded
        /// </summary>
        public abstract bool IsLoaded { get; }

        /// <summary>
        /// Gets the current optimization session used with this plugin
        /// </summary>
        public OptimizationSession OptimizationSession { get; protected set; }

        /// <summary>
        /// Ends a running optimization session. This method should be called
        /// when Apollo moves to a different application page whenever an optimization is not being run to restore
        /// memory trapped in an application page.
        /// </summary>
        public virtual void DestroySession()
        {
            // This only drops the reference so the session can be garbage collected once nothing
            // else holds it. CurrentSession reads null afterwards until CreateSession output is
            // assigned again by a derived class.
            OptimizationSession = null;
        }

        /// <summary>
        /// Creates a new <see cref="OptimizationSession"/> that can be used to run an optimization
        /// </summary>
        /// <returns>An <see cref="OptimizationSession"/> object that can be used for a topology optimization routine</returns>
        public abstract OptimizationSession CreateSession();
    }
}
