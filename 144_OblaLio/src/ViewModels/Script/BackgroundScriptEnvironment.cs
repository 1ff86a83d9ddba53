namespace OblaLio.ViewModels.Script
{
    using System;
    using InterpreterContracts.Interpreter;
    using ScriptEditorContracts.Document;
    using ScriptEditorContracts.ViewModels;
    using OblaLio.UserInterface;
    using Task = OblaLio.Task;

    /// <summary>
    /// The script environment that scripts run in without a panel of their own (history-track locations,
    /// source updates, background scripts): its document's object manager can be set after it is made
    /// (SetManager), messages go to the console ActiveConsoleGetter gives (none: dropped), and an editor is
    /// bound only while its script is debugged.
    /// </summary>
    public sealed class BackgroundScriptEnvironment : Melmedex.HistoryTracking.Scripting.ScriptEnvironment, IOblaLioBackgroundScriptEnvironment
    {
        public BackgroundScriptEnvironment(ScriptingContext.Api.IApiContext api)
        {
            CreateNewInterpreter(api);
        }

        private BackgroundScriptDocument _scriptDoc;

        public override IScriptDocument Document => _scriptDoc ?? (_scriptDoc = new BackgroundScriptDocument());

        public override void CreateNewDocument()
        {
            _scriptDoc = new BackgroundScriptDocument();
        }

        public void SetManager(IScriptObjectManager manager)
        {
            ((BackgroundScriptDocument)Document).SetManager(manager);
        }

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
            ActiveConsoleGetter?.Invoke()?.ClearOutput();
        }

        public override void WarningMessage(string message)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ActiveConsoleGetter?.Invoke()?.WriteMessage(message, ScriptEditorMessageType.Warning)));
        }

        public override void ErrorMessage(string message)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ActiveConsoleGetter?.Invoke()?.WriteMessage(message, ScriptEditorMessageType.Error)));
        }

        public override void InformationMessage(string message)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ActiveConsoleGetter?.Invoke()?.WriteMessage(message, ScriptEditorMessageType.Information)));
        }

        public override void OnRecord(IScripter scripter)
        {
        }

        public override void OnEscape()
        {
        }

        /// <summary>
        /// Document whose object manager the environment's owner sets.
        /// </summary>
        private class BackgroundScriptDocument : Melmedex.HistoryTracking.Scripting.ScriptDocument
        {
            public void SetManager(IScriptObjectManager manager)
            {
                Manager = manager;
            }
        }
    }
}
