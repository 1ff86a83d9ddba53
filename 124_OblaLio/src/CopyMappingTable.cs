/*
 * Maps each source evaluation to its copy, as a plain dictionary with no added behaviour.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class CopyMappingTable : Dictionary<IEvaluation, IEvaluation>, ICopyMappingTable
    {
        public CopyMappingTable()
        {
        }
    }
}
