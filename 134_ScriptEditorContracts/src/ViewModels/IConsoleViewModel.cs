/*
 * A console pane contract: a line editor for input, a WPF FlowDocument for output, and the API
 * context and interpreter it works with, with property change notification. Messages are written
 * with a ScriptEditorMessageType and an optional custom color.
 */
using InterpreterContracts.Interpreter;
using ScriptingContext.Api;
using System.ComponentModel;
using System.Windows.Documents;

namespace ScriptEditorContracts.ViewModels
{
    public interface IConsoleViewModel : ITabDataViewModel, INotifyPropertyChanged
    {
        IApiContext ApiContext { get; set; }
        IInterpreter Interpreter { get; }
        ILineEditorViewModel Line { get; }
        FlowDocument Output { get; }
        IScriptEditorViewModel Parent { get; }
        bool OutputCode { get; set; }
        FlowDocument GetNewOutput();
        void LogLine();
        void ShowNextLine();
        void ShowPreviousLine();
        /// <summary>
        /// customColor is nullable and defaults to null when omitted.
        /// </summary>
        void WriteMessage(string message, ScriptEditorMessageType type, System.Drawing.Color? customColor = null);
        void ClearOutput();
        /// <summary>
        /// Interpreter has no setter in this contract, so SetInterpreter is the only member here
        /// that changes it.
        /// </summary>
        void SetInterpreter(IInterpreter interpreter);
    }
}
