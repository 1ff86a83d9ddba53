using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Apollo.Engine.TopologyOptimization.Constraints
{
    /// <summary>
    /// Provides a collection of <see cref="IConstraint"/> objects
    /// </summary>
    public class ConstraintCollection<T> : ObservableCollection<T>
        where T : IConstraint
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ConstraintCollection{T}"/>
        /// </summary>
        public ConstraintCollection()
        {

        }

        /// <summary>
        /// Initializes a new instance of <see cref="ConstraintCollection{T}"/>
        /// </summary>
        /// <param name="constraints">A <see cref="IEnumerable{T}"/> object containing constraints</param>
        public ConstraintCollection(IEnumerable<T> constraints) : base(constraints)
        {
        }
    }
}
