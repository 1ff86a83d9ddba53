using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A local mesh size of a physics set-up: the size and the evaluations it applies to.
    /// </summary>
    public interface IPhysicsLocalFidelity
    {
        /// <summary>
        /// The local size; zero or less when none is set.
        /// </summary>
        double GetSize();

        IEnumerable<IEvaluation> GetLocations(IEvalContext context);
    }
}
