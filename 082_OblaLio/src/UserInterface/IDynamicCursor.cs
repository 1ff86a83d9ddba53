using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tracks a two-phase pick, anchor then target, each with its own count, validity and step
    /// total.
    /// </summary>
    public interface IDynamicCursor
    {
        CursorSelectionState ActiveSelectionState { get; }

        bool AnchorSelected { get; }

        bool AnchorSelectionValid { get; }

        int AnchorSelectionCount { get; }

        int AnchorSelectionSteps { get; }

        bool TargetSelected { get; }

        bool TargetSelectionValid { get; }

        int TargetSelectionCount { get; }

        int TargetSelectionSteps { get; }

        List<IEvaluation> CurrentEvaluations { get; }

        /// <summary>
        /// Previous evaluations, kept so they can be compared with CurrentEvaluations.
        /// </summary>
        List<IEvaluation> LastEvaluations { get; }

        /// <summary>
        /// returns whether a trackblock is in the completed state.
        /// Used for applying Automated Dynamic Cursor state rules.
        /// </summary>
        bool CompletedState { get; }

        void ResetCursor();
    }
}
