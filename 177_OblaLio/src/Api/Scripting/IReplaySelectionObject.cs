using System.Collections.Generic;

namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// A selection a replay can read back: the evaluations it currently holds, refreshed by UpdateValue.
    /// </summary>
    public interface IReplaySelectionObject
    {
        ICollection<IEvaluation> Value { get; set; }
        void UpdateValue();
    }
}
