using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Generates the transforms of a pattern's members.
    /// </summary>
    public interface IPatternGenerator
    {
        /// <summary>
        /// The transform of each member the generator places.
        /// </summary>
        IList<Matrix> Transforms { get; }
    }
}
