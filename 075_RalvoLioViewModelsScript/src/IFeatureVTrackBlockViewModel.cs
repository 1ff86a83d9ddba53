/*
 * Contract for one block in a feature track as the UI binds to it: WPF commands for sketch
 * editing, stepping and dialogs, observable option and parameter collections, tree links to
 * parent, children and siblings, undo state, and display text and flags. The tree links, State and
 * Expanded are what the flattening extension walks read. IFeatureTrackDropZoneBlockViewModel
 * derives from this interface, so drop zones can sit among the Children.
 */
using ScriptEditorContracts.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackBlockViewModel
    {
        event EventHandler FocusEvent;

        ICommand CancelSketchCommand { get; }
        ICommand EditSketchCommand { get; }
        ICommand AcceptSketchCommand { get; }
        ICommand Snippet { get; }
        ICommand Selection { get; }
        ICommand Help { get; }
        ICommand FindReplace { get; }
        ICommand Step { get; }
        ICommand Continue { get; }
        ICommand Ok { get; }
        ICommand Cancel { get; }

        ObservableCollection<object> Options { get; }
        ObservableCollection<object> OutputParameterOptions { get; }
        ObservableCollection<IImportedParameterViewModel> ImportedParameters { get; }
        /// <summary>
        /// Settable callback returning bool?, so a caller can tell true, false and null apart.
        /// </summary>
        Func<bool?> SaveScriptDialogCallback { set; get; }

        IFeatureTrackManager Manager { get; }

        #region Headder/Block Contents
        /// <summary>
        /// Parent is null for a top-level block; GetTop and GetAncestors stop there.
        /// </summary>
        IFeatureTrackBlockViewModel Parent { set; get; }
        /// <summary>
        /// Settable as a whole collection, and it may hold drop-zone blocks that the extension
        /// child lookups filter out.
        /// </summary>
        ObservableCollection<IFeatureTrackBlockViewModel> Children { set; get; }
        /// <summary>
        /// Sibling links within one parent's Children: a null PreviousBlock makes the parent the
        /// flattened step back, and a null NextBlock sends the forward walk up through the
        /// ancestors.
        /// </summary>
        IFeatureTrackBlockViewModel PreviousBlock { set; get; }
        IFeatureTrackBlockViewModel NextBlock { set; get; }
        IFeatureTrackDropZoneBlockViewModel DropZone { get; }
        /// <summary>
        /// State is settable while DisplayState is read-only; only State is tested by the
        /// suppressed filters in the walks.
        /// </summary>
        UndoState State { set; get; }
        UndoState DisplayState { get; }
        Thickness Margin { set; get; }
        IFeatureTrackBlockViewModel LinkedMethod { set; get; }
        Brush Color { set; get; }
        bool Temp { get; set; }
        bool Hidden { get; set; }
        bool CanHide { set; get; }
        bool TrackChanges { set; get; }
        bool CanDrag { set; get; }
        bool ShowDragButton { set; get; }
        int JournalId { set; get; }
        bool InSketch { set; get; }
        bool IsSketching { get; }
        bool ChildRegenerateRequired { get; }
        bool HasImportedParameters { get; }
        bool HasChildren { get; }
        bool InfoOpen { set; get; }
        bool IsVariableBlock { get; }
        bool IsNormalBlock { get; }

        #endregion

        bool IsDebugging { set; get; }
        bool HasScriptChange { set; get; }
        bool IsDropBlock { get; }
        bool RegenerateRequired { get; set; }
        bool ShowOptions { set; get; }
        bool ShowFullOptions { get; }
        bool ScriptOpen { get; set; }
        bool OutputParametersOpen { get; set; }
        bool ParameterOpen { get; set; }
        bool Loaded { get; set; }
        bool ShowDrop { set; get; }
        bool Selected { set; get; }
        bool Previewing { set; get; }
        bool HasInfo { get; }
        bool JustOptions { get; }

        #region UI Search

        object ImageKey { get; set; }
        string Title { set; get; }
        string Hint { set; get; }
        string ErrorMessage { get; }
        string WarningMessage { get; }
        string BlockIdText { get; }
        string TitleText { get; }
        string DragHint { get; }
        string SketchExpandedText { get; }
        string InEditText { get; }
        string EditText { get; }
        string EditSketchText { get; }
        string EditScriptText { get; }
        string AcceptChangesText { get; }
        string CancelChangesText { get; }
        string ShowOutputParametersText { get; }
        bool HasError { set; get; }
        bool HasWarning { get; set; }
        /// <summary>
        /// When this is false, walks run with onlyVisible treat the block as having no children.
        /// </summary>
        bool Expanded { get; set; }
        bool Executing { set; get; }
        bool Enabled { get; set; }
        BitmapImage Bitmap { set; get; }
        #endregion

        #region Helpers
        void Suppress();
        void UnSuppress();
        void DoFocus();
        void OnDeserialize(UndoState state);
        void OnChildStateChange();
        void OnStateChange(bool signalNext);
        void Refresh(bool refreshChildren = false);
        void HighLight();
        void SetOutputParameters();
        bool IsAncestor(IFeatureTrackBlockViewModel block);
        /// <summary>
        /// CanDrop and Drop take the same list of dragged blocks, and Drop adds a copy flag.
        /// </summary>
        void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy);
        bool CanDrop(IList<IFeatureTrackBlockViewModel> item);
        void Edit();
        #endregion
    }

    /// <summary>
    /// A drop-zone block is itself a block view model and names a MainItem block.
    /// </summary>
    public interface IFeatureTrackDropZoneBlockViewModel : IFeatureTrackBlockViewModel
    {
        IFeatureTrackBlockViewModel MainItem { get; }
    }
}
