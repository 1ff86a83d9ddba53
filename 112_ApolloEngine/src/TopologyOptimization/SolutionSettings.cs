using System;
using System.Collections.Generic;
using System.Linq;
using Apollo.Engine.TopologyOptimization.Constraints;
using Apollo.Engine.TopologyOptimization.Constraints.Solution;
using ApolloSolutionDefinitionManaged;

namespace Apollo.Engine.TopologyOptimization
{
    /// <summary>
    /// Defines a class to define a design solution and objectives
    /// </summary>
    public class SolutionSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionSettings"/> class
        /// </summary>
        /// <param name="solution">A loaded <see cref="SolutionWrapper"/> which represents
        /// the solution setup for this design. Cannot be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="solution"/> is <see langword="null"/></exception>
        public SolutionSettings(SolutionWrapper solution) :
            this(solution, Enumerable.Empty<SolutionConstraint>())
        {
        }

        /// <summary>
        /// Gets a mutable collection of <see cref="SolutionConstraint"/> objects.
        /// </summary>
        public ConstraintCollection<SolutionConstraint> Constraints { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionSettings"/> class
        /// </summary>
        /// <param name="solution">A loaded <see cref="SolutionWrapper"/> which represents
        /// the solution setup for this design. Cannot be <see langword="null"/>.</param>
        /// <param name="constraints">An enumerable collection object of the constraints for
        /// this solution. Cannot be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="solution"/> is <see langword="null"/></exception>
        /// <exception cref="ArgumentNullException">If <paramref name="constraints"/> is <see langword="null"/></exception>
        public SolutionSettings(SolutionWrapper solution, IEnumerable<SolutionConstraint> constraints)
        {
            // The solution is checked first, so a call with both arguments null reports solution.
            // No SolutionSettings instance can exist with a null Solution.
            Solution = solution ?? throw new ArgumentNullException(nameof(solution));
            // The ObservableCollection base constructor copies the items and throws
            // ArgumentNullException on a null sequence. Later changes to the caller's sequence are
            // not seen here, and an empty sequence gives an empty, still mutable collection.
            Constraints = new ConstraintCollection<SolutionConstraint>(constraints);
        }

        /// <summary>
        /// Gets the solution definition for these settings
        /// </summary>
        public SolutionWrapper Solution { get; }
    }
}
