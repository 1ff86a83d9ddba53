using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Parameter value backed by selected evaluations.
    /// </summary>
    public interface IReplaySelectionParameterValue : IReplayParameterValue, IDisposable
    {
        ICollection<IEvaluation> Evaluations { get;  }
        /// <summary>
        /// Mode defaults to SmartVariable, as the implementing value's; the return value tells whether the selection was set.
        /// </summary>
        bool SetSelection(IList<ISelectionPoint> selectionPoints, ScriptSelectionMode mode = ScriptSelectionMode.SmartVariable);
    }
}
