/*
 * Lets a single script line be edited and run against a shared script editor view model, alongside
 * the full script editor and an output pane. When the DataContext changes, the control unhooks its
 * handlers from the old view model, registers with the new one, and loads that model's line,
 * script and output into the editors. It also listens for other editors registering with the same
 * view model. While another editor holds the model, this control detaches and disables itself.
 * When that editor leaves, it reattaches using the model kept in _dataContext.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Threading;
using RalvoLio.ViewModels;
using OblaLio.Scripting;

namespace ScriptEditor
{
    public partial class ScriptLineControl : ScriptEditorControlBase
    {
        /// <summary>
        /// Holds the view model this control last attached to, so it can be reattached after
        /// another editor lets go of it.
        /// </summary>
        private object _dataContext;

        public ScriptLineControl()
        {
            InitializeComponent();
            // lineEditor is a Windows Forms control, so it is wrapped in a WindowsFormsHost before
            // being placed in the WPF container.
            var host = new WindowsFormsHost { Child = lineEditor };
            lineEditorContainer.Children.Add(host);
            // Pairs of description|pattern, giving three choices in the open dialog.
            PythonOpenFileFilter = "OblaLio Replay File (*.screplay)|*.screplay|OblaLio Script File (*.scscript)|*.scscript|Python File (*.py)|*.py";
        }

        protected override void outputText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps the newest output in view each time text is appended.
            outputScrollViewer.ScrollToBottom();
        }

        protected override void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newVm = e.NewValue as IScriptEditorViewModel;
            var newIse = e.NewValue as IScriptEditor;
            var oldIse = e.OldValue as IScriptEditor;

            var oldVm = e.OldValue as IScriptEditorViewModel;
            // Every handler the control may hold on the old model is removed before
            // DeregisterEditor, so the old model no longer drives this control.
            if (oldVm != null)
            {
                oldVm.EditorRegistering -= ContextRegistering;
                oldVm.EditorDeregistering -= ContextDeregistering;

                oldVm.Step.OnExecute -= Step_Execute;
                oldVm.Save.OnExecute -= Save_Execute;
                oldVm.SaveAs.OnExecute -= SaveAs_Execute;
                oldVm.Open.OnExecute -= Open_Execute;
                oldVm.Snippet.OnExecute -= Snippet_Execute;
                oldVm.FindReplace.OnExecute -= FindReplace_Execute;
                oldVm.Continue.OnExecute -= Continue_OnExecute;
                oldVm.ScriptTextChanged -= ScriptTextChanged;
                oldVm.LineTextChanged -= LineTextChanged;

                Editor.RunScript -= ViewModel_RunFullScript;
                oldIse.InsertScript -= viewModel_InsertScript;
                oldIse.AppendScript -= viewModel_AppendScript;
                oldIse.ModifyScriptText -= viewModel_ModifyScript;
                oldIse.ModifyLineText -= viewModel_ModifyLine;
                oldIse.InsertSnippet -= viewModel_InsertSnippet;
                oldIse.ChangeScriptCaretPosition -= viewModel_ChangeScriptCaretPosition;
                oldIse.ChangeLineCaretPosition -= viewModel_ChangeLineCaretPosition;
                oldIse.ScriptFinished -= viewModel_ScriptFinished;
                oldIse.HighlightLine -= viewModel_HighLightLine;
                oldIse.UnHighlightLine -= viewModel_UnHighLightLine;
                oldIse.ApiChanged -= viewModel_ApiChanged;
                oldIse.ScriptObjectsChanged -= viewModel_ScriptObjectsChanged;
                oldIse.MoveToStart -= viewModel_MoveToStart;

                oldVm.DeregisterEditor(this);
            }

            // A null or non-view-model DataContext leaves the control detached and stops here.
            if (newVm == null) return;
            //add our handlers
            newVm.LineTextChanged += LineTextChanged;

            newIse.ModifyLineText += viewModel_ModifyLine;
            newIse.ChangeLineCaretPosition += viewModel_ChangeLineCaretPosition;

            newIse.ScriptFinished += viewModel_ScriptFinished;
            newIse.ApiChanged += viewModel_ApiChanged;
            newIse.ScriptObjectsChanged += viewModel_ScriptObjectsChanged;
            newIse.MoveToStart += viewModel_MoveToStart;

            // Registration happens before the editors are filled, so the model knows this editor
            // is active while its content is loaded.
            newVm.RegisterEditor(this);
            //update the syntax editor with our view model's content
            lineEditor.Text = newVm.Line ?? string.Empty;
            scriptEditor.Text = newVm.Script ?? string.Empty;
            // A fresh SmartVariableManager is built for each attached model and tied to
            // scriptEditor and Editor.
            _smManager = new SmartVariableManager(scriptEditor, Editor);
            // Forces the API and script-object handlers to run once, so the editors reflect the
            // new model without waiting for events.
            viewModel_ApiChanged(APIVersion.Current);
            viewModel_ScriptObjectsChanged(null);
            // Puts the caret at the end of the loaded script.
            scriptEditor.SelectedView.Selection.MoveToDocumentEnd();

            outputText.Document = newVm.Output;

            // The model is stored only after it is fully wired up, and the
            // registering/deregistering handlers are attached last.
            _dataContext = newVm;
            newVm.EditorRegistering += ContextRegistering;
            newVm.EditorDeregistering += ContextDeregistering;
        }

        /// <summary>
        /// Does the same detach and attach work as the DataContext handler, but never adds or
        /// removes the EditorRegistering/EditorDeregistering handlers. That is why the control
        /// keeps hearing other editors come and go while it is detached.
        /// </summary>
        protected void ResetDataContext(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newVm = e.NewValue as IScriptEditorViewModel;
            var newIse = e.NewValue as IScriptEditor;
            var oldIse = e.OldValue as IScriptEditor;

            var oldVm = e.OldValue as IScriptEditorViewModel;
            if (oldVm != null)
            {
                oldVm.Step.OnExecute -= Step_Execute;
                oldVm.Save.OnExecute -= Save_Execute;
                oldVm.SaveAs.OnExecute -= SaveAs_Execute;
                oldVm.Open.OnExecute -= Open_Execute;
                oldVm.Snippet.OnExecute -= Snippet_Execute;
                oldVm.FindReplace.OnExecute -= FindReplace_Execute;
                oldVm.Continue.OnExecute -= Continue_OnExecute;
                oldVm.ScriptTextChanged -= ScriptTextChanged;
                oldVm.LineTextChanged -= LineTextChanged;

                Editor.RunScript -= ViewModel_RunFullScript;
                oldIse.InsertScript -= viewModel_InsertScript;
                oldIse.AppendScript -= viewModel_AppendScript;
                oldIse.ModifyScriptText -= viewModel_ModifyScript;
                oldIse.ModifyLineText -= viewModel_ModifyLine;
                oldIse.InsertSnippet -= viewModel_InsertSnippet;
                oldIse.ChangeScriptCaretPosition -= viewModel_ChangeScriptCaretPosition;
                oldIse.ChangeLineCaretPosition -= viewModel_ChangeLineCaretPosition;
                oldIse.ScriptFinished -= viewModel_ScriptFinished;
                oldIse.HighlightLine -= viewModel_HighLightLine;
                oldIse.UnHighlightLine -= viewModel_UnHighLightLine;
                oldIse.ApiChanged -= viewModel_ApiChanged;
                oldIse.ScriptObjectsChanged -= viewModel_ScriptObjectsChanged;
                oldIse.MoveToStart -= viewModel_MoveToStart;

                oldVm.DeregisterEditor(this);
            }

            // On detach (new value null) this returns before _dataContext is overwritten, so the
            // stored model survives for the later reattach.
            if (newVm == null) return;
            //add our handlers
            newVm.LineTextChanged += LineTextChanged;

            newIse.ModifyLineText += viewModel_ModifyLine;
            newIse.ChangeLineCaretPosition += viewModel_ChangeLineCaretPosition;

            newIse.ScriptFinished += viewModel_ScriptFinished;
            newIse.ApiChanged += viewModel_ApiChanged;
            newIse.ScriptObjectsChanged += viewModel_ScriptObjectsChanged;
            newIse.MoveToStart += viewModel_MoveToStart;

            newVm.RegisterEditor(this);
            //update the syntax editor with our view model's content
            lineEditor.Text = newVm.Line ?? string.Empty;
            scriptEditor.Text = newVm.Script ?? string.Empty;
            _smManager = new SmartVariableManager(scriptEditor, Editor);
            viewModel_ApiChanged(APIVersion.Current);
            viewModel_ScriptObjectsChanged(null);
            scriptEditor.SelectedView.Selection.MoveToDocumentEnd();

            outputText.Document = newVm.Output;

            _dataContext = newVm;
        }

        private void ContextRegistering(object sender, EventArgs eventArgs)
        {
            // Registration events raised for this control itself are ignored. Only another editor
            // taking the model causes a detach.
            if (Equals(sender, this)) return;
            //detach our view model
            ResetDataContext(this, new DependencyPropertyChangedEventArgs(DataContextProperty, _dataContext, null));

            // Disabled so the user cannot edit while another editor owns the model.
            IsEnabled = false;
        }

        private void ContextDeregistering(object sender, EventArgs eventArgs)
        {
            // Reattaches by replaying a change from null to the stored model, then re-enables
            // input.
            if (Equals(sender, this)) return;
            //reattach our view model
            ResetDataContext(this, new DependencyPropertyChangedEventArgs(DataContextProperty, null, _dataContext));
            IsEnabled = true;
        }

        private void Replay_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys step through the replay only when no replay edit is in progress.
            if (Editor.IsReplayEdit != ReplayState.None)
                return;
            // Down redoes and Up undoes. Marking the event handled stops other handlers from
            // acting on the same key.
            if (e.Key == Key.Down)
            {
                ViewModel.RedoReplay();
                e.Handled = true;
            }
            else if (e.Key == Key.Up)
            {
                ViewModel.UndoReplay();
                e.Handled = true;
            }
        }
    }
}
