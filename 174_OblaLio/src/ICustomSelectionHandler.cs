/*
 * Declares a handler that reports whether it handles an evaluation, creates
 * SelectionResultInternal groups from a selected one, returns a toolbar layout string plus a
 * RibbonVersion, and answers an activation question per evaluation.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface ICustomSelectionHandler
    {
        bool HandlesType(IEvaluation eval);
        ICollection<SelectionResultInternal> CreateSelectionResults(IEvaluation selectedObject);
        string GetToolbarLayout(ICollection<IEvaluation> selectedObjects, out RibbonVersion ribbonVersion);
        bool ActivateToolOnSelection(IEvaluation eval);
    }
}
