/*
 * Holds mutable optimization bookkeeping: a block to regenerate from, an ordered history list
 * created empty, and a next state that starts null.
 */
using System.Collections.Generic;
using OblaLio.Scripting;

namespace Melmedex.HistoryTracking.Managers
{
    public class OptimizationControl : IOptimizationControl
    {
        public OptimizationControl()
        {
            History = new List<IOptimizationState>();
            NextState = null;
        }

        public IBlockBase RegenerateFrom { get; set; }
        public IList<IOptimizationState> History { get; }
        public IOptimizationState NextState { get; set; }
    }
}
