/*
 * Adapts an ISelection to the replay selection interface. Value reads the evaluations from the
 * selection on every get, while the setter and UpdateValue do nothing.
 */
using System.Collections.Generic;

using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Internal.Selection
{
    public class ReplaySelectionWrapper : OblaLio.Api.Scripting.IReplaySelectionObject
    {
        private readonly ISelection _selection;

        public ReplaySelectionWrapper(ISelection selection)
        {
            _selection = selection;
        }

        public void UpdateValue()
        {
        }

        public ICollection<IEvaluation> Value
        {
            get => _selection.TryGetEvaluations();
            set { }
        }
    }
}
