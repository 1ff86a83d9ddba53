using System;
using System.Collections.ObjectModel;
using Apollo.Engine.TopologyOptimization.Constraints;
using Apollo.Engine.TopologyOptimization.Constraints.Geometry;
using Apollo.Engine.TopologyOptimization.Constraints.Solution;
using ApolloSolutionDefinitionManaged;

namespace Apollo.Engine.TopologyOptimization
{
    /// <summary>
    /// Provides a base class for an optimization session. A session allows you to set up an optimization,
    /// run it, abort it, and review the topology generated.
    /// </summary>
    public abstract class OptimizationSession
    {
        /// <summary>
        /// Gets or sets the maximum number of iterations before aborting the topology optimization.
        /// </summary>
        public abstract uint MaxNumberOfIterations { get; set; }

        /// <summary>
        /// Gets the current iteration number
        /// </summary>
        public abstract uint CurrentIteration { get; }

        /// <summary>
        /// Gets or sets the <see cref="TopologyOptimization.ObjectiveType"/> for the objective type of the
        /// topology optimization run.
        /// </summary>
        public abstract ObjectiveType ObjectiveType { get; set; }

        /// <summary>
        /// Gets a mutable collection of <see cref="GeometryConstraint"/> objects.
        /// </summary>
        public abstract ConstraintCollection<GeometryConstraint> Constraints { get; }

        /// <summary>
        /// Gets a mutable collection of <see cref="SolutionSettings"/> objects. There needs to be
        /// <b>at least one</b> <see cref="SolutionSettings"/> object. For multiple designs, you
        /// can have more than one.
        /// </summary>
        public abstract ObservableCollection<SolutionSettings> SolutionSettings { get; }

        /// <summary>
        /// Occurs when the optimization session has finished
        /// </summary>
        public event EventHandler OptimizationFinished;

        /// <summary>
        /// Raises the <see cref="OptimizationFinished"/> event
        /// </summary>
        protected virtual void OnOptimizationFinished()
        {
            // Handlers receive null rather than EventArgs.Empty as the event data, so they must
            // not dereference the second argument. The null-conditional call skips raising when
            // nobody has subscribed.
            OptimizationFinished?.Invoke(this, null);
        }
    }
}
