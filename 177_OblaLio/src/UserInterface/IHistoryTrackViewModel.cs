using System;
using System.Collections.ObjectModel;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The feature track editor as the scripting context sees it: the script editor with its
    /// replay blocks, the feature track manager and the environment paired with each document.
    /// </summary>
    public interface IHistoryTrackViewModel : IScriptIDEViewModelBase
    {
        bool IgnoreWindowChange { get; set; }
        bool InEditSketch { get; }
        IFeatureTrackManager FeatureTrackManager { get; }
        ObservableCollection<IFeatureTrackBlockViewModel> ReplayBlocks { get; }
        IFeatureTrackEnvironment FeatureTrackEnvironment { get; }
        IFeatureTrackEnvironment GetFeatureTrackEnvironment(IDocument doc);
        /// <summary>
        /// Attach and detach take the same document Guid and are meant to be called in pairs.
        /// </summary>
        void AttachWorkbenchDoc(Guid doc);
        void DeAttachWorkbenchDoc(Guid doc);
        bool RunToEnd(Guid doc);
        void UpdateDocumentMaps(Guid start, Guid end);
        void SetParameterLine(string code);
        void SetOpenScript(IFeatureTrackBlockViewModel block);
        void SetOpenParameter(IFeatureTrackBlockViewModel block, IScriptParameter parameter);
        void AcceptChange(bool close);
        void RefreshEnabled();
        void RemoveEnvironment();
        void ToggleShowHide();
        void InitializeToolboxEnvironment(IFeatureTrackToolboxEnvironment environment);
    }
}
