using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using InterpreterContracts.Events;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptEditorContracts.ViewModels;
using ScriptEditorViewModels.HelperTypes;
using ScriptFoundation.Document;
using ScriptFoundation.Services;
using ScriptingContext;
using ScriptingContext.Api;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace ScriptEditorViewModels.ViewModels
{
    /// <summary>
    /// The script workbench: the document and console tabs (each strip ending in an add entry), the
    /// API the new tabs use, and the commands that open, save, run and debug scripts. Each console
    /// runs on an interpreter of its own made by the scripting context; a document runs on the
    /// interpreter of the console that was active when it was made.
    /// </summary>
    public class ScriptEditorViewModel : ViewModelBase, IScriptEditorViewModel
    {
        private readonly Dictionary<IInterpreterVersion, IScriptingContext> _contexts;
        private readonly HashSet<IInterpreter> _watchedInterpreters = new HashSet<IInterpreter>();
        private readonly TabItemWrapperViewModel _addDocumentTab;
        private readonly TabItemWrapperViewModel _addConsoleTab;
        private BindingManager _bindingManager;
        private string _activeApiVersion;
        private IConsoleViewModel _activeConsole;
        private ITabItemWrapperViewModel _activeConsoleTab;
        private IDocumentEditorViewModel _activeDocument;
        private ITabItemWrapperViewModel _activeDocumentTab;
        private bool _enabled = true;
        private string _theme;
        private bool _isDarkTheme;
        private int _nextDocumentIndex = 1;
        private int _nextConsoleIndex = 1;

        public ScriptEditorViewModel(IScriptingContext context, bool initialize = true)
            : this(new Dictionary<IInterpreterVersion, IScriptingContext> { { new InterpreterVersion(2), context } }, initialize)
        {
        }

        public ScriptEditorViewModel(Dictionary<IInterpreterVersion, IScriptingContext> contexts, bool initialize = true)
        {
            _contexts = contexts ?? new Dictionary<IInterpreterVersion, IScriptingContext>();
            Context = _contexts.OrderByDescending(pair => pair.Key).Select(pair => pair.Value).FirstOrDefault();

            MessageColors = new Dictionary<ScriptEditorMessageType, Color>
            {
                { ScriptEditorMessageType.Code, Color.Gray },
                { ScriptEditorMessageType.Error, Color.Red },
                { ScriptEditorMessageType.Warning, Color.DarkOrange },
                { ScriptEditorMessageType.Information, Color.Blue },
                { ScriptEditorMessageType.Output, Color.Black }
            };

            ConsoleTabs = new ObservableCollection<ITabItemWrapperViewModel>();
            DocumentTabs = new ObservableCollection<ITabItemWrapperViewModel>();

            ClearAll = new ScriptCommand(() => ActiveConsole?.ClearOutput(), _ => ActiveConsole != null);
            CloseConsole = new ScriptCommand(() => CloseTab(ActiveConsoleTab), _ => ActiveConsoleTab?.CanClose == true);
            CloseDocument = new ScriptCommand(() => CloseTab(ActiveDocumentTab), _ => ActiveDocumentTab?.CanClose == true);
            DebugScript = new ScriptCommand(DoDebugScript, _ => ActiveDocument != null && !IsRunning);
            MoveUpSpecial = new ScriptCommand(() => ActiveConsole?.ShowPreviousLine(), _ => ActiveConsole != null);
            MoveDownSpecial = new ScriptCommand(() => ActiveConsole?.ShowNextLine(), _ => ActiveConsole != null);
            ExecuteSnippet = new ScriptCommand(DoExecuteLine, _ => ActiveConsole != null && !IsRunning);
            Find = new ScriptCommand(() => ActiveDocument?.RunCommand("Find", null), _ => ActiveDocument != null);
            NewConsole = new ScriptCommand(() => CreateConsole(GetActiveApiContext()), _ => Enabled);
            NewDocument = new ScriptCommand(() => CreateNewDocument(null, GetActiveApiContext()), _ => Enabled);
            OpenFile = new ScriptCommand(DoOpenFile, _ => Enabled);
            OpenSnippets = new ScriptCommand(() => ActiveDocument?.RunCommand("RequestIntelliPromptInsertSnippetSession", null), _ => ActiveDocument != null);
            PlayScript = new ScriptCommand(DoPlayScript, _ => ActiveDocument != null && !IsRunning);
            Replace = new ScriptCommand(() => ActiveDocument?.RunCommand("Replace", null), _ => ActiveDocument != null);
            Save = new ScriptCommand(() => SaveDocument(ActiveDocument), _ => ActiveDocument != null);
            SaveAll = new ScriptCommand(() =>
            {
                foreach (var document in GetDocuments().Where(d => d.IsModified).ToList())
                {
                    SaveDocument(document);
                }
            }, _ => GetDocuments().Any(d => d.IsModified));
            SaveAs = new ScriptCommand(() => SaveDocument(ActiveDocument, true), _ => ActiveDocument != null);
            Step = new ScriptCommand(() => ActiveDocument?.Interpreter?.Continue(), _ => ActiveDocument?.Interpreter?.IsScriptPaused == true);
            StepInto = new ScriptCommand(() => ActiveDocument?.Interpreter?.Continue(), _ => ActiveDocument?.Interpreter?.IsScriptPaused == true);
            StepOutOf = new ScriptCommand(() => ActiveDocument?.Interpreter?.Continue(), _ => ActiveDocument?.Interpreter?.IsScriptPaused == true);
            Stop = new ScriptCommand(() => ActiveDocument?.Interpreter?.Stop(), _ => IsRunning);

            _addConsoleTab = new TabItemWrapperViewModel(null, null, true);
            _addDocumentTab = new TabItemWrapperViewModel(null, null, true);
            ConsoleTabs.Add(_addConsoleTab);
            DocumentTabs.Add(_addDocumentTab);

            if (initialize && Context != null)
            {
                IApiContext apiContext = Context.DefaultApiContext ?? Context.ApiContexts.FirstOrDefault();
                _activeApiVersion = apiContext?.Version?.DisplayName;
                CreateConsole(apiContext);
                CreateNewDocument(null, apiContext);
            }
        }

        public event EventHandler<IConsoleViewModel> ActiveConsoleChanged;
        public event EventHandler<IDocumentEditorViewModel> ActiveDocumentChanged;
        public event EventHandler<IApiContext> ActiveApiChanged;

        /// <summary>
        /// The scripting context of the newest interpreter version the workbench was given.
        /// </summary>
        public IScriptingContext Context { get; }

        public Dictionary<ScriptEditorMessageType, Color> MessageColors { get; }

        #region Properties

        public virtual string ActiveApiVersion
        {
            get => _activeApiVersion;
            set
            {
                if (_activeApiVersion == value)
                {
                    return;
                }
                _activeApiVersion = value;
                OnPropertyChanged();
                IApiContext apiContext = GetActiveApiContext();
                if (apiContext == null)
                {
                    return;
                }
                if (ActiveDocument != null)
                {
                    ActiveDocument.ApiContext = apiContext;
                }
                ActiveApiChanged?.Invoke(this, apiContext);
            }
        }

        public IList<string> ApiVersions =>
            Context?.ApiContexts.Select(c => c.Version?.DisplayName).Where(n => n != null).ToList() ?? new List<string>();

        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                foreach (var tab in ConsoleTabs.Concat(DocumentTabs))
                {
                    tab.Enabled = value;
                }
                OnPropertyChanged();
            }
        }

        public string Theme
        {
            get => _theme;
            set
            {
                if (_theme == value)
                {
                    return;
                }
                _theme = value;
                OnPropertyChanged();
            }
        }

        public bool IsDarkTheme
        {
            get => _isDarkTheme;
            set
            {
                if (_isDarkTheme == value)
                {
                    return;
                }
                _isDarkTheme = value;
                OnPropertyChanged();
            }
        }

        public virtual bool IsJournalRunning => false;

        /// <summary>
        /// The console lines run in; it may be a console of no tab (an environment's own console).
        /// </summary>
        public virtual IConsoleViewModel ActiveConsole
        {
            get => _activeConsole;
            set
            {
                if (_activeConsole == value)
                {
                    return;
                }
                _activeConsole = value;
                ITabItemWrapperViewModel tab = ConsoleTabs.FirstOrDefault(t => t.DataObject == value);
                if (tab != null && tab != _activeConsoleTab)
                {
                    _activeConsoleTab = tab;
                    OnPropertyChanged(nameof(ActiveConsoleTab));
                }
                OnPropertyChanged();
                ActiveConsoleChanged?.Invoke(this, value);
            }
        }

        public virtual ITabItemWrapperViewModel ActiveConsoleTab
        {
            get => _activeConsoleTab;
            set
            {
                if (_activeConsoleTab == value || value != null && value.IsAdd)
                {
                    return;
                }
                _activeConsoleTab = value;
                OnPropertyChanged();
                IConsoleViewModel console = (value as IConsoleTabViewModel)?.Console ?? value?.DataObject as IConsoleViewModel;
                if (console != _activeConsole)
                {
                    _activeConsole = console;
                    OnPropertyChanged(nameof(ActiveConsole));
                    ActiveConsoleChanged?.Invoke(this, console);
                }
            }
        }

        /// <summary>
        /// The document scripts run from; it may be a document of no tab (an environment's own
        /// document).
        /// </summary>
        public virtual IDocumentEditorViewModel ActiveDocument
        {
            get => _activeDocument;
            set
            {
                if (_activeDocument == value)
                {
                    return;
                }
                ITabItemWrapperViewModel tab = DocumentTabs.FirstOrDefault(t => t.DataObject == value);
                if (tab != null)
                {
                    ActiveDocumentTab = tab;
                    return;
                }
                _activeDocument = value;
                OnPropertyChanged();
                ActiveDocumentChanged?.Invoke(this, value);
            }
        }

        public virtual ITabItemWrapperViewModel ActiveDocumentTab
        {
            get => _activeDocumentTab;
            set
            {
                if (_activeDocumentTab == value || value != null && value.IsAdd)
                {
                    return;
                }
                _activeDocumentTab = value;
                _activeDocument = value?.DataObject as IDocumentEditorViewModel;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ActiveDocument));
                OnActiveDocumentTabChanged(value);
            }
        }

        public ObservableCollection<ITabItemWrapperViewModel> ConsoleTabs { get; }

        public ObservableCollection<ITabItemWrapperViewModel> DocumentTabs { get; }

        public ScriptFoundation.Services.IServiceProvider ServiceProvider =>
            ActiveDocument?.ApiContext?.ServiceProvider ?? GetActiveApiContext()?.ServiceProvider;

        #endregion

        public IEditorCommandCollection DocumentEditorCommandCollection { get; set; }
        public IEditorCommandCollection LineEditorCommandCollection { get; set; }
        public ICommand ClearAll { get; set; }
        public ICommand CloseConsole { get; set; }
        public ICommand CloseDocument { get; set; }
        public ICommand DebugScript { get; set; }
        public ICommand MoveUpSpecial { get; set; }
        public ICommand MoveDownSpecial { get; set; }
        public ICommand ExecuteSnippet { get; set; }
        public ICommand Find { get; set; }
        public ICommand NewConsole { get; set; }
        public ICommand NewDocument { get; set; }
        public ICommand OpenFile { get; set; }
        public ICommand OpenSnippets { get; set; }
        public ICommand PlayScript { get; set; }
        public ICommand Replace { get; set; }
        public ICommand Save { get; set; }
        public ICommand SaveAll { get; set; }
        public ICommand SaveAs { get; set; }
        public ICommand Step { get; set; }
        public ICommand StepInto { get; set; }
        public ICommand StepOutOf { get; set; }
        public ICommand Stop { get; set; }

        private bool IsRunning => ActiveDocument?.Interpreter?.IsScriptRunning == true;

        private BindingManager Bindings => _bindingManager ?? (_bindingManager = new BindingManager(Context?.CommandBindingsPath));

        /// <summary>
        /// The API context named by ActiveApiVersion, else the scripting context's default one.
        /// </summary>
        public IApiContext GetActiveApiContext()
        {
            if (Context == null)
            {
                return null;
            }
            return Context.ApiContexts.FirstOrDefault(c => c.Version?.DisplayName == ActiveApiVersion)
                   ?? Context.DefaultApiContext
                   ?? Context.ApiContexts.FirstOrDefault();
        }

        /// <summary>
        /// Choosing the add entry of a strip makes a new console or document instead of showing it.
        /// </summary>
        public bool AllowTabChange(ITabItemWrapperViewModel item)
        {
            if (item == null || !item.IsAdd)
            {
                return Enabled;
            }
            if (Enabled)
            {
                if (item == _addConsoleTab)
                {
                    CreateConsole(GetActiveApiContext());
                }
                else
                {
                    CreateNewDocument(null, GetActiveApiContext());
                }
            }
            return false;
        }

        public virtual void CloseTab(ITabItemWrapperViewModel tab, bool promptSave = true)
        {
            if (tab == null || !tab.CanClose)
            {
                return;
            }
            if (promptSave && tab.DataObject is IDocumentEditorViewModel document && document.IsModified)
            {
                var answer = System.Windows.MessageBox.Show(
                    $"Save changes to {document.Name}?", "Script Editor",
                    System.Windows.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Question);
                if (answer == System.Windows.MessageBoxResult.Cancel)
                {
                    return;
                }
                if (answer == System.Windows.MessageBoxResult.Yes && !SaveDocument(document))
                {
                    return;
                }
            }

            bool isConsole = ConsoleTabs.Contains(tab);
            ObservableCollection<ITabItemWrapperViewModel> tabs = isConsole ? ConsoleTabs : DocumentTabs;
            int index = tabs.IndexOf(tab);
            if (index < 0)
            {
                return;
            }
            tabs.RemoveAt(index);
            tab.IsClosed = true;

            ITabItemWrapperViewModel next = tabs.Where(t => !t.IsAdd).ElementAtOrDefault(Math.Max(0, Math.Min(index, tabs.Count(t => !t.IsAdd) - 1)));
            if (isConsole)
            {
                if (ActiveConsoleTab == tab)
                {
                    ActiveConsoleTab = next;
                }
            }
            else if (ActiveDocumentTab == tab)
            {
                ActiveDocumentTab = next;
            }
        }

        public virtual void CreateConsole(IApiContext context)
        {
            context = context ?? GetActiveApiContext();
            var console = new ConsoleViewModel(this, Context, context, _nextConsoleIndex++);
            WatchInterpreter(console.Interpreter);
            var tab = new TabItemWrapperViewModel(console, null);
            ConsoleTabs.Insert(ConsoleTabs.IndexOf(_addConsoleTab), tab);
            ActiveConsoleTab = tab;
        }

        /// <summary>
        /// A new document shows the file at path when one is given; it runs on the interpreter of the
        /// active console, made first when there is none.
        /// </summary>
        public virtual void CreateNewDocument(string path, IApiContext context)
        {
            context = context ?? GetActiveApiContext();
            if (ActiveConsole == null)
            {
                CreateConsole(context);
            }
            var document = new DocumentEditorViewModel(ActiveConsole.Interpreter, this, context, _nextDocumentIndex++);
            if (!string.IsNullOrEmpty(path))
            {
                document.Text = File.ReadAllText(path);
                document.Path = path;
                document.Name = System.IO.Path.GetFileName(path);
                document.IsModified = false;
            }
            var tab = new TabItemWrapperViewModel(document, null);
            DocumentTabs.Insert(DocumentTabs.IndexOf(_addDocumentTab), tab);
            ActiveDocumentTab = tab;
        }

        public ICommand GetCommand(string name)
        {
            switch (name)
            {
                case nameof(ClearAll): return ClearAll;
                case nameof(CloseConsole): return CloseConsole;
                case nameof(CloseDocument): return CloseDocument;
                case nameof(DebugScript): return DebugScript;
                case nameof(MoveUpSpecial): return MoveUpSpecial;
                case nameof(MoveDownSpecial): return MoveDownSpecial;
                case nameof(ExecuteSnippet): return ExecuteSnippet;
                case nameof(Find): return Find;
                case nameof(NewConsole): return NewConsole;
                case nameof(NewDocument): return NewDocument;
                case nameof(OpenFile): return OpenFile;
                case nameof(OpenSnippets): return OpenSnippets;
                case nameof(PlayScript): return PlayScript;
                case nameof(Replace): return Replace;
                case nameof(Save): return Save;
                case nameof(SaveAll): return SaveAll;
                case nameof(SaveAs): return SaveAs;
                case nameof(Step): return Step;
                case nameof(StepInto): return StepInto;
                case nameof(StepOutOf): return StepOutOf;
                case nameof(Stop): return Stop;
                default: return null;
            }
        }

        public ICollection<IConsoleViewModel> GetConsoles()
        {
            return ConsoleTabs.Select(t => t.DataObject).OfType<IConsoleViewModel>().ToList();
        }

        public IDocumentEditorViewModel GetDocument(IDocument id)
        {
            return GetDocuments().FirstOrDefault(d => d.Current == id);
        }

        public IList<ICommandBinding> GetDocumentCommandBindings()
        {
            return Bindings.CommandBindings.Where(b => b.Type == null || b.Type == "Document").ToList();
        }

        public ICollection<IDocumentEditorViewModel> GetDocuments()
        {
            return DocumentTabs.Select(t => t.DataObject).OfType<IDocumentEditorViewModel>().ToList();
        }

        public IList<ICommandBinding> GetLineCommandBindings()
        {
            return Bindings.CommandBindings.Where(b => b.Type == null || b.Type == "Line").ToList();
        }

        public IList<IContextMenuItem> GetDocumentContextMenuItems()
        {
            return new List<IContextMenuItem>
            {
                new ContextMenuItem("CutToClipboard", "Cut"),
                new ContextMenuItem("CopyToClipboard", "Copy"),
                new ContextMenuItem("PasteFromClipboard", "Paste"),
                new ContextMenuItem("CommentLines", "Comment Lines"),
                new ContextMenuItem("UncommentLines", "Uncomment Lines")
            };
        }

        public IList<IContextMenuItem> GetLineContextMenuItems()
        {
            return new List<IContextMenuItem>
            {
                new ContextMenuItem("CutToClipboard", "Cut"),
                new ContextMenuItem("CopyToClipboard", "Copy"),
                new ContextMenuItem("PasteFromClipboard", "Paste")
            };
        }

        /// <summary>
        /// Shows an error of a run in the active console and marks it in the document that ran.
        /// </summary>
        public void HandleResults(IScriptResult results)
        {
            if (results == null)
            {
                return;
            }
            if (results.HasError)
            {
                ActiveConsole?.WriteMessage(results.Error?.Message, ScriptEditorMessageType.Error);
                if (ActiveDocument != null && results.Error?.Span != null)
                {
                    ActiveDocument.ErrorNode = ActiveDocument.GetScope()?.GetInnerExpression(results.Error.Span.Start);
                }
            }
            else if (results.Value != null)
            {
                ActiveConsole?.WriteMessage(results.Value.ToString(), ScriptEditorMessageType.Output);
            }
        }

        public bool TryGetExecutingNode(out INode node)
        {
            node = null;
            IInterpreter interpreter = ActiveDocument?.Interpreter;
            return interpreter != null && interpreter.TryGetExecutingNode(out node);
        }

        public virtual bool SaveDocument(IDocumentEditorViewModel doc, bool saveAs = false)
        {
            if (doc == null)
            {
                return false;
            }
            string path = doc.Path;
            if (saveAs || string.IsNullOrEmpty(path))
            {
                var dialog = new Microsoft.Win32.SaveFileDialog
                {
                    FileName = doc.Name,
                    DefaultExt = ".py",
                    Filter = "Python scripts (*.py)|*.py|All files (*.*)|*.*"
                };
                if (dialog.ShowDialog() != true)
                {
                    return false;
                }
                path = dialog.FileName;
            }
            File.WriteAllText(path, doc.Text ?? string.Empty);
            doc.Path = path;
            doc.Name = System.IO.Path.GetFileName(path);
            doc.IsModified = false;
            return true;
        }

        public void ShowCurrentLine()
        {
            if (ActiveDocument != null && TryGetExecutingNode(out INode node))
            {
                ActiveDocument.ExecutingNode = node;
            }
        }

        public virtual void OnBreakPointToggled(int line)
        {
        }

        public virtual IdentifierType GetIdentifierType(string name)
        {
            return ActiveConsole?.Interpreter?.GetIdentifierType(name) ?? default(IdentifierType);
        }

        #region Running

        /// <summary>
        /// Runs the text of the active console's input line.
        /// </summary>
        protected virtual void DoExecuteLine()
        {
            IConsoleViewModel console = ActiveConsole;
            if (console?.Interpreter == null)
            {
                return;
            }
            string text = console.Line.Text;
            console.LogLine();
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            HandleResults(console.Interpreter.RunCommand(text));
        }

        protected virtual void DoPlayScript()
        {
            IDocumentEditorViewModel document = ActiveDocument;
            if (document?.Interpreter == null)
            {
                return;
            }
            document.ErrorNode = null;
            WatchInterpreter(document.Interpreter);
            IDocumentScope scope = document.GetScope();
            if (scope != null)
            {
                document.Interpreter.RunScript(scope);
            }
        }

        protected virtual void DoDebugScript()
        {
            IDocumentScope scope = ActiveDocument?.GetScope();
            if (scope == null)
            {
                return;
            }
            ActiveDocument.ErrorNode = null;
            DoDebugScript(scope);
        }

        protected virtual Task<IScriptResult> DoDebugScript(IDocumentScope scope)
        {
            IInterpreter interpreter = ActiveDocument?.Interpreter ?? ActiveConsole?.Interpreter;
            if (interpreter == null)
            {
                return Task.FromResult<IScriptResult>(null);
            }
            WatchInterpreter(interpreter);
            return interpreter.DebugScript(scope);
        }

        protected virtual void DoOpenFile()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                DefaultExt = ".py",
                Filter = "Python scripts (*.py)|*.py|All files (*.*)|*.*"
            };
            if (dialog.ShowDialog() == true)
            {
                CreateNewDocument(dialog.FileName, GetActiveApiContext());
            }
        }

        /// <summary>
        /// A finished run clears the executing mark and shows its result.
        /// </summary>
        protected virtual void OnScriptFinished(IScriptResult result)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.ExecutingNode = null;
            }
            HandleResults(result);
        }

        protected virtual void OnActiveDocumentTabChanged(ITabItemWrapperViewModel newDocument)
        {
            IDocumentEditorViewModel document = newDocument?.DataObject as IDocumentEditorViewModel;
            if (document?.ApiContext?.Version?.DisplayName != null)
            {
                _activeApiVersion = document.ApiContext.Version.DisplayName;
                OnPropertyChanged(nameof(ActiveApiVersion));
            }
            ActiveDocumentChanged?.Invoke(this, document);
        }

        protected virtual void InterpreterOnScriptCompleteEvent(object sender, ScriptCompleteEventArgs scriptCompleteEventArgs)
        {
            OnScriptFinished(scriptCompleteEventArgs?.Result);
        }

        private void InterpreterOnScriptPausedEvent(object sender, ScriptDebugEventArgs e)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.ExecutingNode = e.CurrentStatement;
            }
        }

        private void WatchInterpreter(IInterpreter interpreter)
        {
            if (interpreter == null || !_watchedInterpreters.Add(interpreter))
            {
                return;
            }
            interpreter.ScriptCompleteEvent += InterpreterOnScriptCompleteEvent;
            interpreter.ScriptPausedEvent += InterpreterOnScriptPausedEvent;
        }

        #endregion
    }
}
