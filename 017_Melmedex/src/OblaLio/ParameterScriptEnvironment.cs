using System;
using ScriptingContext.Api;
using ScriptEditorContracts.ViewModels;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The script environment that parameter scripts run in (ParameterScriptHelper.ParameterEnvironment): no
    /// console of its own, so messages are dropped; what it records is taken by the ScriptRecordManager, which
    /// knows it by reference (IsParameterRecord). CurrentParameterDocument is the document whose parameters
    /// are being scripted, swapped in and out by ParameterScriptLock.
    /// </summary>
    public class ParameterScriptEnvironment : Melmedex.HistoryTracking.Scripting.ScriptEnvironment, IBackgroundScriptEnvironment
    {
        public ParameterScriptEnvironment(IApiContext api)
        {
            CreateNewInterpreter(api);
        }

        public IDocument CurrentParameterDocument { get; set; }

        public IStoredScript Script { get; set; }

        public IDocumentEditorViewModel DocumentEditor { get; set; }

        public bool Debugging => DocumentEditor != null;

        public Func<IConsoleViewModel> ActiveConsoleGetter { get; set; }

        public bool ContainsInteractiveCode()
        {
            return Interpreter.ContainsInteractiveCode(Script.Code);
        }

        public void Activate()
        {
            // No panel of its own: only an editor already bound is made the active document.
            if (DocumentEditor != null)
                Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveDocument = DocumentEditor;
        }

        public void UpdateCode(string code)
        {
            if (Script.Update(code) && DocumentEditor != null)
                DocumentEditor.Text = code;
        }

        public override void ClearOutput()
        {
        }

        public override void ErrorMessage(string message)
        {
        }

        public override void InformationMessage(string message)
        {
        }

        public override void WarningMessage(string message)
        {
        }

        public override void OnRecord(IScripter scripter)
        {
        }

        public override void OnEscape()
        {
        }
    }
}
