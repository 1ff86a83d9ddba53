/*
 * Hosts a Python SyntaxEditor that keeps one editor document per view model and swaps documents
 * when the DataContext changes, saving and restoring each document's selection on the way. Each
 * document gets its own language instance, whose completion, parameter info, quick info, snippet,
 * mouse, delimiter and tagger services are replaced by ones built around its view model. Text,
 * selection, focus, cut/copy and paste events flow up to the view model. The view model's property
 * changes and ExecuteCommandEvent flow down: a command name is looked up first in CustomCommands,
 * then among the editor's built-in commands, then on the view model. The _settingText flag keeps a
 * Text change that the editor itself reported from being written back into the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Languages.Python;
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Text.Languages.Python.Reflection;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.Events;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.ActiproExtensions.Providers;
using ScriptEditorControls.ActiproExtensions.Tags;
using ScriptEditorControls.HelperTypes;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;
using ScriptFoundation.Commands;
using ScriptFoundation.Controls;
using ScriptFoundation.Source;

namespace ScriptEditorControls.ActiproExtensions.Editors
{
    using CustomCommand = Melmedex.Toolkit.Wpf.Extensions.Helpers.DelegateCommand;

    /// <summary>
    /// Abstract base: subclasses inherit the document map, the named command table and all event
    /// wiring set up in the constructor.
    /// </summary>
    public abstract class CustomSyntaxEditorBase : SyntaxEditor, IFocusControl
    {
        /// <summary>
        /// Each CreateDocument call overwrites these provider fields, so they hold the services of
        /// the most recently created document.
        /// </summary>
        private CustomCompletionProvider _completionProvider;
        /// <summary>
        /// Time of the last AddBracket insert. OnDocumentTextChanging cancels a typed '(' within
        /// 500 ms of it, and MinValue lets the first '(' through.
        /// </summary>
        private DateTime _lastIntellisenseCommit = DateTime.MinValue;
        private CustomDelimiterAutoCompleter _delimiterAutoCompleter;
        /// <summary>
        /// Set by the first Initialize call: key bindings and the context menu are built from that
        /// first view model only, and OnDocumentTextChanging ignores edits until it is set.
        /// </summary>
        private bool _initialized;
        private CustomParameterInfoProvider _parameterInfoProvider;
        /// <summary>
        /// True while OnDocumentTextChanged is reporting a snapshot to the view model, so the view
        /// model's resulting "Text" notification is not applied back to the document.
        /// </summary>
        private bool _settingText;
        private CustomSnippetProvider _snippetProvider;
        private CustomSnippetTemplateSessionEventSink _snippetTemplateProvider;
        /// <summary>
        /// One document per view model, created on its first DataContext assignment and reused when
        /// it returns, so each document keeps its own indicators and state across switches.
        /// </summary>
        protected Dictionary<ISyntaxEditorBaseViewModel, IEditorDocument> DocumentMap { get; } =
            new Dictionary<ISyntaxEditorBaseViewModel, IEditorDocument>();

        /// <summary>
        /// Last selection of each document, captured when the editor switches away from it and
        /// reapplied when it comes back.
        /// </summary>
        protected Dictionary<IEditorDocument, TextSnapshotRange>
            DocumentLocationMap { get; } = new Dictionary<IEditorDocument, TextSnapshotRange>();

        /// <summary>
        /// Subscribes the editor to its own selection, document, text, DataContext, focus and key
        /// events, so every handler below is live from construction on.
        /// </summary>
        protected CustomSyntaxEditorBase()
        {
            ViewSelectionChanged += OnViewSelectionChanged;
            DocumentChanged += OnDocumentChanged;
            DocumentTextChanged += OnDocumentTextChanged;
            DocumentTextChanging += OnDocumentTextChanging;
            DataContextChanged += OnDataContextChanged;
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
            PreviewKeyDown += OnPreviewKeyDown;

            // Commands reachable by name through OnRunCommand. Every entry reports it can execute,
            // and the parameterless actions ignore the command parameter.
            CustomCommands = new Dictionary<string, ICommand>
            {
                {
                    "ExecuteSnippet",
                    new CustomCommand(ExecuteSnippet, o => true)
                },
                {
                    "TextChange",
                    new CustomCommand(TextChange, o => true)
                },
                {
                    "DeleteWord", new CustomCommand(o => DeleteWord(), o => true)
                },
                {
                    "SetSelection", new CustomCommand(SetSelection, o => true)
                },
                {
                    "SelectLine", new CustomCommand(SelectLine, o => true)
                },
                {
                    "OpenIntellisense", new CustomCommand(OpenIntellisense, o => true)
                },
                {
                    "MarkLocation", new CustomCommand(o => MarkLocation(), o => true)
                },
                {
                    "RemoveMark", new CustomCommand(o => RemoveMark(), o => true)
                },
                {
                    "MoveToMark", new CustomCommand(o => MoveToMark(), o => true)
                },
                {
                    "MoveToImportEnd", new CustomCommand(o => MoveToImportEnd(), o => true)
                },
                {
                    "AdvanceSnippetDeclaration", new CustomCommand(o => AdvanceSnippet(), o => true)
                },
                {
                    "AddBracket", new CustomCommand(AddBracket, o => true)
                },
                {
                    "OpenSnippet", new CustomCommand(OpenSnippet, o => true)
                },
                {
                    "SetBreakPoints", new CustomCommand(SetBreakPoints, o => true)
                },
                {
                    "CancelSnippet", new CustomCommand(o => CancelSnippet(), o => true)
                },
                {
                    "MoveDownSpecial", new CustomCommand(o => MoveDownSpecial(), o => true)
                },
                {
                    "MoveUpSpecial", new CustomCommand(o => MoveUpSpecial(), o => true)
                },
                {
                    "ToggleBreakpoint", new CustomCommand(ToggleBreakpoint, o => true)
                }
            };

            // Every registered highlighting style is set to Consolas. If there is no view or
            // registry yet, the constructor stops here and the styles keep their defaults.
            var highlightingStyles = ActiveView?.HighlightingStyleRegistry?.HighlightingStyles;
            if (highlightingStyles == null) return;
            foreach (var highlightingStyle in highlightingStyles) highlightingStyle.FontFamilyName = "Consolas";
        }

        protected Dictionary<string, ICommand> CustomCommands { get; }

        /// <summary>
        /// Null whenever the DataContext does not implement the view-model interface, which is why
        /// most handlers check it first.
        /// </summary>
        private ISyntaxEditorBaseViewModel ViewModel => DataContext as ISyntaxEditorBaseViewModel;

        /// <summary>
        /// Uses the parameter as a zero-based line index when it is an int; otherwise it uses the
        /// selection's start line, or 0 with no selection.
        /// </summary>
        public void ToggleBreakpoint(object obj)
        {
            var line = obj is int o1 ? o1 : (ActiveView?.Selection?.StartPosition.Line ?? 0);

            // Get the line
            if (ActiveView?.CurrentSnapshot?.Lines == null || line >= ActiveView.CurrentSnapshot.Lines.Count) return;
            var viewLine = ActiveView.CurrentSnapshot.Lines[line];
            // Every breakpoint whose range, translated to the current snapshot, overlaps this line
            // is removed. A new one is added only when the removal count is 0, so a line with a
            // breakpoint loses it and an empty line gains one.
            if (viewLine == null) return;

            // Toggle the breakpoint
            if ((Document?.IndicatorManager?.Breakpoints?.RemoveAll(tr =>
                     tr?.VersionRange != null &&
                     tr.VersionRange.Translate(ActiveView.CurrentSnapshot)
                         .IntersectsWith(viewLine.SnapshotRange))) == 0)
                DebuggingHelper.ToggleBreakpoint(viewLine.SnapshotRange);
            // Reported after either branch. When the document or indicator manager is missing,
            // RemoveAll yields null rather than 0, so nothing is toggled, but the view model is
            // still told.
            ViewModel?.OnBreakPointToggled(line);
        }

        /// <summary>
        /// Wraps the editor's arguments in the contract type and gives them to the view model
        /// before the base handling runs.
        /// </summary>
        protected override void OnCutCopyDrag(ActiproSoftware.Windows.Controls.SyntaxEditor.CutCopyDragEventArgs e)
        {
            if (e == null) return;
            ViewModel?.OnCutCopyPaste(new CutCopyDragEventArgs(e));
            base.OnCutCopyDrag(e);
        }

        /// <summary>
        /// Detaches from the old view model, shows the new view model's document (creating it on
        /// first use), restores that document's saved selection and attaches handlers to the new
        /// view model.
        /// </summary>
        protected virtual void OnDataContextChanged(object sender,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The old view model's PropertyChanged, ActivatedEvent and ExecuteCommandEvent handlers
            // are detached here.
            if (dependencyPropertyChangedEventArgs.OldValue is ISyntaxEditorBaseViewModel oldVm)
            {
                oldVm.PropertyChanged -= OnDataContextPropertyChanged;
                oldVm.ActivatedEvent -= OnDocumentActivated;
                oldVm.ExecuteCommandEvent -= OnRunCommand;
            }

            // A DataContext that is not a view model leaves the current document shown and no
            // handlers attached.
            if (!(dependencyPropertyChangedEventArgs.NewValue is ISyntaxEditorBaseViewModel newVm)) return;

            // Get or create the document
            if (!DocumentMap.TryGetValue(newVm, out var document))
                DocumentMap[newVm] = document = CreateDocument(newVm);

            // Save the current selection location and remove the current document
            if (Document != null)
                if (ActiveView?.Selection != null)
                    DocumentLocationMap[Document] = ActiveView.Selection.SnapshotRange;
            // Assigning Document resets the view's selection, which is why the outgoing range is
            // saved before this line and the incoming one is translated and reapplied after it.
            Document = document;

            // If there's a document, apply the last selection, note that the
            // ranges need to be converted to text ranges since the underlying
            // snapshot has changed at this point since the document and selection
            // are reset in here (blargh).
            if (document != null &&
                DocumentLocationMap.TryGetValue(document, out var range))
                if (ActiveView?.Selection != null)
                    ActiveView.Selection.TextRange =
                        range.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default).TextRange;

            // Only the first call builds bindings and the menu; later calls return at once.
            Initialize(newVm);
            newVm.PropertyChanged += OnDataContextPropertyChanged;
            // Removing before adding keeps at most one subscription of each handler even if the
            // same view model is assigned again.
            newVm.ActivatedEvent -= OnDocumentActivated;
            newVm.ActivatedEvent += OnDocumentActivated;
            newVm.ExecuteCommandEvent -= OnRunCommand;
            newVm.ExecuteCommandEvent += OnRunCommand;

            // Force everything to refresh
            if (Document?.CurrentSnapshot != null)
                newVm.OnDocumentChanged(new ScriptSnapshot(Document.CurrentSnapshot, null));
        }

        /// <summary>
        /// Applies view-model property changes to the editor only when that view model's document
        /// is the one shown. Any exception thrown while applying them is swallowed.
        /// </summary>
        protected virtual void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs == null || ViewModel == null) return;

            try
            {
                if (!DocumentMap.TryGetValue(ViewModel, out var document) || document != Document) return;
                switch (propertyChangedEventArgs.PropertyName)
                {
                    // The view model's source span is converted to a text range in the active view
                    // and becomes the selection.
                    case "CurrentSelection":
                        if (ActiveView?.Selection != null)
                            ActiveView.Selection.TextRange =
                                LocationHelper.GetTextRange(ViewModel.CurrentSelection, ActiveView);
                        break;
                    case "Text":
                        // Skipped while the editor is itself reporting a change; otherwise the
                        // text would be set back onto the document it came from.
                        if (_settingText) break;
                        document.SetText(ViewModel.Text);
                        break;
                    case "Focus":
                        // Nothing happens when the view model's flag already matches the editor's
                        // focus state.
                        if (ViewModel.Focused == IsFocused) return;
                        if (ViewModel.Focused) Focus();
                        else ViewModel.Focused = true;
                        break;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Every newly assigned document has automatic tab-to-space conversion switched on.
        /// </summary>
        protected virtual void OnDocumentChanged(object sender, EditorDocumentChangedEventArgs editorDocumentChangedEventArgs)
        {
            if (editorDocumentChangedEventArgs?.NewValue == null) return;
            editorDocumentChangedEventArgs.NewValue.AutoConvertTabsToSpaces = true;
        }

        /// <summary>
        /// Gives the view model a wrapped copy of the paste or drop arguments before the base
        /// handling runs.
        /// </summary>
        protected override void OnPasteDragDrop(PasteDragDropEventArgs e)
        {
            if (e == null) return;
            ViewModel?.OnPasteDrop(new PasteDropEventArgs(e));
            base.OnPasteDragDrop(e);
        }

        /// <summary>
        /// Inserts the character at the caret with the delimiter auto-completer forced on,
        /// restoring its previous ForceComplete value in the finally block even if the insert
        /// throws. With no auto-completer the character is inserted plainly and no commit time is
        /// recorded; non-char parameters do nothing.
        /// </summary>
        private void AddBracket(object obj)
        {
            if (obj is char ch)
            {
                if (_delimiterAutoCompleter == null)
                {
                    TextChange(new global::ScriptFoundation.Commands.InsertText(new NullLocation(), ch.ToString()));
                    return;
                }

                var forceComplete = _delimiterAutoCompleter.ForceComplete;
                _delimiterAutoCompleter.ForceComplete = true;
                try
                {
                    TextChange(new global::ScriptFoundation.Commands.InsertText(new NullLocation(), ch.ToString()));
                    // For example, a '(' typed 200 ms after this insert is cancelled by
                    // OnDocumentTextChanging, while one typed 600 ms later goes through.
                    _lastIntellisenseCommit = DateTime.Now;
                }
                finally
                {
                    if (_delimiterAutoCompleter != null) _delimiterAutoCompleter.ForceComplete = forceComplete;
                }
            }
        }

        /// <summary>
        /// Pushes a synthetic Tab PreviewKeyDown through the input manager, which reaches
        /// OnPreviewKeyDown and lets the snippet sink move to the next field. Nothing happens
        /// without an active snippet session or an active input source.
        /// </summary>
        private void AdvanceSnippet()
        {
            if (_snippetTemplateProvider?.IsActive != true) return;
            if (Keyboard.PrimaryDevice?.ActiveSource == null) return;
            var args = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab)
            {
                RoutedEvent = PreviewKeyDownEvent
            };
            InputManager.Current.ProcessInput(args);
        }

        private void CancelSnippet()
        {
            _snippetTemplateProvider?.Cancel();
        }

        /// <summary>
        /// Parameter info is refreshed each time a completion session opens.
        /// </summary>
        private void CompletionProviderOnSessionOpening(object sender, ICompletionSession e)
        {
            _parameterInfoProvider?.Refresh();
        }

        /// <summary>
        /// Builds a Python language whose IntelliPrompt, snippet, mouse and delimiter services are
        /// replaced by view-model-aware ones, adds word-highlight and classification taggers, and
        /// wraps the view model's text in a new document.
        /// </summary>
        private IEditorDocument CreateDocument(ISyntaxEditorBaseViewModel vm)
        {
            // Create the language
            var syntaxLanguage = new PythonSyntaxLanguage();

            // Remove some items
            syntaxLanguage.UnregisterService<PythonCompletionProvider>();
            syntaxLanguage.UnregisterService<PythonParameterInfoProvider>();
            syntaxLanguage.UnregisterService<PythonQuickInfoProvider>();
            syntaxLanguage.UnregisterService<ICodeSnippetProvider>();
            syntaxLanguage.UnregisterService<ICodeSnippetTemplateSessionEventSink>();
            syntaxLanguage.UnregisterService<IEditorViewMouseInputEventSink>();

            // Create the providers needed help with the session event sink
            _completionProvider = new CustomCompletionProvider(vm);
            _completionProvider.SessionOpening += CompletionProviderOnSessionOpening;

            _parameterInfoProvider = new CustomParameterInfoProvider(vm);
            // The snippet session sink is given the completion provider created just above, so it
            // must be constructed after it.
            _snippetTemplateProvider = new CustomSnippetTemplateSessionEventSink(_completionProvider);
            _snippetProvider = new CustomSnippetProvider(vm);
            _delimiterAutoCompleter = new CustomDelimiterAutoCompleter();

            // Replace them
            syntaxLanguage.RegisterService<IParameterInfoProvider>(_parameterInfoProvider);
            syntaxLanguage.RegisterService<ICompletionProvider>(_completionProvider);
            syntaxLanguage.RegisterService<IQuickInfoProvider>(new CustomQuickInfoProvider(vm));
            syntaxLanguage.RegisterService<ICodeSnippetProvider>(_snippetProvider);
            syntaxLanguage.RegisterService<ICodeSnippetTemplateSessionEventSink>(_snippetTemplateProvider);
            syntaxLanguage.RegisterService(new CustomMouseEventSink(vm));
            syntaxLanguage.RegisterService<IDelimiterAutoCompleter>(_delimiterAutoCompleter);

            // Register some taggers
            syntaxLanguage.RegisterService(new TextViewTaggerProvider<CustomWordHighlightTagger>(typeof(CustomWordHighlightTagger)));

            var codeDocumentTaggerProvider = new CodeDocumentTaggerProvider<CustomClassificationTagger>(
                typeof(CustomClassificationTagger));
            syntaxLanguage.RegisterService(codeDocumentTaggerProvider);

            // Update the search paths
            var project = syntaxLanguage.GetService<IProject>();
            // The view model's search paths are added to this language's own project, and only
            // when both lists exist.
            if (vm.ApiContext.SearchPaths != null && project?.SearchPaths != null)
                foreach (var searchPath in vm.ApiContext.SearchPaths)
                    project.SearchPaths.Add(searchPath);

            // Create the document
            var document = new EditorDocument
            {
                Language = syntaxLanguage,
                Text = vm.Text
            };

            // Add a view model to the tagger
            if (codeDocumentTaggerProvider.GetTagger<IClassificationTag>(document) is CustomClassificationTagger tagger)
                tagger.ViewModel = vm;

            // The classification tagger was given the view model before returning, so it can
            // consult it from the first classification pass.
            return document;
        }

        /// <summary>
        /// Deletes the word at the caret only when it consists entirely of word characters. For
        /// example, "count1" is deleted, while "(" or "a.b" is left alone, and an empty word does
        /// not match.
        /// </summary>
        private void DeleteWord()
        {
            if (ActiveView == null || Document == null) return;
            var word = ActiveView.GetCurrentWordText() ?? string.Empty;
            if (Regex.Match(word, @"^\w+$").Success)
                Document.DeleteText(TextChangeTypes.AutoComplete, ActiveView.GetCurrentWordTextRange());
        }

        /// <summary>
        /// Converts the contract snippet into the editor's snippet type and opens a template
        /// session in the active view. Other parameter types, or a failed conversion, are ignored.
        /// </summary>
        private void ExecuteSnippet(object o)
        {
            if (!(o is ScriptingContext.Snippets.ICodeSnippet snippet)) return;

            var internalSnippet = SnippetHelper.GetInternal(snippet);
            if (internalSnippet == null) return;

            var session = new CodeSnippetTemplateSession { CodeSnippet = internalSnippet };
            session.Open(ActiveView);
        }

        /// <summary>
        /// A NullLocation, or no active view, means the caret: the selection's start offset, or 0
        /// when there is no selection.
        /// </summary>
        private int GetOffsetOrCurrent(ISourceLocation location)
        {
            return location is NullLocation || ActiveView == null
                ? ActiveView?.Selection?.StartOffset ?? 0
                : location.GetOffset(ActiveView);
        }

        /// <summary>
        /// A NullSpan, or no active view, means the current selection's range, or TextRange.Deleted
        /// when there is no view or selection.
        /// </summary>
        private TextRange GetRangeOrCurrent(ISourceSpan span)
        {
            return span is NullSpan || ActiveView == null
                ? ActiveView?.Selection?.TextRange ?? TextRange.Deleted
                : LocationHelper.GetTextRange(span, ActiveView);
        }

        /// <summary>
        /// Clears any existing input bindings and rebuilds them from the first view model's binding
        /// list, then builds the context menu; the _initialized flag makes later view models reuse
        /// these.
        /// </summary>
        private void Initialize(ISyntaxEditorBaseViewModel newVm)
        {
            if (_initialized) return;
            _initialized = true;
            InputBindings.Clear();
            foreach (var binding in newVm.GetCommandBindings())
            {
                // Entries without a key or a command name are skipped rather than bound.
                if (binding == null ||
                    binding.Key == Key.None ||
                    binding.CommandName == null) continue;

                // A name is resolved against the view model's commands first, then against the
                // editor's built-in commands; a name that resolves to neither gets no binding.
                var command = newVm.GetCommand(binding.CommandName) ??
                              EditorCommands.GetAll()?.FirstOrDefault(c => c?.Name == binding.CommandName);

                if (command != null) InputBindings.Add(new KeyBinding(command, binding.Key, binding.ModifierKeys));
            }

            InitializeContextMenu(newVm);
        }

        /// <summary>
        /// A null entry in the item list becomes a separator, and entries whose command cannot be
        /// resolved are dropped. A null item list leaves the current ContextMenu untouched.
        /// </summary>
        private void InitializeContextMenu(ISyntaxEditorBaseViewModel vm)
        {
            var items = vm?.GetContextMenuItems();
            if (items == null) return;
            ContextMenu = new ContextMenu();

            foreach (var item in items)
            {
                if (item == null)
                {
                    ContextMenu.Items.Add(new Separator());
                    continue;
                }

                var command = vm.GetCommand(item.CommandName) ??
                              EditorCommands.GetAll()?.FirstOrDefault(e => e?.Name == item.CommandName);
                if (command != null)
                    ContextMenu.Items.Add(new MenuItem
                    {
                        Command = command,
                        Header = item.Header
                    });
            }
        }

        /// <summary>
        /// Adds a location mark over the current selection. Marks accumulate; MoveToMark takes the
        /// last one and RemoveMark clears all of them.
        /// </summary>
        private void MarkLocation()
        {
            if (Document?.IndicatorManager != null)
                if (ActiveView?.Selection != null)
                    Document?.IndicatorManager
                        .Add<LocationMarkTagger, LocationMarkTag>(ActiveView.Selection.SnapshotRange,
                            new LocationMarkTag());
        }

        /// <summary>
        /// When a completion list is open and has items, moves its selection down to the next
        /// qualifying item; otherwise it runs the ordinary MoveDown command.
        /// </summary>
        private void MoveDownSpecial()
        {
            if (IntelliPrompt?.Sessions != null &&
                IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion))
            {
                var session = IntelliPrompt.Sessions[IntelliPromptSessionTypes.Completion];
                if (session is ICompletionSession s && s.IsOpen)
                {
                    if (s.Items?.Count > 0)
                    {
                        // With no selected item the search starts at index 0. At the last item the
                        // method returns and the list keeps its selection.
                        var current = s.Selection?.Item != null ? s.Items.IndexOf(s.Selection.Item) : -1;
                        if (current < 0) current = 0;
                        if (current >= s.Items.Count - 1)
                            return;

                        var filter = s.Filters?.FirstOrDefault(f => f != null && f.IsActive);
                        int i;
                        // A partial selection is upgraded to a full one on the same item instead
                        // of moving; for example, a partially matched item at index 3 becomes
                        // fully selected at index 3.
                        if (s.Selection?.State == CompletionSelectionState.Partial)
                            i = current;
                        else if (filter == null)
                            i = current + 1;
                        else
                        {
                            // Walks forward to the first item for which the active filter returns
                            // false and some matcher accepts the typed text. A missing matcher
                            // list compares as not false, so it counts as a match.
                            for (i = current + 1; i < s.Items.Count; i++)
                            {
                                var item = s.Items[i];
                                if (!filter.Filter(s, s.Items[i]) &&
                                    s.ItemMatchers?.Any(m => m?.Match(s, new[] { item }, s.TypedText, false)?.Item != null) !=
                                    false)
                                    break;
                            }
                        }

                        // If no item below qualifies, the selection stays where it is.
                        if (i >= s.Items.Count) return;
                        s.Selection = new CompletionSelection(s.Items[i], CompletionSelectionState.Full);
                        return;
                    }
                }
            }

            // Reached only when no completion session is open or the open one has no items.
            OnRunCommand(this, new RunCommandEventArgs("MoveDown", null));
        }

        /// <summary>
        /// Moves the caret to the start of the last import line above the caret, or to the first
        /// code line when there is no such import.
        /// </summary>
        private void MoveToImportEnd()
        {
            if (Document?.CurrentSnapshot?.Lines == null) return;

            ITextSnapshotLine lastImport = null, firstLine = null;
            // inHeader turns on at the first '#' line and stays on. After that, blank lines are no
            // longer skipped and a blank line can become firstLine.
            var inHeader = false;

            foreach (var line in Document.CurrentSnapshot.Lines)
            {
                var text = line?.Text?.Trim();
                if (string.IsNullOrEmpty(text) && !inHeader) continue;
                if (text == null) continue;
                if (text.StartsWith("#"))
                {
                    inHeader = true;
                    continue;
                }

                if (firstLine == null) firstLine = line;
                // The loop stops at the caret's line, so an import on that line or below it is not
                // counted. With no selection the comparison is false and every line is scanned.
                if (line.Index >= ActiveView?.Selection?.StartPosition.Line) break;
                if (text.StartsWith("from") || text.StartsWith("import"))
                    lastImport = line;
            }

            // For example, with lines "# header", "", "import os", "x = 1" and the caret on index
            // 3, firstLine is the blank line, lastImport is "import os", and the caret lands at
            // the start of "import os".
            var endLine = lastImport ?? firstLine;
            // A document with only blank or comment lines sends the caret to the document end.
            if (endLine == null || ActiveView?.Selection == null)
            {
                ActiveView?.Selection?.MoveToDocumentEnd();
                return;
            }

            ActiveView.Selection.TextRange = new TextRange(endLine.StartOffset);
        }

        /// <summary>
        /// Takes the last mark returned by the indicator manager, removes it, then selects its
        /// range translated to the current snapshot. With no marks, nothing changes.
        /// </summary>
        private void MoveToMark()
        {
            if (Document?.IndicatorManager != null)
                if (ActiveView?.Selection != null)
                {
                    var lastMark = Document.IndicatorManager
                        .GetInstances<LocationMarkTagger, LocationMarkTag>()
                        ?.LastOrDefault();
                    if (lastMark != null)
                        Document.IndicatorManager.Remove<LocationMarkTagger, LocationMarkTag>(lastMark.Tag);
                    if (lastMark?.VersionRange == null) return;
                    var range = lastMark.VersionRange.Translate(Document.CurrentSnapshot);
                    ActiveView.Selection.TextRange = (TextRange)range;
                }
        }

        /// <summary>
        /// Mirror of MoveDownSpecial moving upward. At index 0, or with no selected item, it
        /// returns without falling back to MoveUp.
        /// </summary>
        private void MoveUpSpecial()
        {
            if (IntelliPrompt?.Sessions != null &&
                IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion))
            {
                var session = IntelliPrompt.Sessions[IntelliPromptSessionTypes.Completion];
                if (session is ICompletionSession s && s.IsOpen)
                {
                    if (s.Items?.Count > 0)
                    {
                        var current = s.Selection?.Item != null ? s.Items.IndexOf(s.Selection.Item) : -1;
                        if (current <= 0) return;

                        var filter = s.Filters?.FirstOrDefault(f => f != null && f.IsActive);
                        int i;
                        if (s.Selection?.State == CompletionSelectionState.Partial)
                            i = current;
                        else if (filter == null)
                            i = current - 1;
                        else
                        {
                            // Walks backward to the first earlier item that the filter does not
                            // reject and some matcher accepts, using the same test as
                            // MoveDownSpecial.
                            for (i = current - 1; i >= 0; i--)
                            {
                                var item = s.Items[i];
                                if (!filter.Filter(s, s.Items[i]) &&
                                    s.ItemMatchers?.Any(m => m?.Match(s, new[] { item }, s.TypedText, false)?.Item != null) !=
                                    false)
                                    break;
                            }
                        }

                        // If no item above qualifies, the selection is left unchanged.
                        if (i < 0) return;
                        s.Selection = new CompletionSelection(s.Items[i], CompletionSelectionState.Full);
                        return;
                    }
                }
            }

            // Reached only when no completion session is open or the open one has no items.
            OnRunCommand(this, new RunCommandEventArgs("MoveUp", null));
        }

        /// <summary>
        /// The view model's activation event moves keyboard focus into the editor.
        /// </summary>
        private void OnDocumentActivated(object sender, EventArgs eventArgs)
        {
            Focus();
        }

        /// <summary>
        /// Reports every text change to the view model with the new snapshot and the change.
        /// _settingText is held for the call and its previous value is restored afterwards, so a
        /// nested report does not clear it early. Afterwards the custom parameter-info provider, if
        /// registered, is updated.
        /// </summary>
        private void OnDocumentTextChanged(object sender, EditorSnapshotChangedEventArgs e)
        {
            if (Document?.CurrentSnapshot != null)
            {
                var wasSettingText = _settingText;
                try
                {
                    _settingText = true;
                    ViewModel?.OnDocumentChanged(
                        new ScriptSnapshot(Document.CurrentSnapshot, e?.TextChange));
                }
                finally
                {
                    _settingText = wasSettingText;
                }
            }

            // Update the parameter info provider
            if (Document?.Language?.GetService<IParameterInfoProvider>() is CustomParameterInfoProvider
                parameterInfoProvider)
                parameterInfoProvider.UpdateAfterDocumentTextChanged(this, e);
        }

        /// <summary>
        /// Ignores edits until Initialize has run. It cancels a '(' typed within 500 ms of an
        /// AddBracket insert, then lets the view model veto any other edit.
        /// </summary>
        private void OnDocumentTextChanging(object sender, EditorSnapshotChangingEventArgs editorSnapshotChangingEventArgs)
        {
            if (ViewModel == null || editorSnapshotChangingEventArgs == null || !_initialized) return;

            if (editorSnapshotChangingEventArgs.TypedText == "(")
                if ((DateTime.Now - _lastIntellisenseCommit).TotalMilliseconds < 500)
                {
                    editorSnapshotChangingEventArgs.Cancel = true;
                    return;
                }

            // The view model vetoes an edit by setting Cancel on its own CancelEventArgs, which is
            // then copied onto the editor's event.
            var cancelArgs = new CancelEventArgs();
            ViewModel.OnDocumentChanging(cancelArgs);
            if (cancelArgs.Cancel)
                editorSnapshotChangingEventArgs.Cancel = true;
        }

        /// <summary>
        /// Keeps the view model's Focused flag in step with keyboard focus; the LostFocus handler
        /// below clears it.
        /// </summary>
        private void OnGotFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ViewModel == null) return;
            ViewModel.Focused = true;
        }

        private void OnLostFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ViewModel == null) return;
            ViewModel.Focused = false;
        }

        /// <summary>
        /// Tab is marked handled only when CheckTabAdvance returns true, so in every other case Tab
        /// reaches the editor as normal.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            if (_snippetTemplateProvider != null && keyEventArgs?.Key == Key.Tab)
                keyEventArgs.Handled = _snippetTemplateProvider.CheckTabAdvance();
        }

        /// <summary>
        /// The two special moves are dispatched directly, before the optional focus step. Other
        /// names go through CustomCommands, then the editor's built-in commands, then the view
        /// model, and an unresolved name does nothing.
        /// </summary>
        private void OnRunCommand(object sender, RunCommandEventArgs args)
        {
            if (args?.CommandName == null) return;
            if (args.CommandName == "MoveDownSpecial")
            {
                MoveDownSpecial();
                return;
            }

            if (args.CommandName == "MoveUpSpecial")
            {
                MoveUpSpecial();
                return;
            }

            // Focus is taken before the command runs when the view model asks for it.
            if (ViewModel?.FocusOnCommand == true) Focus();
            if (CustomCommands.TryGetValue(args.CommandName, out var command))
                command.Execute(args.Parameter);
            else if (EditorCommands.GetAll()?.FirstOrDefault(c => c?.Name == args.CommandName) is ICommand internalCommand)
                internalCommand.Execute(args.Parameter);
            else if (ViewModel?.GetCommand(args.CommandName) is ICommand vmCommand) vmCommand.Execute(args.Parameter);
        }

        /// <summary>
        /// Forwards the new selection as a source span, or a NullSpan when the event arguments or
        /// view are missing.
        /// </summary>
        private void OnViewSelectionChanged(object sender, EditorViewSelectionEventArgs editorViewSelectionEventArgs)
        {
            ViewModel?.OnSelectionChanged(editorViewSelectionEventArgs?.View?.Selection.GetMelmedexSpan() ??
                                          new NullSpan());
        }

        /// <summary>
        /// Requests a completion session in the active view from the context's Info and Context
        /// values. Other parameter types, or no selection, do nothing.
        /// </summary>
        private void OpenIntellisense(object o)
        {
            if (!(o is IIntellisenseContext context) || ActiveView?.Selection == null) return;
            _completionProvider?.RequestSession(context.Info, context.Context, ActiveView);
        }

        /// <summary>
        /// The parameter is a (folder path, title) pair. The folder names are split on
        /// Path.PathSeparator and walked down from the snippet provider's root, then the first item
        /// with that title is inserted at the caret as regular text.
        /// </summary>
        private void OpenSnippet(object obj)
        {
            if (!(obj is Tuple<string, string> snippetPath)) return;
            var folderName = snippetPath.Item1;
            var title = snippetPath.Item2;
            ICodeSnippetFolder snippetsFolder = _snippetProvider?.RootFolder;
            var folderPath = folderName?.Split(Path.PathSeparator);
            var i = 0;
            while (folderPath != null && i < folderPath.Length)
            {
                var next = folderPath[i];
                i++;
                // A folder name not found makes the walk end with null, so no snippet is inserted.
                // A null folder path searches the root folder itself.
                snippetsFolder = snippetsFolder?.Folders?.FirstOrDefault(f => f?.Name == next);
                if (snippetsFolder == null) break;
            }

            ICodeSnippetMetadata metadata = snippetsFolder?.Items?.FirstOrDefault(m => m?.Title == title);

            var text = metadata?.GetCodeSnippet()?.CodeText;
            if (string.IsNullOrEmpty(text)) return;
            TextChange(new global::ScriptFoundation.Commands.InsertText(new NullLocation(), text,
                global::ScriptFoundation.Commands.InsertTextType.Regular));
        }

        /// <summary>
        /// Clears every location mark at once, unlike MoveToMark, which removes a single mark.
        /// </summary>
        private void RemoveMark()
        {
            Document?.IndicatorManager?.Clear<LocationMarkTagger, LocationMarkTag>();
        }

        /// <summary>
        /// Takes a one-based line number and selects from the line's first non-whitespace character
        /// to its end; for example, 1 selects the first line of the snapshot.
        /// </summary>
        private void SelectLine(object o)
        {
            if (!(o is int line) || !(ActiveView != null &&
                                      Document?.CurrentSnapshot?.Lines != null &&
                                      line - 1 < Document.CurrentSnapshot.Lines.Count))
                return;

            var selectedLine = Document.CurrentSnapshot.Lines[line - 1];
            if (selectedLine != null)
                ActiveView.Selection?.SelectRange(new TextRange(selectedLine.FirstNonWhitespaceCharacterOffset,
                    selectedLine.EndOffset));
        }

        /// <summary>
        /// Sets the enabled state of every breakpoint in each mapped document from the parameter,
        /// with null counting as false, and copies that state into
        /// DebuggingHelper.BreakPointsEnabled. Exceptions, such as a parameter that is not a bool,
        /// are swallowed.
        /// </summary>
        private void SetBreakPoints(object enabled)
        {
            foreach (var document in DocumentMap.Values)
                try
                {
                    var check = (bool)(enabled ?? false);
                    var breakPoints = document?.IndicatorManager?.Breakpoints?.GetInstances();
                    if (breakPoints == null) return;
                    foreach (var breakPoint in breakPoints)
                        if (breakPoint.Tag != null)
                            breakPoint.Tag.IsEnabled = check;
                    DebuggingHelper.BreakPointsEnabled = check;
                }
                catch
                {
                    // ignored
                }
        }

        /// <summary>
        /// Selects the span in the active view, then runs the view model's
        /// ScrollLineToVisibleMiddle command.
        /// </summary>
        private void SetSelection(object o)
        {
            if (!(o is ISourceSpan span) || ActiveView?.Selection == null) return;
            ActiveView.Selection.SelectRange(LocationHelper.GetTextRange(span, ActiveView));
            ViewModel?.RunCommand("ScrollLineToVisibleMiddle", null);
        }

        /// <summary>
        /// Applies a text-change command to the document. Inserts, appends, offset deletes and
        /// replacements are retried until the document accepts them or more than three seconds
        /// pass, while span removal is tried once. NullLocation and NullSpan stand for the caret or
        /// the current selection.
        /// </summary>
        private void TextChange(object o)
        {
            if (!(o is global::ScriptFoundation.Commands.ITextChange change)) return;
            if (change is global::ScriptFoundation.Commands.InsertText insertText)
            {
                if (Document == null || ActiveView == null) return;
                var text = insertText.Text;
                // For LineBelow, the caret first moves to the end of its line, and a newline is
                // prefixed when that line has non-blank text. For example, after "x = 1" the text
                // starts on a new line, while an empty line receives it directly.
                if (insertText.Type == global::ScriptFoundation.Commands.InsertTextType.LineBelow &&
                    ActiveView.CurrentSnapshotLine != null)
                {
                    var lastLine = ActiveView.CurrentSnapshotLine;
                    ActiveView.Selection?.MoveToLineEnd();
                    if (lastLine?.Text?.Trim().Length > 0) text = "\n" + text;
                }

                // The start time bounds the retry loop below: a false return from InsertText means
                // the edit was not applied, and the loop stops after three seconds.
                var dt = DateTime.Now;
                while (Document != null &&
                       !Document.InsertText(insertText.Type.GetInternal(), GetOffsetOrCurrent(insertText.StartLocation),
                           text))
                    if ((DateTime.Now - dt).TotalSeconds > 3)
                        break;
            }
            else if (change is global::ScriptFoundation.Commands.AppendText appendText)
            {
                if (Document == null || ActiveView == null) return;
                var text = appendText.Text;
                // An append with LineBelow prefixes a newline only when the document's last line
                // has non-blank text.
                if (appendText.Type == global::ScriptFoundation.Commands.InsertTextType.LineBelow &&
                    ActiveView.CurrentSnapshot?.Lines?.Count  > 0) 
                {
                    if (ActiveView.CurrentSnapshot?.Lines[ActiveView.CurrentSnapshot.Lines.Count - 1]?.Text?.Trim()
                            .Length  > 0) text = "\n" + text;
                }

                // Retried like inserts, for up to three seconds.
                var dt = DateTime.Now;
                while (Document != null && !Document.AppendText(appendText.Type.GetInternal(), text))
                    if ((DateTime.Now - dt).TotalSeconds > 3)
                        break;
            }
            else if (change is global::ScriptFoundation.Commands.RemoveText removeText)
            {
                if (Document == null || ActiveView == null) return;
                // A NullSpan removes the current selection; there is a single attempt with no
                // retry.
                Document.DeleteText(TextChangeTypes.AutoComplete, GetRangeOrCurrent(removeText.Span));
            }
            else if (change is DeleteText delText)
            {
                if (Document == null || ActiveView == null) return;
                // The deletion is measured from the resolved location using DeleteOffset, and it
                // is retried for up to three seconds.
                var dt = DateTime.Now;
                while (Document != null && !Document.DeleteText(TextChangeTypes.AutoComplete,
                           GetOffsetOrCurrent(delText.Location), delText.DeleteOffset))
                    if ((DateTime.Now - dt).TotalSeconds > 3)
                        break;
            }
            else if (change is ReplaceText replaceText)
            {
                // The span resolves to the current selection for a NullSpan, and the replacement
                // is retried for up to three seconds.
                if (Document != null && ActiveView != null)
                {
                    var dt = DateTime.Now;
                    while (Document != null && !Document.ReplaceText(TextChangeTypes.AutoComplete,
                               GetRangeOrCurrent(replaceText.Span), replaceText.Text))
                        if ((DateTime.Now - dt).TotalSeconds > 3)
                            break;
                }
            }
        }
    }
}
