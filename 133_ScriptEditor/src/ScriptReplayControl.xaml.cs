/*
 * A WPF control for editing and replaying script and replay files, built on the script editor
 * base. When no replay edit is under way, Step and Continue drive the replay run manager, and keys
 * act on the replay: Up undoes, Down redoes, Ctrl+C copies and Ctrl+V pastes. The last data
 * context is kept in a field, so when the block control opens or closes a script the control can
 * fake a context change to unhook and rehook view model events.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.SyntaxEditor;
using RalvoLio.Controls.Script;
using RalvoLio.ViewModels;
using OblaLio.Scripting;

namespace ScriptEditor
{
    public partial class ScriptReplayControl : ScriptEditorControlBase
    {
        /// <summary>
        /// Registered under the name ScriptEditor, the same name as the wrapper property below, so
        /// bindings and styles refer to it by that name.
        /// </summary>
        public static readonly DependencyProperty ScriptHostProperty =
            DependencyProperty.Register("ScriptEditor", typeof(SyntaxEditor), typeof(ScriptReplayControl));
        /// <summary>
        /// Last new data context seen by UserControl_DataContextChanged; the open and close
        /// handlers read it to fake a change with the same context.
        /// </summary>
        private object _dataContext;

        public ScriptReplayControl()
        {
            InitializeComponent();
            BlockControl.ScriptClosing += BlockControlOnScriptClosing;
            BlockControl.ScriptOpening += BlockControlOnScriptOpening;
            // Copies the XAML-named editor into the dependency property, so it must come after
            // InitializeComponent has created the element.
            ScriptEditor = scriptEditor;
            PythonOpenFileFilter = "OblaLio Replay File (*.screplay)|*.screplay|OblaLio Script File (*.scscript)|*.scscript";
        }

        public SyntaxEditor ScriptEditor
        {
            get { return (SyntaxEditor)GetValue(ScriptHostProperty); }
            set { SetValue(ScriptHostProperty, value); }
        }

        private void BlockControlOnScriptOpening(object sender, EventArgs eventArgs)
        {
            var dc = _dataContext;
            // Runs the base handler as a change from the current context to none and back, so the
            // base detaches and then reattaches its subscriptions to the same view model.
            base.UserControl_DataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, _dataContext, null));
            _dataContext = dc;
            base.UserControl_DataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, null, _dataContext));
        }

        private void BlockControlOnScriptClosing(object sender, EventArgs eventArgs)
        {
            var dc = _dataContext;
            // Calls this class's handler with no new context: editor events leave the old view
            // model and it deregisters the editor, but the early return keeps the replay command
            // handlers attached.
            UserControl_DataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, _dataContext, null));
            // The handler set the field to null, so the saved context is restored for the next
            // open.
            _dataContext = dc;
        }

        protected override void Continue_OnExecute(ICommandViewModel sender)
        {
            // During a replay edit, the script editor's own Continue applies; otherwise the replay
            // run manager continues.
            if (Editor.IsReplayEdit != ReplayState.Off)
            {
                base.Continue_OnExecute(sender);
                return;
            }
            ViewModel.ReplayManager.RunManager.Continue();
        }

        protected override void Step_Execute(ICommandViewModel sender)
        {
            if (Editor.IsReplayEdit != ReplayState.Off)
            {
                base.Step_Execute(sender);
                return;
            }

            ViewModel.ReplayManager.RunManager.Step();
        }

        /// <summary>
        /// An empty override, so output text changes trigger nothing in this control.
        /// </summary>
        protected override void outputText_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

        }


        private void Replay_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Replay keys act only when neither the editor nor the view model is in a replay edit.
            if (Editor.IsReplayEdit != ReplayState.Off || ViewModel.ReplayInEdit)
                return;

            if (e.Key == Key.Down)
            {
                ViewModel.RedoReplay();
                // Marking the key handled keeps it from reaching later handlers, such as the
                // editor's own caret movement.
                e.Handled = true;
            }
            else if (e.Key == Key.Up)
            {
                ViewModel.UndoReplay();
                e.Handled = true;
            }
        }

        private void BlockControl_OnDragOver(object sender, DragEventArgs e)
        {
            // The drop target comes from the replay manager's last drop zone, not from the event
            // position.
            BlockControl.Block_DragOver(ViewModel.ReplayManager.LastDropZone, e);
            e.Handled = true;
        }

        private void BlockControl_OnDrop(object sender, DragEventArgs e)
        {
            BlockControl.Block_Drop(ViewModel.ReplayManager.LastDropZone, e);
            e.Handled = true;
        }

        /// <summary>
        /// Hides the base handler, so base calls elsewhere in this class still reach the base
        /// version.
        /// </summary>
        protected void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _dataContext = e.NewValue;
            var viewModel = e.NewValue as IScriptEditorViewModel;
            var da = e.NewValue as IScriptEditor;

            var oldValue = e.OldValue as IScriptEditorViewModel;
            var oldda = e.OldValue as IScriptEditor;
            // When the old context is a view model, it is also expected to be an IScriptEditor,
            // since oldda is used without a null check.
            if (oldValue != null)
            {
                oldValue.Snippet.OnExecute -= Snippet_Execute;
                oldValue.FindReplace.OnExecute -= FindReplace_Execute;
                oldValue.LineTextChanged -= LineTextChanged;
                oldda.RunScript -= ViewModel_RunFullScript;
                oldda.InsertScript -= viewModel_InsertScript;
                oldda.AppendScript -= viewModel_AppendScript;
                oldda.ModifyScriptText -= viewModel_ModifyScript;
                oldda.ModifyLineText -= viewModel_ModifyLine;
                oldda.InsertSnippet -= viewModel_InsertSnippet;
                oldda.ChangeScriptCaretPosition -= viewModel_ChangeScriptCaretPosition;
                oldda.ChangeLineCaretPosition -= viewModel_ChangeLineCaretPosition;
                oldda.HighlightLine -= viewModel_HighLightLine;
                oldda.UnHighlightLine -= viewModel_UnHighLightLine;
                oldda.ApiChanged -= viewModel_ApiChanged;
                oldda.ScriptObjectsChanged -= viewModel_ScriptObjectsChanged;
                oldda.MoveToStart -= viewModel_MoveToStart;
                oldValue.DeregisterEditor(this);
            }
            if (viewModel == null)
                return;
            // The replay's own handlers stay while the script closes (no new context), and leave
            // the old view model when another one takes its place.
            if (oldValue != null)
            {
                oldValue.Step.OnExecute -= Step_Execute;
                oldValue.Save.OnExecute -= Save_Execute;
                oldValue.SaveAs.OnExecute -= SaveAs_Execute;
                oldValue.Open.OnExecute -= Open_Execute;
                oldValue.Continue.OnExecute -= Continue_OnExecute;
                oldValue.ScriptTextChanged -= ScriptTextChanged;
                oldda.ScriptFinished -= viewModel_ScriptFinished;
            }
            // Removing before adding keeps each handler subscribed once, even when the same view
            // model is applied again.
            viewModel.Step.OnExecute -= Step_Execute;
            viewModel.Save.OnExecute -= Save_Execute;
            viewModel.SaveAs.OnExecute -= SaveAs_Execute;
            viewModel.Open.OnExecute -= Open_Execute;
            viewModel.Continue.OnExecute -= Continue_OnExecute;
            viewModel.ScriptTextChanged -= ScriptTextChanged;
            // da is used unchecked, so a new view model must also implement IScriptEditor.
            da.ScriptFinished -= viewModel_ScriptFinished;

            viewModel.Step.OnExecute += Step_Execute;
            viewModel.Save.OnExecute += Save_Execute;
            viewModel.SaveAs.OnExecute += SaveAs_Execute;
            viewModel.Open.OnExecute += Open_Execute;
            viewModel.Continue.OnExecute += Continue_OnExecute;
            viewModel.ScriptTextChanged += ScriptTextChanged;
            da.ScriptFinished += viewModel_ScriptFinished;
        }

        private void Replay_OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Editor.IsReplayEdit != ReplayState.Off || ViewModel.ReplayInEdit)
                return;

            // Reads the live keyboard state instead of e.Key, so Ctrl can be held on either side;
            // a handled Ctrl+C returns before the paste check.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (Keyboard.IsKeyDown(Key.C))
                {
                    ViewModel.ReplayManager.CopySelectedToClipBoard();
                    e.Handled = true;
                    return;
                }
            }

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (Keyboard.IsKeyDown(Key.V))
                {
                    ViewModel.ReplayManager.PasteAfterSelected();
                    e.Handled = true;
                }
            }
        }
    }
}
