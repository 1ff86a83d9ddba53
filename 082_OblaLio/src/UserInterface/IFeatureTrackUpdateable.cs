/*
 * Declares a feature-track block that is active-aware, viewable and tracked. It carries a model
 * state string, a completion flag, a document state tracker, a block context and an indent level.
 * Undo handling links temporary steps, OnRunComplete and an undo state object. Other members
 * record created objects and progenitors, set an edit parameter or an error, create persistence
 * data and handle command updates.
 */
using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    public interface IFeatureTrackUpdateable : IHasIsActive, IFeatureTrackBlockViewBase, IFeatureTrackObject
    {
        string ModelState { get; }

        bool Complete { get; }
        IScriptObjectTracker<IEvaluation> DocumentState { get; set; }

        IFeatureTrackBlockContext Context { get; }

        int Indent { get; set; }
        
        IBlockBase GetParentBlock();
        /// <summary>
        /// GetTempStep and SetTempStep both take a model state string, so temporary undo steps are
        /// addressed per model state.
        /// </summary>
        IFeatureTrackUndoStep GetTempStep(string modelState);
        void SetTempStep(string modelState, IFeatureTrackUndoStep step);
        void OnRunComplete(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, bool onCreate);
        void SetComplete();

        void RecordCreatedOverride(ICollection<IEvaluation> created);
        void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false);
        void SetEditParameter(IScriptParameter parameter);

        IFeatureTrackUndoState GetUndoState();
        void SetError(string errorMessage);

        IFeatureTrackPersistenceData CreatePersistenceDataData();

        /// <summary>
        /// Has the standard EventHandler signature, so it can be subscribed directly to an event.
        /// </summary>
        void CommandUpdate(object sender, EventArgs args);
    }
}
