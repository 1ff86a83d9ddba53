using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Filters the objects a native command operates on.
    /// </summary>
    public interface ICommandFilter
    {
        /// <summary>
        /// Applies the filter to the objects of the command.
        /// </summary>
        /// <param name="objects">The objects the command is about to operate on.</param>
        /// <returns>The objects the command should operate on.</returns>
        ICollection<IEvaluation> Apply(ICollection<IEvaluation> objects);
    }
}
