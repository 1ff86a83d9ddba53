using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Maps source evaluations to their copies during copy operations.
    /// </summary>
    public interface ICopyMappingTable : IDictionary<IEvaluation, IEvaluation>
    {
    }
}
