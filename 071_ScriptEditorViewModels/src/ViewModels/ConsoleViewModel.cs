using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Media;
using InterpreterContracts.Events;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptEditorContracts.ViewModels;
using ScriptingContext;
using ScriptingContext.Api;

namespace ScriptEditorViewModels.ViewModels
{
    /// <summary>
    /// A console tab: an input line, the output of what ran, and an interpreter of its own made by
    /// the scripting context for the API the console uses. The lines entered are kept so that they
    /// can be brought back.
    /// </summary>
    public class ConsoleViewModel : ViewModelBase, IConsoleViewModel
    {
        private readonly List<string> _history = new List<string>();
        private int _historyIndex;
        private IApiContext _apiContext;
        private IInterpreter _interpreter;
        private string _name;
        private bool _outputCode = true;

        public ConsoleViewModel(IScriptEditorViewModel parent, IScriptingContext context, IApiContext apiContext, int index = 0)
        {
            Parent = parent;
            Index = index;
            _apiContext = apiContext;
            _name = $"Console ({index})";
            Output = GetNewOutput();
            IInterpreter interpreter = context.CreateNewInterpreter(apiContext, OnInitializeComplete);
            Line = new LineEditorViewModel(interpreter, parent, apiContext);
            SetInterpreter(interpreter);
            if (!string.IsNullOrEmpty(apiContext?.ConsoleHeader))
            {
                WriteMessage(apiContext.ConsoleHeader, ScriptEditorMessageType.Information);
            }
        }

        public int Index { get; }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                OnPropertyChanged();
            }
        }

        public IApiContext ApiContext
        {
            get => _apiContext;
            set
            {
                if (_apiContext == value)
                {
                    return;
                }
                _apiContext = value;
                if (Line is SyntaxEditorBaseViewModel line && value != null)
                {
                    line.ApiContext = value;
                }
                OnPropertyChanged();
            }
        }

        public IInterpreter Interpreter => _interpreter;

        public ILineEditorViewModel Line { get; }

        public FlowDocument Output { get; private set; }

        public IScriptEditorViewModel Parent { get; }

        public bool OutputCode
        {
            get => _outputCode;
            set
            {
                if (_outputCode == value)
                {
                    return;
                }
                _outputCode = value;
                OnPropertyChanged();
            }
        }

        public FlowDocument GetNewOutput()
        {
            return new FlowDocument { PagePadding = new System.Windows.Thickness(2) };
        }

        /// <summary>
        /// Takes the text of the input line into the history and, when code is shown, into the
        /// output, and empties the line.
        /// </summary>
        public void LogLine()
        {
            string text = Line.Text;
            if (!string.IsNullOrEmpty(text))
            {
                _history.Add(text);
            }
            _historyIndex = _history.Count;
            if (OutputCode)
            {
                WriteMessage(">>> " + text, ScriptEditorMessageType.Code);
            }
            Line.Clear();
        }

        public void ShowNextLine()
        {
            if (_history.Count == 0)
            {
                return;
            }
            _historyIndex = System.Math.Min(_historyIndex + 1, _history.Count);
            Line.SetText(_historyIndex < _history.Count ? _history[_historyIndex] : string.Empty);
        }

        public void ShowPreviousLine()
        {
            if (_history.Count == 0)
            {
                return;
            }
            _historyIndex = System.Math.Max(_historyIndex - 1, 0);
            Line.SetText(_history[_historyIndex]);
        }

        public void WriteMessage(string message, ScriptEditorMessageType type, System.Drawing.Color? customColor = null)
        {
            if (message == null)
            {
                return;
            }
            if (!Output.Dispatcher.CheckAccess())
            {
                Output.Dispatcher.Invoke(() => WriteMessage(message, type, customColor));
                return;
            }
            System.Drawing.Color color = System.Drawing.Color.Black;
            if (customColor.HasValue)
            {
                color = customColor.Value;
            }
            else if (Parent?.MessageColors != null && Parent.MessageColors.TryGetValue(type, out System.Drawing.Color typeColor))
            {
                color = typeColor;
            }
            var run = new Run(message.TrimEnd('\r', '\n'))
            {
                Foreground = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B))
            };
            Output.Blocks.Add(new Paragraph(run) { Margin = new System.Windows.Thickness(0) });
        }

        public void ClearOutput()
        {
            if (!Output.Dispatcher.CheckAccess())
            {
                Output.Dispatcher.Invoke(ClearOutput);
                return;
            }
            Output.Blocks.Clear();
        }

        public void SetInterpreter(IInterpreter interpreter)
        {
            if (interpreter == null || _interpreter == interpreter)
            {
                return;
            }
            if (_interpreter != null)
            {
                _interpreter.OutputGeneratedEvent -= InterpreterOnOutputGeneratedEvent;
            }
            _interpreter = interpreter;
            _interpreter.OutputGeneratedEvent += InterpreterOnOutputGeneratedEvent;
            if (Line is SyntaxEditorBaseViewModel line)
            {
                line.Interpreter = interpreter;
            }
            OnPropertyChanged(nameof(Interpreter));
        }

        private void OnInitializeComplete(IScriptResult result)
        {
            if (result?.HasError == true)
            {
                WriteMessage(result.Error?.Message, ScriptEditorMessageType.Error);
            }
        }

        private void InterpreterOnOutputGeneratedEvent(object sender, OutputGeneratedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Output))
            {
                WriteMessage(e.Output, ScriptEditorMessageType.Output);
            }
            if (!string.IsNullOrEmpty(e.Error))
            {
                WriteMessage(e.Error, ScriptEditorMessageType.Error);
            }
        }
    }
}
