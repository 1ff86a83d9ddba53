/*
 * Stores an optimization state's named values in a private copy of the dictionary given at
 * construction, so later changes on either side stay separate; an absent name reads as null, like
 * a stored null.
 */
using System.Collections.Generic;
using OblaLio.Scripting;

namespace Melmedex.HistoryTracking.Managers
{
    public class OptimizationState : IOptimizationState
    {
        private readonly Dictionary<string, object> _state;

        internal OptimizationState(Dictionary<string, object> current)
        {
            _state = new Dictionary<string, object>(current);
        }

        public object GetValue(string name)
        {
            return _state.TryGetValue(name, out var value) ? value : null;
        }

        public void SetValue(string name, object value)
        {
            _state[name] = value;
        }
    }
}
