/*
 * Contract for a view model over a feature track. It is a journal executable that holds the script
 * text, the feature and tool track managers, bound collections of replay and parameter blocks,
 * three document editors and hint text. It also has calls for attaching workbench documents,
 * building menus and adding parameters or variables.
 */
using ScriptEditorContracts.ViewModels;
using System.Collections;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackViewModel : IScriptJournalExecutable
    {
        string AddSelectionHint { get; }
        string AddVariableHint { get; }
        bool HasExpression { get; }
        bool HasSelection { get; }
        bool HasScriptChange { get; }
        bool InEditSketch { get; set; }
        bool RegenerateRequired { get; set; }
        string Script { get; set; }
        bool IgnoreWindowChange { set; get; }

        IFeatureTrackManager FeatureTrackManager { get; }
        /// <summary>
        /// Typed as the base manager, so AddCustomMethod needs a cast to IFeatureTrackToolManager.
        /// </summary>
        IFeatureTrackManager ToolTrackManager { get; }
        ObservableCollection<IFeatureTrackBlockViewModel> ReplayBlocks { get; }
        ObservableCollection<IFeatureTrackBlockViewModel> ParameterBlocks { get; }
        IDocumentEditorViewModel BlockDocument { get; }
        IDocumentEditorViewModel ToolboxDocument { get; }
        IDocumentEditorViewModel BlockLineDocument { get; }
        void SetParameterLine(string code);

        void AttachWorkbenchDoc(System.Guid doc);
        void DeAttachWorkbenchDoc(System.Guid doc);
        void RemoveEnvironment();
        void ToggleShowHide();
        ICollection BuildContextMenu();
        ICollection BuildParameterContextMenu();
        void InitializeFeatureTracking();
        void OnReplayOpenClose(bool open);
        void AddParameterFromLine();
        /// <summary>
        /// Try-style: returns whether the variable was added from the script.
        /// </summary>
        bool TryAddVariable(string script);
        void CreateSelectionParameter();
    }
}
