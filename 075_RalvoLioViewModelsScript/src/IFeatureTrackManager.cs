/*
 * Contract for the manager of one track of blocks. It exposes the start block, start parameter,
 * active block, selection and last drop zone, raises BlockScriptEdited, and takes the calls the UI
 * makes for selection, editing, debugging and context menus. It extends IDisposable.
 */
using InterpreterContracts.Results;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackManager : IDisposable
    {
        bool SimStateChanged { set; get; }
        IScriptReplayRunManager RunManager { get; }
        IFeatureTrackBlockViewModel StartBlock { get; }
        IFeatureTrackBlockViewModel StartParameter { get; }
        IFeatureTrackBlockViewModel ActiveBlock { get; }
        IList<IFeatureTrackBlockViewModel> SelectedBlocks { get; }
        IFeatureTrackBlockViewModel LastDropZone { get; }
        /// <summary>
        /// The event carries plain EventArgs, so handlers get no details and must query the
        /// manager.
        /// </summary>
        event EventHandler<EventArgs> BlockScriptEdited;

        bool IsDebugging();
        void ForceRegenerate(IFeatureTrackBlockViewModel block, bool undoSketch);
        void OnScriptComplete();
        void ActivateBlock(IFeatureTrackBlockViewModel block);
        bool IsValidScript(string script);
        IFeatureTrackBlockViewModel InsertCustomExpression(IFeatureTrackBlockViewModel last, string expression, bool recordJournal = false);
        void CompleteDeserialization(IFeatureTrackBlockViewModel startBlock, bool refresh);
        void OnEscape();
        void OnWindowChange();
        void OnBlockScriptEdit(string script);
        bool StartScriptDebug(IFeatureTrackBlockViewModel block);
        void EndScriptDebug(IScriptResult result);
        void OpenScript(IFeatureTrackBlockViewModel vm);
        void OnMouseUp(IFeatureTrackBlockViewModel vm);
        /// <summary>
        /// Select carries the Shift and Ctrl modifier states, and fromMouse defaults to true.
        /// </summary>
        void Select(IFeatureTrackBlockViewModel item, bool shift, bool ctrl, bool fromMouse = true);
        void AcceptScriptChange();
        /// <summary>
        /// Try pattern: the bool says whether a block was created, and result is assigned in both
        /// cases.
        /// </summary>
        bool TryCreateBlock(string script, out IScriptResult result);
        void CloseAll();
        IList<IFeatureTrackBlockViewModel> GetSelected(IFeatureTrackBlockViewModel seed);
        IFeatureTrackBlockViewModel GetFromIndex(int index);
        ICollection BuildContextMenu();
        ICollection BuildParameterContextMenu();
    }
}
