/*
 * Hosts two syntax editors in a WPF control, a multi-line script editor and a single-line command
 * editor, and connects both to the view model taken from DataContext. Typing, selection, mouse,
 * paste and snippet events are passed to the IScriptEditor, and its events come back to insert
 * text, move the caret, mark lines and start debugger runs. Member lists and parameter tips are
 * built from type information that PromptHelper resolves, combined with reflection over .NET types
 * and with the script's own modules, classes and functions. Run state lives in RunContext and in
 * span indicator layers, where a Salmon back colour marks a current-statement marker as an error
 * line rather than the next statement. UserControl_DataContextChanged must run before script
 * objects or API names are applied, because it creates _smManager and then triggers both updates.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using RalvoLio.ViewModels;
using Microsoft.Win32;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using SyntaxEditor = ActiproSoftware.SyntaxEditor;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using ActiproSoftware.SyntaxEditor.Commands;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using TextRange = ActiproSoftware.SyntaxEditor.TextRange;
using SelectionEventArgs = ActiproSoftware.SyntaxEditor.SelectionEventArgs;
using ScriptEditorMessageType = ScriptEditorContracts.ViewModels.ScriptEditorMessageType;
using IReplayBlockBase = OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy;
using ContextMenu = System.Windows.Forms.ContextMenu;
using MenuItem = System.Windows.Forms.MenuItem;
using System.Windows.Controls;
using System.Windows.Forms;

namespace ScriptEditor
{
    public abstract partial class ScriptEditorControlBase : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Both fonts are static, so every instance of the control and both of its editors share
        /// the same font objects.
        /// </summary>
        protected static readonly Font EditorFont = new Font("Consolas", 9, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
        protected static readonly Font MarginFont = new Font("Consolas", 7, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
        /// <summary>
        /// Cache of API type names keyed by API version and shared by all instances;
        /// GetApiDefinitions fills it and removes an entry again if the assembly's types cannot be
        /// loaded.
        /// </summary>
        private static readonly Dictionary<int, Set<string>> APIObjectMap = new Dictionary<int, Set<string>>();
        protected SyntaxEditor.SyntaxEditor scriptEditor;
        protected SyntaxEditor.SyntaxEditor lineEditor;
        /// <summary>
        /// Built in the constructor for the script editor only; FindOptions is a field initializer,
        /// so it already exists when the form is created.
        /// </summary>
        protected readonly SyntaxEditor.FindReplaceForm FindForm;
        /// <summary>
        /// The layer names used to look up layers in SpanIndicatorLayers. The constructor registers
        /// every layer except the breakpoint layer, which editor_ViewMouseDown creates on the first
        /// click, so breakpoint lookups elsewhere check for null.
        /// </summary>
        protected const string SyntaxErrorLayerName = "SyntaxErrors";
        protected const string SelectedVariableLayerName = "SelectedVariable";
        protected const string NextStatementLayerName = "NextStatement";
        protected const string BreakpointLayerName = "Breakpoint";
        private const string PythonFileDefaultExtension = ".py";
        /// <summary>
        /// Used by both the open and save dialogs; SaveAs_Execute sets FilterIndex 1, which selects
        /// the first pair, the script file type.
        /// </summary>
        protected string PythonOpenFileFilter = "OblaLio Script File (*.scscript)|*.scscript|Python File (*.py)|*.py";
        /// <summary>
        /// Holds the overloads that PromptParameter last put into the parameter tip. It is reset to
        /// null on each call and stays null when nothing matched.
        /// </summary>
        protected ICollection<MethodDeclaration> PromptMethods;
        /// <summary>
        /// The snippet fields visited since the snippet was activated. When its count reaches the
        /// active snippet's declaration count, an ENTER key is sent to finish the snippet. It is
        /// null whenever no snippet is active.
        /// </summary>
        private HashSet<SyntaxEditor.CodeSnippetDeclaration> _declarations;
        /// <summary>
        /// Created in UserControl_DataContextChanged. SetScriptObjects calls it, so script objects
        /// can only be applied after a DataContext has been bound.
        /// </summary>
        protected SmartVariableManager _smManager;
        protected SnippetManager _snippetManager;
        /// <summary>
        /// Non-null from the moment a run is created until viewModel_ScriptFinished clears it. Run,
        /// Step and Continue use it to decide whether to resume a paused run, ignore the command or
        /// start a new one.
        /// </summary>
        protected IScriptRunContext RunContext;
        /// <summary>
        /// Editor and ViewModel are two views of the same DataContext object; each is null when the
        /// DataContext does not implement that interface.
        /// </summary>
        protected IScriptEditor Editor
        {
            get
            {
                return DataContext as IScriptEditor;
            }
        }
        protected IScriptEditorViewModel ViewModel
        {
            get
            {
                return DataContext as IScriptEditorViewModel;
            }
        }
        /// <summary>
        /// Set when a type field of the active snippet is activated. While that snippet is still
        /// active, Prompt shows the derived-type list for this tag instead of the normal member
        /// list.
        /// </summary>
        private ScriptTypeInfoTag _codeSnipppetInfo;
        private SyntaxEditor.CodeSnippet _codeSnippet;
        protected readonly SyntaxEditor.FindReplaceOptions FindOptions = new SyntaxEditor.FindReplaceOptions();
        /// <summary>
        /// While true, editor_DocumentTextChanged does not forward edits to the view model. Snippet
        /// activation sets it for recorded snippets, and the programmatic append and insert methods
        /// use it too.
        /// </summary>
        protected Flag isRecording = false;
        /// <summary>
        /// Per-editor state, keyed by editor instance: the last key seen by KeyTyped, which the
        /// closing handler uses to let Tab through, and the raw key value from PreviewKeyDown,
        /// which the closed handler checks for Enter (13) or Tab (9).
        /// </summary>
        private Dictionary<SyntaxEditor.SyntaxEditor, Keys> LastKeyTyped = new Dictionary<SyntaxEditor.SyntaxEditor, Keys>();
        private Dictionary<SyntaxEditor.SyntaxEditor, int> LastKeyIntellisense = new Dictionary<SyntaxEditor.SyntaxEditor, int>();
        /// <summary>
        /// The document offset where each editor's member list was opened. The closed handler
        /// deletes typed text from here and does nothing when the entry is missing or null.
        /// </summary>
        private Dictionary<SyntaxEditor.SyntaxEditor, int?> _promptOffsets = new Dictionary<SyntaxEditor.SyntaxEditor, int?>();
        /// <summary>
        /// marked records that viewModel_HighLightLine drew the current-statement marker, so
        /// viewModel_UnHighLightLine removes only a marker it placed. textChanged is set by script
        /// edits and cleared once the caret moves to another line.
        /// </summary>
        private bool marked;
        private bool textChanged;

        /// <summary>
        /// Derived controls supply the handler for their own output text box.
        /// </summary>
        protected abstract void outputText_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e);

        /// <summary>
        /// The numeric values are passed as the second argument of each SpanIndicatorLayer created
        /// in the constructor and in editor_ViewMouseDown.
        /// </summary>
        private enum SpanIndicatorLayers
        {
            Breakpoint = 0,
            SyntaxErrors = 1,
            NextStatement = 2,
            SelectedVariable = 3
        }

        /// <summary>
        /// Wraps a type in a member-list item so that choosing it also adds a from/import line
        /// through DoImport. A plain Type tag lists the same name without importing it.
        /// </summary>
        private class ImportTag
        {
            public ImportTag(Type type)
            {
                Type = type;
            }
            public Type Type { get; set; }
        }
        /// <summary>
        /// Member-list tag that keeps the type info together with the line number, column and
        /// joined line text where the prompt was made, and optionally a snippet. The Cast...,
        /// ShowAll... and snippet entries use it so the closed handler can act at the right place.
        /// </summary>
        private class ScriptTypeInfoTag
        {
            public IScriptTypeInfo Type { get; private set; }
            public int LineNumber { get; private set; }
            public int Offset { get; private set; }
            public string Line { get; private set; }
            public SyntaxEditor.CodeSnippet Snippet { get; private set; }

            public ScriptTypeInfoTag(IScriptTypeInfo type, int lineNumber, int offset, string line, SyntaxEditor.CodeSnippet snippet = null)
            {
                Type = type;
                LineNumber = lineNumber;
                Offset = offset;
                Line = line;
                Snippet = snippet;
            }
        }

        /// <summary>
        /// Builds both editors and wires their events before any DataContext exists. The handlers
        /// that use Editor or ViewModel therefore expect a bound view model by the time the user
        /// types.
        /// </summary>
        public ScriptEditorControlBase()
        {
            _snippetManager = SnippetManager.Instance();

            // The line editor gets only the syntax error and next-statement layers; the
            // selected-variable highlighting is used only in the script editor.
            lineEditor = new OblaLioSyntaxEditor();
            lineEditor.TextChanged += LineEditorOnTextChanged;
            lineEditor.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer(SyntaxErrorLayerName, (int)SpanIndicatorLayers.SyntaxErrors));
            lineEditor.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer(NextStatementLayerName, (int)SpanIndicatorLayers.NextStatement));
            // Two KeyTyped handlers run for the line editor: the first handles Enter and the
            // history keys, and the shared editor_KeyTyped handles the shortcuts.
            lineEditor.KeyTyped += lineEditor_KeyTyped;
            lineEditor.KeyTyped += editor_KeyTyped;
            lineEditor.PreviewKeyDown += ScriptEditorOnPreviewKeyDown;
            lineEditor.TriggerActivated += editor_TriggerActivated;
            lineEditor.IntelliPromptMemberListSelectedItemChanged += editor_IntelliPromptMemberListSelectedItemChanged;
            lineEditor.IntelliPromptMemberListItemDescriptionRequested += editor_IntelliPromptMemberListItemDescriptionRequested;
            lineEditor.ViewMouseHover += editor_ViewMouseHover;
            lineEditor.Document.Multiline = false;
            lineEditor.Font = EditorFont;
            lineEditor.UserMarginFont = MarginFont;
            lineEditor.DocumentPreTextChanging += editor_DocumentBeingEdited;
            lineEditor.SelectionChanged += editor_SelectionChanged;
            lineEditor.IntelliPromptMemberListClosed += editor_IntelliPromptMemberClosed;
            lineEditor.BracketHighlightingVisible = true;
            lineEditor.IntelliPromptMemberListClosing += editor_IntelliPromptClosing;
            lineEditor.Name = "SC_SYNTAX_EDITOR";
            lineEditor.PasteDragDrop += ScriptEditorOnPasteDragDrop;
            lineEditor.AllowDrop = true;
            lineEditor.DocumentTextChanged += editor_DocumentTextChanged;
            lineEditor.AllowDrag = true;
            lineEditor.CutCopyDragWithRtf = true;
            lineEditor.Document.AutoConvertTabsToSpaces = true;

            scriptEditor = new OblaLioSyntaxEditor();
            scriptEditor.DocumentPreTextChanging += editor_DocumentBeingEdited;
            scriptEditor.IntelliPromptMemberListClosing += editor_IntelliPromptClosing;
            scriptEditor.ViewMouseDown += editor_ViewMouseDown;
            // Any click in the script editor also removes a Salmon error marker, but not a normal
            // next-statement marker.
            scriptEditor.ViewMouseDown += (sender, args) => ClearErrorLine();
            scriptEditor.TextChanged += ScriptEditorOnTextChanged;
            scriptEditor.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer(SyntaxErrorLayerName, (int)SpanIndicatorLayers.SyntaxErrors));
            scriptEditor.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer(NextStatementLayerName, (int)SpanIndicatorLayers.NextStatement));
            // The script editor gets all three layers that are known up front; the breakpoint
            // layer is added on the first margin click.
            scriptEditor.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer(SelectedVariableLayerName, (int)SpanIndicatorLayers.SelectedVariable));
            scriptEditor.KeyTyped += editor_KeyTyped;
            scriptEditor.KeyPressTriggersEnabled = true;
            scriptEditor.PreviewKeyDown += ScriptEditorOnPreviewKeyDown;
            scriptEditor.TriggerActivated += editor_TriggerActivated;
            scriptEditor.IntelliPromptMemberListItemDescriptionRequested += editor_IntelliPromptMemberListItemDescriptionRequested;
            scriptEditor.ViewMouseHover += editor_ViewMouseHover;
            scriptEditor.IntelliPromptMemberListClosed += editor_IntelliPromptMemberClosed;
            scriptEditor.IntelliPromptMemberListSelectedItemChanged += editor_IntelliPromptMemberListSelectedItemChanged;
            // The caret starts at the end of the document.
            scriptEditor.SelectedView.Selection.MoveToDocumentEnd();
            scriptEditor.BracketHighlightingVisible = true;
            scriptEditor.PasteDragDrop += ScriptEditorOnPasteDragDrop;
            scriptEditor.Font = EditorFont;
            scriptEditor.UserMarginFont = MarginFont;
            scriptEditor.LineNumberMarginVisible = true;
            scriptEditor.DocumentTextChanged += editor_DocumentTextChanged;
            scriptEditor.SelectionChanged += editor_SelectionChanged;
            scriptEditor.CodeSnippetActivating += scriptEditor_CodeSnippetActivating;
            scriptEditor.CodeSnippetDeactivated += scriptEditor_CodeSnippetDeactivated;
            scriptEditor.CutCopyDragWithRtf = true;
            scriptEditor.AllowDrop = true;
            scriptEditor.AllowDrag = true;
            scriptEditor.Name = "SC_SYNTAX_EDITOR";
            scriptEditor.Document.AutoConvertTabsToSpaces = true;
            scriptEditor.CodeSnippetFieldActivated += ScriptEditorOnCodeSnippetFieldActivated;
            scriptEditor.CodeSnippetFieldDeactivating += ScriptEditorOnCodeSnippetFieldDeactivating;
            scriptEditor.KeyTyping += ScriptEditorOnKeyTyping;
            scriptEditor.SelectionChanged += SyntaxEditor_SelectionChanged;

            // Only the script editor gets the custom context menu with the metadata copy entry.
            SetContextMenu(scriptEditor);

            // Find and Replace works only on the script editor, and FindReplace_Execute just shows
            // this form.
            FindForm = new SyntaxEditor.FindReplaceForm(scriptEditor, FindOptions);

            // The language definition is read from an XML file next to the running assembly. If
            // the file is missing, no language is loaded, and the lexical pattern groups filled by
            // SetScriptObjects and SetApiDef cannot be found.
            var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var xmlPath = Path.Combine(directory, "ActiproSoftware.Python.xml");
            if (File.Exists(xmlPath))
            {
                scriptEditor.Document.LoadLanguageFromXml(xmlPath, 0);
                lineEditor.Document.LoadLanguageFromXml(xmlPath, 0);
            }
        }

        /// <summary>
        /// Each edit drops stale syntax error marks and any error line marker, then pushes the
        /// whole text to the view model. ScriptTextChanged compares the text before writing it
        /// back, which stops the round trip from looping.
        /// </summary>
        private void ScriptEditorOnTextChanged(object o, EventArgs eventArgs)
        {
            scriptEditor.Document.SpanIndicatorLayers[SyntaxErrorLayerName].Clear();
            ClearErrorLine();
            ViewModel.UpdateScript(scriptEditor.Text);
        }

        /// <summary>
        /// The line editor clears both its layers on each edit, because after an edit both the
        /// error marks and the next-statement mark refer to old text.
        /// </summary>
        private void LineEditorOnTextChanged(object o, EventArgs eventArgs)
        {
            lineEditor.Document.SpanIndicatorLayers[SyntaxErrorLayerName].Clear();
            lineEditor.Document.SpanIndicatorLayers[NextStatementLayerName].Clear();
            ViewModel.UpdateLine(lineEditor.Text);
        }

        /// <summary>
        /// Runs before a key is applied. A '.' turns DoComputeScope off for that key. Inside an
        /// active snippet with its member list open, Enter or Tab commits the selected item and
        /// moves to the next field once the list closes; the key is cancelled so no newline or tab
        /// is inserted.
        /// </summary>
        private void ScriptEditorOnKeyTyping(object o, KeyTypingEventArgs keyTypingEventArgs)
        {
            var editor = o as SyntaxEditor.SyntaxEditor;
            if (editor == null)
                return;
            Editor.DoComputeScope = keyTypingEventArgs.KeyChar != '.';
            if (!editor.IntelliPrompt.CodeSnippets.IsActive)
                return;
            if (!editor.IntelliPrompt.MemberList.Visible)
                return;

            if (keyTypingEventArgs.KeyData == Keys.Return ||
                keyTypingEventArgs.KeyData == Keys.Tab)
            {
                editor.IntelliPrompt.MemberList.Complete();
                if (!editor.IntelliPrompt.MemberList.Visible)
                    editor.IntelliPrompt.CodeSnippets.GotoNextField();
                keyTypingEventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Forgets the remembered type field, then adds the declaration being left to _declarations
        /// so visited fields can be counted.
        /// </summary>
        private void ScriptEditorOnCodeSnippetFieldDeactivating(object o, CodeSnippetFieldEventArgs codeSnippetFieldEventArgs)
        {
            _codeSnipppetInfo = null;
            _codeSnippet = null;
            var snippet = (o as SyntaxEditor.SyntaxEditor).IntelliPrompt.CodeSnippets.ActiveCodeSnippet;
            var tag = snippet.Tag as ScriptTypeInfoTag;
            if (snippet == null || tag == null)
                return;
            foreach (var declaration in snippet.Declarations.Cast<CodeSnippetDeclaration>())
            {
                if (declaration.ID == codeSnippetFieldEventArgs.DeclarationID)
                {
                    if (_declarations != null)
                        _declarations.Add(declaration);
                }
            }
        }

        /// <summary>
        /// When every declaration has been visited, ENTER is sent to finish the snippet. For the
        /// field being entered, the declaration is recorded; a type field opens the derived-type
        /// list and stores the snippet and its tag so later Prompt calls keep showing types.
        /// </summary>
        private void ScriptEditorOnCodeSnippetFieldActivated(object o, CodeSnippetFieldEventArgs codeSnippetFieldEventArgs)
        {
            var editor = o as SyntaxEditor.SyntaxEditor;
            var snippet = editor.IntelliPrompt.CodeSnippets.ActiveCodeSnippet;
            var tag = snippet.Tag as ScriptTypeInfoTag;
            if (snippet == null || tag == null)
                return;
            if (_declarations != null && _declarations.Count == editor.IntelliPrompt.CodeSnippets.ActiveCodeSnippet.Declarations.Count) 
            {
                _declarations = null;
                SendKeys.Send("{ENTER}");
            }
            foreach (var declaration in snippet.Declarations.Cast<CodeSnippetDeclaration>())
            {
                if (declaration.ID == codeSnippetFieldEventArgs.DeclarationID)
                {
                    if (_declarations != null)
                        _declarations.Add(declaration);
                    if (declaration is TypeCodeSnippet)
                    {
                        PromptType(editor, tag);
                        // The field event arguments are cast to CodeSnippetEventArgs to reach the
                        // snippet whose tag feeds Prompt.
                        _codeSnippet = ((CodeSnippetEventArgs)codeSnippetFieldEventArgs).CodeSnippet;
                        _codeSnipppetInfo = ((CodeSnippetEventArgs)codeSnippetFieldEventArgs).CodeSnippet.Tag as ScriptTypeInfoTag;
                    }
                }
            }
        }

        /// <summary>
        /// Records the raw key value pressed before the member list handles it.
        /// editor_IntelliPromptMemberListSelectedItemChanged clears these values, so only a key
        /// pressed after the last selection change counts.
        /// </summary>
        private void ScriptEditorOnPreviewKeyDown(object o, PreviewKeyDownEventArgs previewKeyDownEventArgs)
        {
            var editor = o as SyntaxEditor.SyntaxEditor;
            if (editor == null)
                return;

            LastKeyIntellisense[editor] = previewKeyDownEventArgs.KeyValue;
        }

        /// <summary>
        /// Highlights every occurrence of an identifier when the selection is exactly the current
        /// or previous token. Partial selections, multi-token selections and non-identifiers only
        /// clear the old highlights.
        /// </summary>
        private void SyntaxEditor_SelectionChanged(object sender, SelectionEventArgs e)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            if (editor != scriptEditor)
                return;
            var selectedSpanIndicatorLayer = editor.Document.SpanIndicatorLayers[SelectedVariableLayerName];
            selectedSpanIndicatorLayer.Clear();
            var contents = editor.SelectedView.SelectedText;
            var selection = editor.SelectedView.Selection.TextRange;
            var valid = false;
            if (editor.SelectedView.GetCurrentToken() != null && selection.Equals(editor.SelectedView.GetCurrentToken().TextRange))
                valid = true;
            if (!valid && editor.SelectedView.GetPreviousToken() != null && selection.Equals(editor.SelectedView.GetPreviousToken().TextRange))
                valid = true;
            if (!valid)
                return;
            var match = Regex.Match(contents, @"^[_a-zA-Z]\w*$");
            if (!match.Success)
                return;
            // Wrapping the word in (^|\W) and ($|\W) keeps "ab" from matching inside "abc". Each
            // match can then include one neighbouring non-word character, which the loop below
            // corrects.
            var search = new FindReplaceOptions
            {
                FindText = @"(^|\W)" + match.Value + @"($|\W)",
                MatchCase = true,
                MatchWholeWord = false,
                SearchType = FindReplaceSearchType.RegularExpression
            };
            var results = editor.Document.FindReplace.FindAll(search);
            var collection = Color.Gray;
            var style = new HighlightingStyle(SelectedVariableLayerName, SelectedVariableLayerName, collection, ControlPaint.LightLight(collection));
            // Each result is narrowed to the word itself. Example: selecting "x" and finding " x)"
            // gives text " x)", which is not "x", so the span starts at StartOffset + IndexOf("x")
            // = StartOffset + 1 and is 1 long. A match that begins with a line break has it
            // trimmed, and one is added to the offset.
            foreach (FindReplaceResult result in results)
            {
                var text = result.Text;
                var offset = 0;
                if (text.StartsWith("\r\n") || text.StartsWith("\n"))
                {
                    offset = 1;
                    text = text.TrimStart(new []{'\r', '\n'});
                }
                if (text == contents)
                    selectedSpanIndicatorLayer.Add(new HighlightingStyleSpanIndicator(SelectedVariableLayerName, style), result.StartOffset, result.Length);
                else
                    selectedSpanIndicatorLayer.Add(new HighlightingStyleSpanIndicator(SelectedVariableLayerName, style), (result.StartOffset + text.IndexOf(contents) + offset), contents.Length);
            }
        }

        /// <summary>
        /// Rebuilds the default context menu as a new menu whose items forward clicks to the
        /// originals through PerformClick. The Undo, Redo, Cut, Copy and Paste labels get their
        /// shortcut keys, and a metadata copy entry is inserted right after Copy. Turning off the
        /// default menu makes this one appear instead.
        /// </summary>
        private void SetContextMenu(SyntaxEditor.SyntaxEditor editor)
        {
            var oldMenu = editor.GetDefaultContextMenu();
            var context = new ContextMenu();
            foreach (MenuItem item in oldMenu.MenuItems.OfType<MenuItem>())
            {
                var i = new MenuItem(item.Text, new EventHandler((a, s) => item.PerformClick()));
                context.MenuItems.Add(i);
                switch (item.Text)
                {
                    case "Undo":
                        i.Text = "Undo (Ctrl+Z)";
                        break;
                    case "Redo":
                        i.Text = "Redo (Ctrl+Y)";
                        break;
                    case "Cut":
                        i.Text = "Cut (Ctrl+X)";
                        break;
                    case "Copy":
                        i.Text = "Copy (Ctrl+C)";
                        context.MenuItems.Add(new MenuItem("Copy With Metadata (Ctrl+Shift+C)", new EventHandler((s, a) => ScriptCopy(editor))));
                        break;
                    case "Paste":
                        i.Text = "Paste (Ctrl+V)";
                        break;
                }
            }
            editor.ContextMenu = context;
            editor.DefaultContextMenuEnabled = false;
        }

        /// <summary>
        /// Rewrites pasted or dropped text through Editor.Context.ProcessPaste. DragEnter and
        /// DragOver are only previews, so their text is left as is.
        /// </summary>
        protected virtual void ScriptEditorOnPasteDragDrop(object sender, PasteDragDropEventArgs pasteDragDropEventArgs)
        {
            if (pasteDragDropEventArgs.Source != PasteDragDropSource.DragEnter &&
                pasteDragDropEventArgs.Source != PasteDragDropSource.DragOver &&
                pasteDragDropEventArgs.Text != null)
                pasteDragDropEventArgs.Text = Editor.Context.ProcessPaste(pasteDragDropEventArgs.Text);
        }

        /// <summary>
        /// The clipboard is written only when ProcessCopy returns text, so a null or empty result
        /// leaves the previous clipboard contents in place.
        /// </summary>
        private void ScriptCopy(SyntaxEditor.SyntaxEditor editor)
        {
            var selectedText = editor.SelectedView.SelectedText;
            var processedText = Editor.Context.ProcessCopy(selectedText);
            if (!string.IsNullOrEmpty(processedText))
                System.Windows.Forms.Clipboard.SetText(processedText);
        }

        protected virtual void Continue_OnExecute(ICommandViewModel sender)
        {
            var scriptEditor = this.scriptEditor;
            scriptEditor.Focus();
            var layer = scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName];
            var marker = layer.Cast<CurrentStatementSpanIndicator>().FirstOrDefault(m => m.BackColor != System.Drawing.Color.Salmon);
            layer.Clear();
            if (RunContext != null && RunContext.IsWaiting)
            {
                RunContext.State = DebuggerState.Continue;
                RunContext.Continue();
                return;
            }
            if (RunContext != null && Editor.ScriptRunning)
                return;
            DocumentLine targetLine = null;
            // NextStatementChanged places markers over whole line ranges, so the marked line is
            // found by comparing ranges exactly.
            if (marker != null)
                targetLine = scriptEditor.Document.Lines.Cast<DocumentLine>().FirstOrDefault(l => l.TextRange.Equals(marker.TextRange));
            var targetLineNumber = targetLine == null ? 0 : targetLine.Index;
            // The location callback maps a null location to -1, and NextStatementChanged treats -1
            // as clearing the marker without placing a new one.
            RunContext = Editor.CreateRunContext(targetLineNumber, LineHasBreakPoint, (location, error) => NextStatementChanged(location == null ? -1 : location.CurrentLine, error), DebuggerState.Continue);
            Editor.ExecuteScript(RunContext, null, true);
        }

        /// <summary>
        /// Draws the run's current line only when no normal marker is shown yet. It sets marked so
        /// that viewModel_UnHighLightLine later removes only this marker.
        /// </summary>
        protected void viewModel_HighLightLine()
        {
            if (scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName].Cast<CurrentStatementSpanIndicator>().FirstOrDefault(m => m.BackColor != System.Drawing.Color.Salmon) == null)
                if (RunContext != null && RunContext.Location != null)
                {
                    NextStatementChanged(RunContext.Location.CurrentLine);
                    marked = true;
                }
        }

        protected void viewModel_UnHighLightLine()
        {
            if (marked)
            {
                var layer = scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName];
                // Only a normal marker is removed here; a Salmon error marker is left for
                // ClearErrorLine.
                if (layer.Cast<CurrentStatementSpanIndicator>().FirstOrDefault(m => m.BackColor != System.Drawing.Color.Salmon) != null)
                    layer.Clear();
            }
            marked = false;
        }

        /// <summary>
        /// Marshals the work to the main thread. There it rebuilds two lexical pattern groups of
        /// the language's DefaultState from the object names: smart variables go to one group and
        /// all other objects to the other. IsUpdating brackets the changes. If the language, state
        /// or either group is missing, only _smManager is updated.
        /// </summary>
        private void SetScriptObjects(IDictionary<string, IScriptObject> objs, SyntaxEditor.SyntaxEditor editor)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                _smManager.SetScriptObjects(objs);
                var language = editor.Document.Language;
                if (language == null)
                    return;
                var dll = language.LexicalStates["DefaultState"] as DynamicLexicalState;
                if (dll == null)
                    return;
                var kt = dll.LexicalPatternGroups["ScriptObjectToken"];
                var smartVariablePatterns = dll.LexicalPatternGroups["SmartVariableToken"];
                if (smartVariablePatterns == null || kt == null)
                    return;
                language.IsUpdating = true;
                // Both groups are cleared first, so names that left the dictionary stop being
                // coloured.
                kt.Clear();
                smartVariablePatterns.Clear();
                foreach (var kv in objs)
                {
                    if (kv.Value is IScriptSmartVariable)
                        smartVariablePatterns.Add(new LexicalPattern(kv.Key));
                    else
                        kt.Add(new LexicalPattern(kv.Key));
                }
                language.IsUpdating = false;
            }));
        }

        /// <summary>
        /// With a null argument the objects are read from the context; if those are null too
        /// nothing changes. Both editors receive the same dictionary.
        /// </summary>
        protected void viewModel_ScriptObjectsChanged(IDictionary<string, IScriptObject> objs)
        {
            if (Editor.Context == null)
                return;
            if (objs == null)
                objs = Editor.Context.GetScriptObjects();
            if (objs == null)
                return;
            SetScriptObjects(objs, scriptEditor);
            SetScriptObjects(objs, lineEditor);
        }

        /// <summary>
        /// Collects the API type names to colour for the current API version. The result is cached
        /// per version for all instances. Names come from the public non-interface types of the
        /// scripting assembly and from the last word of each "from OblaLio.Api." line in the
        /// definitions. Wildcard imports are skipped.
        /// </summary>
        private Set<string> GetApiDefinitions()
        {
            // Without a context an empty set is returned and nothing is cached.
            if (Editor.Context == null)
                return new Set<string>();
            var version = Editor.Context.ApiVersion;
            Set<string> def;
            // The cached set is stored before it is filled, and is removed again if the assembly
            // types cannot be loaded.
            if (!APIObjectMap.TryGetValue(version, out def))
                APIObjectMap[version] = def = new Set<string>();
            else
                return def;
            // With no scripting assembly, only the names from the definition lines are collected.
            var assembly = Editor.Context.ApiScriptingAssembly;
            if (assembly != null)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch
                {
                    // Removing the entry lets a later call try again instead of getting an empty
                    // cached set; the exception still reaches the caller.
                    APIObjectMap.Remove(version);
                    throw;
                }
                foreach (var t in types)
                {
                    if (!t.IsPublic)
                        continue;
                    if (t.IsInterface)
                        continue;
                    // A type whose script name cannot be computed is skipped without stopping the
                    // loop.
                    try
                    {
                        def.Add(t.GetSimpleNameNoGenScript());
                    }
                    catch
                    {

                    }
                }
            }

            string[] definitionLines = null;
            try
            {
                // Any exception while reading the definitions text leaves definitionLines null, so
                // only the assembly names are returned.
                definitionLines = Editor.Context.ScriptInterpreterManager.ApiDefinitions.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            }
            catch
            {

            }

            if (definitionLines != null)
            {
                foreach (var tempLine in definitionLines)
                {
                    var line = tempLine.Trim();
                    if (Regex.Match(line, @"^from\s+OblaLio\.Api\.").Success)
                    {
                        // The last space-separated word is taken. For "from <prefix>.Shapes import
                        // Circle, Square" that word is "Square", so only the last name of a
                        // multi-name import is added, and "import *" yields "*", which is skipped.
                        var theName = line.Trim().Split(' ').Last();
                        if (!string.IsNullOrEmpty(theName) && !theName.Contains("*"))
                            def.Add(theName);
                    }
                }
            }

            return def;
        }

        /// <summary>
        /// Replaces the ScriptAPIToken pattern group with the given names on the main thread, so
        /// API type names are coloured as keywords. If the group or DefaultState is missing,
        /// nothing changes.
        /// </summary>
        private void SetApiDef(Set<string> objectNameSet, SyntaxEditor.SyntaxEditor editor)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                var newLanguage = editor.Document.Language;
                var dll = newLanguage.LexicalStates["DefaultState"] as DynamicLexicalState;
                if (dll == null)
                    return;
                var ktc = dll.LexicalPatternGroups["ScriptAPIToken"];
                if (ktc == null)
                    return;
                newLanguage.IsUpdating = true;
                ktc.Clear();
                foreach (var objectName in objectNameSet)
                {
                    ktc.Add(new LexicalPattern(objectName));
                }

                newLanguage.IsUpdating = false;
            }));
        }

        /// <summary>
        /// The version used is read from Editor.Context inside GetApiDefinitions. Any exception,
        /// including a failed type load, is swallowed, so the editors keep their previous API
        /// colouring.
        /// </summary>
        protected void viewModel_ApiChanged(int newApi)
        {
            try
            {
                var names = GetApiDefinitions();
                SetApiDef(names, scriptEditor);
                SetApiDef(names, lineEditor);
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Clears RunContext first so a new run can start. The checks run in a fixed order: a
        /// runtime exception, a syntax error, a failed result, a stop, a continue, and then step
        /// mode. Every branch calls OnScriptComplete except the one that starts the next chained
        /// run.
        /// </summary>
        protected virtual void viewModel_ScriptFinished(object sender, ScriptFinishedEventArgs args)
        {
            RunContext = null;
            // A runtime exception writes its stack trace and marks its error line with the Salmon
            // error marker.
            if (args.ScriptRunContext != null && args.ScriptRunContext.Exception != null)
            {
                Editor.WriteMessage(args.ScriptRunContext.Exception.StackTraceText, ScriptEditorMessageType.Error);
                NextStatementChanged(args.ScriptRunContext.Exception.ErrorLine, true);
                Editor.OnScriptComplete(args);
                return;
            }
            // The syntax error is shown as a span and then cleared on the context, so it is not
            // reported again.
            if (args.ScriptRunContext != null && args.ScriptRunContext.Error != null)
            {
                HighlightError(scriptEditor, args.ScriptRunContext.Error);
                Editor.OnScriptComplete(args);
                args.ScriptRunContext.Error = null;
                return;
            }
            if (args.Result != null && args.HasError)
            {
                HighlightError(scriptEditor, args.Result.Error);
                Editor.OnScriptComplete(args);
                return;
            }
            if (args.ScriptRunContext != null && args.ScriptRunContext.State == DebuggerState.Stop)
            {
                scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName].Clear();
                Editor.OnScriptComplete(args);
                return;
            }
            // In Continue mode a finished block starts a new run at the next block, so a continued
            // run goes forward block by block until no next block remains (a missing location or a
            // negative index).
            if (args.ScriptRunContext != null && args.ScriptRunContext.State == DebuggerState.Continue)
            {
                if (args.ScriptRunContext.Location == null ||
                    args.ScriptRunContext.Location.NextBlockLocation < 0)
                {
                    scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName].Clear();
                    Editor.OnScriptComplete(args);
                    return;
                }
                RunContext = Editor.CreateRunContext(args.ScriptRunContext.Location.NextBlockLocation, LineHasBreakPoint, (location, error) => NextStatementChanged(location == null ? -1 : location.CurrentLine, error), DebuggerState.Continue);
                Editor.ExecuteScript(RunContext, null, true);
                return;
            }

            // Step mode falls through to here: the marker moves to the next block, or is cleared
            // when the index is -1.
            var nextLine = -1;
            if (args.ScriptRunContext != null && args.ScriptRunContext.Location != null)
                nextLine = args.ScriptRunContext.Location.NextBlockLocation;
            NextStatementChanged(nextLine);
            Editor.OnScriptComplete(args);
        }

        /// <summary>
        /// Removes markers only when an error marker exists; a normal next-statement marker is left
        /// in place.
        /// </summary>
        private void ClearErrorLine()
        {
            var layer = scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName];
            if (layer.OfType<CurrentStatementSpanIndicator>().FirstOrDefault(m => m.BackColor == System.Drawing.Color.Salmon) != null)
                layer.Clear();
        }

        protected virtual void NextStatementChanged(int currentLine, bool error = false)
        {
            var editor = scriptEditor;
            editor.Focus();
            var layer = editor.Document.SpanIndicatorLayers[NextStatementLayerName];
            layer.Clear();
            if (currentLine < 0)
                return;
            if (currentLine >= editor.Document.Lines.Count)
                return;
            var textRange = editor.Document.Lines[currentLine];
            while (string.IsNullOrEmpty(textRange.Text) && textRange.Index < editor.Document.Lines.Count - 1)
                textRange = editor.Document.Lines[textRange.Index + 1];
            if (!string.IsNullOrEmpty(textRange.Text))
            {
                var marker = new CurrentStatementSpanIndicator();
                if (error)
                    marker.BackColor = Color.Salmon;
                var indicator = layer.Add(marker, textRange.TextRange);
                editor.SelectedView.EnsureVisible(textRange.TextRange.FirstOffset, true);
                var bplayer = editor.Document.SpanIndicatorLayers[BreakpointLayerName];
                // When the marked line carries a breakpoint, Editor.ActivateView is called.
                if (bplayer != null && bplayer.OverlapsWith(indicator.TextRange))
                    Editor.ActivateView();
            }
        }

        /// <summary>
        /// Passed to CreateRunContext as the breakpoint test. Out-of-range lines and a breakpoint
        /// layer that does not exist yet both give false.
        /// </summary>
        protected virtual bool LineHasBreakPoint(int lineNumber)
        {
            if (lineNumber < 0 || lineNumber >= scriptEditor.Document.Lines.Count)
                return false;
            var textRange = scriptEditor.Document.Lines[lineNumber];
            var layer = scriptEditor.Document.SpanIndicatorLayers[BreakpointLayerName];
            return layer != null && layer.OverlapsWith(textRange.TextRange);
        }

        /// <summary>
        /// A click in the indicator margin toggles a breakpoint on that line. Empty lines are
        /// refused, and the breakpoint layer is created on first use with the Breakpoint priority.
        /// When a breakpoint overlaps the line, the first overlapping one is removed instead of
        /// adding another.
        /// </summary>
        private void editor_ViewMouseDown(object sender, EditorViewMouseEventArgs e)
        {
            if (e.HitTestResult.Target == SyntaxEditorHitTestTarget.IndicatorMargin)
            {
                var line = e.HitTestResult.DisplayLineIndex;
                if (scriptEditor.Document.Lines.Count <= line || line < 0)
                    return;
                var textRange = scriptEditor.Document.Lines[line].TextRange;
                if (textRange.Length == 0)
                    return;
                var layer = scriptEditor.Document.SpanIndicatorLayers[BreakpointLayerName];
                if (layer == null)
                {
                    layer = new SpanIndicatorLayer(BreakpointLayerName, (int)SpanIndicatorLayers.Breakpoint);
                    scriptEditor.Document.SpanIndicatorLayers.Add(layer);
                }
                if (layer.OverlapsWith(textRange))
                    layer.Remove(layer.Cast<BreakpointSpanIndicator>().First(b => b.TextRange.OverlapsWith(textRange)));
                else
                    layer.Add(new BreakpointSpanIndicator(), textRange);
            }
        }

        /// <summary>
        /// Builds the hover tooltip from Editor.GetPromptForToken. The script editor skips offsets
        /// at or before 0, while the line editor always asks. An IScriptComment result or a
        /// non-empty string result becomes the tooltip, escaped for markup. Any exception simply
        /// leaves no tooltip.
        /// </summary>
        private void editor_ViewMouseHover(object sender, EditorViewMouseEventArgs e)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            if (e.HitTestResult.Offset <= 0 && editor != lineEditor)
                return;
            try
            {
                var line = e.HitTestResult.DocumentLine == null ? null : e.HitTestResult.DocumentLine.Text;
                var lineNumber = e.HitTestResult.DocumentLine == null ? 0 : e.HitTestResult.DocumentLine.Index;
                var editPosition = e.HitTestResult.EditPosition.Character;
                var prompt = Editor.GetPromptForToken(lineNumber, line, ref editPosition);
                var comment = prompt as IScriptComment;
                if (comment != null)
                    e.ToolTipText = comment.ToString(ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText);
                var doc = prompt as string;
                if (!string.IsNullOrEmpty(doc))
                {
                    var markup = ConvertToXaml(doc);
                    e.ToolTipText = markup;
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Forwards each user edit to the view model as a column, a deleted length and the inserted
        /// text; script edits also carry the line number. Programmatic replacements and edits made
        /// while isRecording is set are not forwarded.
        /// </summary>
        private void editor_DocumentTextChanged(object sender, DocumentModificationEventArgs eventArgs)
        {
            if (sender.Equals(scriptEditor))
                textChanged = true;
            if (eventArgs.IsProgrammaticTextReplacement || isRecording)
                return;
            var editor = sender as SyntaxEditor.SyntaxEditor;
            var text = eventArgs.Modification.InsertedText;
            var oldTextLength = eventArgs.Modification.DeletedText.Length;
            var position = editor.Document.OffsetToPosition(eventArgs.Modification.StartOffset);
            var offset = position.Character;
            var line = position.Line;
            if (editor == lineEditor)
                Editor.OnLineTextModified(offset, oldTextLength, text);
            else
                Editor.OnScriptTextModified(line, offset, oldTextLength, text);
        }

        /// <summary>
        /// Starts counting visited fields for the new snippet, turns tabs into four spaces and
        /// trims leading whitespace from the expansion. Snippets other than ContextSensitiveSnippet
        /// are reported once through OnSnippetInserted with their folder path tag and title, and
        /// isRecording stops their expanded text from also arriving as separate edits.
        /// </summary>
        private void scriptEditor_CodeSnippetActivating(object sender, CodeSnippetEventArgs e)
        {
            _declarations = new HashSet<SyntaxEditor.CodeSnippetDeclaration>();
            var position = (sender as SyntaxEditor.SyntaxEditor).Caret.DocumentPosition;
            var offset = position.Character;
            var line = position.Line;
            var wellKnown = e.CodeSnippet is ContextSensitiveSnippet;
            var hehtml = e.CodeSnippet.Tag as string;
            e.CodeText = e.CodeText.Replace("\t", "    ").TrimStart();
            if (!wellKnown)
                Editor.OnSnippetInserted(line, offset, hehtml ?? string.Empty, e.CodeSnippet.Title);
            isRecording = !wellKnown;
        }

        /// <summary>
        /// Ending a snippet turns forwarding of edits back on.
        /// </summary>
        private void scriptEditor_CodeSnippetDeactivated(object sender, CodeSnippetEventArgs e)
        {
            _declarations = null;
            isRecording = false;
        }

        /// <summary>
        /// Clears textChanged once the caret reaches another line, refreshes the parameter tip if
        /// it is open, and reports the caret position to the view model.
        /// </summary>
        private void editor_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (Editor == null)
                return;
            if (sender.Equals(scriptEditor) && textChanged)
            {
                if (e.LastCaretDocumentPosition.Line != e.CaretDocumentPosition.Line)
                    textChanged = false;
            }
            var editor = sender as SyntaxEditor.SyntaxEditor;
            var position = editor.Caret.DocumentPosition;
            var offset = position.Character;
            var line = position.Line;
            if (editor.IntelliPrompt.ParameterInfo.Visible)
                PromptParameter(editor);
            if (editor == lineEditor)
                Editor.OnLineSelectionChanged(offset);
            else
                Editor.OnScriptSelectionChanged(line, offset);
        }

        /// <summary>
        /// Appends at the end of the document and adds a newline first only when the last line
        /// already has text, so an empty last line is reused.
        /// </summary>
        protected void viewModel_AppendScript(string script)
        {
            using (new SetFlag(isRecording, true, true))
            {
                var insert = script;
                scriptEditor.SelectedView.Selection.MoveToDocumentEnd();
                if (scriptEditor.SelectedView.CurrentDisplayLine.DocumentLine.Length > 0)
                    insert = Environment.NewLine + script;
                scriptEditor.Document.InsertText(DocumentModificationType.Change, scriptEditor.Caret.Offset, insert);
            }
        }

        /// <summary>
        /// With newLine, the text becomes a line of its own. At the start of a line it goes in
        /// before the current text followed by a newline; at the end of a line it follows a
        /// newline; in the middle of a line the caret first moves to the line end, so the current
        /// line is never split. Without newLine the selection is replaced.
        /// </summary>
        protected void viewModel_InsertScript(string script, bool newLine = true)
        {
            using (new SetFlag(isRecording, true, true))
            {
                if (newLine)
                {
                    var insert = script;
                    if (scriptEditor.SelectedView.CurrentDisplayLine.DocumentLine.IsLineStart(scriptEditor.Caret.Offset))
                        insert += Environment.NewLine;
                    else if (scriptEditor.SelectedView.CurrentDisplayLine.DocumentLine.IsLineEnd(scriptEditor.Caret.Offset))
                        insert = Environment.NewLine + script;
                    else
                    {
                        scriptEditor.SelectedView.Selection.MoveToLineEnd();
                        insert = Environment.NewLine + script;
                    }
                    scriptEditor.Document.InsertText(DocumentModificationType.Change, scriptEditor.Caret.Offset, insert);
                }
                else
                {
                    scriptEditor.Document.ReplaceText(DocumentModificationType.Change, scriptEditor.SelectedView.Selection.TextRange, script);
                }
            }
        }

        /// <summary>
        /// Converts the line and column to a document offset, deletes the given number of
        /// characters there, then inserts the new text at the same offset. viewModel_InsertSnippet
        /// calls it with a deletion of 0.
        /// </summary>
        protected void viewModel_ModifyScript(int lineIndex, int offsetFromLineStart, int deletion, string insertion)
        {
            var i = scriptEditor.Document.PositionToOffset(new DocumentPosition(lineIndex, offsetFromLineStart));
            scriptEditor.Document.DeleteText(DocumentModificationType.Delete, i, deletion);
            scriptEditor.Document.InsertText(DocumentModificationType.OverTyping, i, insertion);
        }

        protected void viewModel_ModifyLine(int offsetFromLineStart, int deletion, string insertion)
        {
            var i = lineEditor.Document.PositionToOffset(new DocumentPosition(0, offsetFromLineStart));
            lineEditor.Document.DeleteText(DocumentModificationType.Delete, i, deletion);
            lineEditor.Document.InsertText(DocumentModificationType.OverTyping, i, insertion);
        }

        /// <summary>
        /// Finds the snippet by the folder path stored in its tag by AddTagsForFileSnippets and by
        /// its title. A header-only snippet is loaded from its source file, and is inserted only
        /// when exactly one snippet comes out. Tabs become four spaces, as in
        /// scriptEditor_CodeSnippetActivating.
        /// </summary>
        protected void viewModel_InsertSnippet(int lineIndex, int offsetFromLineStart, string path, string name)
        {
            var folders = _snippetManager.GetSnippetFolder(Editor.Context.ApiVersion);
            if (folders == null)
                return;
            var snippet = FindSnippet(folders.ChildFolders, path, name);
            if (snippet == null)
                return;
            if (snippet.IsHeaderOnly)
            {
                var snippets = SyntaxEditor.CodeSnippet.LoadFromXml(snippet.SourceFile, false);
                if (snippets.Length != 1)
                    return;
                snippet = snippets[0];
            }
            viewModel_ModifyScript(lineIndex, offsetFromLineStart, 0, snippet.CodeText.Replace("\t", "    ").TrimStart());
        }

        /// <summary>
        /// Depth-first search: each folder's own snippets are checked before its child folders, and
        /// the first match is returned. Snippets without a path tag are never matched.
        /// </summary>
        private SyntaxEditor.CodeSnippet FindSnippet(SyntaxEditor.CodeSnippetFolderCollection folders, string path, string name)
        {
            foreach (var folder in folders.Cast<SyntaxEditor.CodeSnippetFolder>())
            {
                foreach (var snippet in folder.CodeSnippets.Cast<SyntaxEditor.CodeSnippet>())
                {
                    var snippetPath = snippet.Tag as string;
                    if (!string.IsNullOrEmpty(snippetPath))
                        if (snippetPath == path && snippet.Title == name)
                            return snippet;
                }
                var result = FindSnippet(folder.ChildFolders, path, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        protected void viewModel_ChangeScriptCaretPosition(int lineIndex, int offsetFromLineStart)
        {
            try
            {
                if (lineIndex >= scriptEditor.Document.Lines.Count)
                    lineIndex = scriptEditor.Document.Lines.Count - 1;
                if (offsetFromLineStart > scriptEditor.Document.Lines[lineIndex].Length)
                    offsetFromLineStart = scriptEditor.Document.Lines[lineIndex].Length;
                scriptEditor.Caret.Offset = scriptEditor.Document.PositionToOffset(new DocumentPosition(lineIndex, offsetFromLineStart));
            }
            catch
            {
                scriptEditor.SelectedView.Selection.MoveToDocumentEnd();
            }
        }

        /// <summary>
        /// Same clamping for the single line of the line editor; a failure moves the caret to the
        /// end.
        /// </summary>
        protected void viewModel_ChangeLineCaretPosition(int offsetFromLineStart)
        {
            try
            {
                if (offsetFromLineStart > lineEditor.Document.Lines[0].Length)
                    offsetFromLineStart = lineEditor.Document.Lines[0].Length;
                lineEditor.Caret.Offset = lineEditor.Document.PositionToOffset(new DocumentPosition(0, offsetFromLineStart));
            }
            catch
            {
                lineEditor.SelectedView.Selection.MoveToDocumentEnd();
            }
        }

        /// <summary>
        /// Tags every snippet with its folder path relative to rootPath, then recurses into child
        /// folders. Snippets that sit directly in the root get no tag, because GetFolder returns
        /// null for them.
        /// </summary>
        protected static void AddTagsForFileSnippets(SyntaxEditor.CodeSnippetFolderCollection folders, string rootPath)
        {
            foreach (SyntaxEditor.CodeSnippetFolder folder in folders)
            {
                foreach (SyntaxEditor.CodeSnippet snippet in folder.CodeSnippets)
                {
                    var location = GetFolder(rootPath, snippet.SourceFile);
                    if (!string.IsNullOrEmpty(location))
                        snippet.Tag = location;
                }
            }
            foreach (SyntaxEditor.CodeSnippetFolder folder in folders)
            {
                AddTagsForFileSnippets(folder.ChildFolders, rootPath);
            }
        }

        /// <summary>
        /// Example: root "C:\Snippets" and file "C:\Snippets\Loops\For.snippet" give "Loops", and a
        /// file in "...\Loops\Nested" gives "Loops/Nested". The prefix test is a plain StartsWith;
        /// a file outside the root, or directly in it, gives null.
        /// </summary>
        private static string GetFolder(string rootPath, string snippetPath)
        {
            var path = Path.GetDirectoryName(snippetPath);
            if (!path.StartsWith(rootPath))
                return null;
            if (path.Length == rootPath.Length)
                return null;
            return path.Substring(rootPath.Length + 1).Replace('\\', '/');
        }

        /// <summary>
        /// Adds "from namespace import name" for an ImportTag type, only in the script editor, only
        /// when the type is not already imported and only when the selection is on one line. The
        /// import goes below the leading run of '#' lines, and the user's selection is then put
        /// back.
        /// </summary>
        private void DoImport(ImportTag tag, SyntaxEditor.SyntaxEditor editor)
        {
            if (tag == null || tag.Type == null || editor != scriptEditor)
                return;
            if (Editor.PromptHelper.IsTypeImported(tag.Type))
                return;
            var selectionStart = editor.SelectedView.Selection.StartEditPosition;
            var selectionEnd = editor.SelectedView.Selection.EndEditPosition;
            if (selectionStart.Line != selectionEnd.Line)
                return;
            var importCounter = 0;
            // Each line is checked with the caret moved to its start, because GetLine reads the
            // caret position. The first line that is not a '#' line ends the loop, whether it has
            // text or is empty.
            foreach (DocumentLine line in editor.Document.Lines)
            {
                var lineText = line.Text.Trim();
                editor.SelectedView.Selection.EndOffset = editor.SelectedView.Selection.StartOffset = line.StartOffset;
                if (!lineText.StartsWith("#"))
                {
                    int lineNumber;
                    int offset;
                    if (!string.IsNullOrEmpty(GetLine(out lineNumber, out offset, editor).Trim()))
                        break;
                    if (string.IsNullOrEmpty(lineText))
                        break;
                }
                importCounter++;
            }
            // When every line is a '#' line, the import is appended at the end with newlines
            // around it; otherwise it goes in before the first other line.
            if (importCounter > editor.Document.Lines.Count - 1)
                editor.Document.AppendText($"\nfrom {tag.Type.Namespace} import {tag.Type.Name}\n");
            else
            {
                var importOffset = editor.Document.Lines[importCounter].StartOffset;
                editor.Document.InsertText(DocumentModificationType.Default, importOffset, $"from {tag.Type.Namespace} import {tag.Type.Name}\n");
            }
            // The import adds one line above the selection, so the selection is restored one line
            // lower at the same columns.
            var newStartOffset = editor.Document.Lines[selectionStart.Line + 1].StartOffset;
            editor.SelectedView.Selection.EndOffset = newStartOffset + selectionEnd.Character;
            editor.SelectedView.Selection.StartOffset = newStartOffset + selectionStart.Character;
        }

        /// <summary>
        /// Any change of the selected item clears the recorded key values of all editors.
        /// </summary>
        private void editor_IntelliPromptMemberListSelectedItemChanged(object sender, EventArgs args)
        {
            LastKeyIntellisense.Clear();
        }

        /// <summary>
        /// Runs after a member list closes. It removes the text the list typed for command items
        /// and then acts on the chosen item's tag: adding brackets for methods, opening parameter
        /// tips, importing types, applying casts, reopening lists or activating snippets. Any
        /// exception is swallowed.
        /// </summary>
        private void editor_IntelliPromptMemberClosed(object sender, CancelEventArgs args)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            editor.IntelliPrompt.ParameterInfo.ArrowKeySelectionEnabled = true;
            try
            {
                // Collapses the selection to its end, so the caret sits right after the completed
                // text.
                editor.SelectedView.Selection.StartOffset = editor.SelectedView.Selection.EndOffset;
                int? promptOffset;
                if (!_promptOffsets.TryGetValue(editor, out promptOffset))
                    return;
                if (!promptOffset.HasValue)
                    return;
                var item = editor.IntelliPrompt.MemberList.SelectedItem;
                var tag = item.Tag as ScriptTypeInfoTag;
                var tuple = item.Tag as Tuple<object, ScriptTypeInfoTag>;
                // When no item was really chosen, or the item has neither kind of tag, work
                // continues only if Enter or Tab closed the list, or if no key is recorded.
                if ((editor.IntelliPrompt.MemberList.IsSelectionVirtual || (tag == null && tuple == null)))
                {
                    int val;
                    if (LastKeyIntellisense.TryGetValue(editor, out val))
                        if (val != 13 && val != 9)
                            return;
                }
                // Cast and snippet items and ShowAll... are commands rather than text, so the
                // typed text from the prompt offset to the caret is deleted.
                if (tag != null || item.Text == "ShowAll...")
                {
                    var range = new TextRange(promptOffset.Value, editor.SelectedView.Selection.EndOffset);
                    editor.Document.DeleteText(DocumentModificationType.Default, range);
                }
                if (args.Cancel)
                    return;
                // Inside an active snippet only the field bookkeeping happens. ENTER is sent once
                // every field has been visited.
                if (editor.IntelliPrompt.CodeSnippets.IsActive && item.Text != "ShowAll...")
                {
                    _codeSnipppetInfo = null;
                    _codeSnippet = null;
                    if (_declarations != null && _declarations.Count == editor.IntelliPrompt.CodeSnippets.ActiveCodeSnippet.Declarations.Count)
                    {
                        _declarations = null;
                        SendKeys.Send("{ENTER}");
                    }
                    return;
                }

                var previousTokenText = string.Empty;
                if (editor.SelectedView.GetPreviousToken() != null)
                    previousTokenText = editor.Document.GetTokenText(editor.SelectedView.GetPreviousToken());
                // Unless the item is a command, the token before the caret must be an identifier;
                // otherwise the completion is left as typed.
                if (!Regex.Match(previousTokenText, @"^[_a-zA-Z]\w*$").Success && tag == null && item.Text != "ShowAll...")
                    return;
                if (item.Tag is MethodInfo)
                {
                    // A generic method gets "[]()". Three moves left put the caret between the
                    // square brackets, and the list reopens in type-only mode for the type
                    // argument.
                    if ((item.Tag as MethodInfo).IsGenericMethodDefinition)
                    {
                        editor.Document.InsertText(DocumentModificationType.Default, editor.SelectedView.Selection.StartOffset, @"[]()");
                        editor.SelectedView.Selection.MoveLeft();
                        editor.SelectedView.Selection.MoveLeft();
                        editor.SelectedView.Selection.MoveLeft();
                        Prompt(editor, true);
                    }
                    else if ((item.Tag as MethodInfo).GetParameters().Length == 0)
                    {
                        editor.Document.InsertText(DocumentModificationType.Default, editor.SelectedView.Selection.StartOffset, "()");
                    }
                    else
                    {
                        editor.Document.InsertText(DocumentModificationType.Default, editor.SelectedView.Selection.StartOffset, "(");
                        PromptParameter(editor);
                    }
                }
                else if (item.Tag is IFunction)
                {
                    // Opens the bracket for a script function. A user-defined function without
                    // parameters is closed at once; all others show the parameter tip.
                    var function = item.Tag as IFunction;
                    editor.Document.InsertText(DocumentModificationType.Default, editor.SelectedView.Selection.StartOffset, "(");
                    if (function.Parameters == null || function.Parameters.Count == 0)
                        if (function.UserDefined)
                        {
                            editor.Document.InsertText(DocumentModificationType.Default, editor.SelectedView.Selection.StartOffset, ")");
                            return;
                        }
                    PromptParameter(editor);
                }
                else if (item.Tag is Type || item.Tag is ImportTag)
                {
                    var t = item.Tag as Type;
                    var wrapper = item.Tag as ImportTag;
                    if (wrapper != null)
                        t = wrapper.Type;
                    if (t != null)
                    {
                        // When the word before the prompt offset, skipping one run of whitespace,
                        // is "[", the type is being typed as a generic argument. Example: choosing
                        // a type after "List[" only adds the import, with no brackets.
                        if (promptOffset.Value > 1)
                        {
                            var offsetAheadMember = editor.Document.GetWordText(promptOffset.Value - 1);
                            if (offsetAheadMember.Trim() == "")
                                offsetAheadMember = editor.Document.GetWordText(promptOffset.Value - 1 - offsetAheadMember.Length);
                            if (offsetAheadMember == "[")
                            {
                                DoImport(wrapper, editor);
                                return;
                            }
                        }
                        // A generic type definition gets "[]()" with the caret inside the square
                        // brackets, a type-only list and the import.
                        if (t.IsGenericTypeDefinition)
                        {
                            editor.Document.InsertText(DocumentModificationType.Default, editor.SelectedView.Selection.StartOffset, @"[]()");
                            editor.SelectedView.Selection.MoveLeft();
                            editor.SelectedView.Selection.MoveLeft();
                            editor.SelectedView.Selection.MoveLeft();
                            Prompt(editor, true);
                            DoImport(wrapper, editor);
                            return;
                        }
                        DoImport(wrapper, editor);
                    }
                }
                else if (tag != null && item.Text == "Cast...")
                    PromptType(editor, tag);
                else if (tag != null && item.Text == "ShowAll...")
                    PromptType(editor, tag, false);
                else if (tag == null && item.Text == "ShowAll...")
                {
                    // The ShowAll... item from Prompt carries the typeOnly flag as its tag, so the
                    // full list is reopened in the same mode without filtering.
                    var typeOnly = false;
                    if (item.Tag != null && item.Tag is bool)
                        typeOnly = (bool)item.Tag;
                    Prompt(editor, typeOnly: typeOnly, filter: false);
                }
                else if (tag != null && tag.Snippet != null)
                {
                    // The type info is cloned so the snippet works on its own copy. A '.' just
                    // before the caret is deleted, and the tag is stored on the snippet for the
                    // field handlers.
                    tag = new ScriptTypeInfoTag(tag.Type.CloneTemp(), tag.LineNumber, tag.Offset, tag.Line, tag.Snippet);
                    if (editor.Document.GetTokenText(editor.SelectedView.GetPreviousToken()) == ".")
                        editor.Document.DeleteText(DocumentModificationType.Default, editor.SelectedView.Selection.EndOffset - 1, 1);
                    tag.Snippet.Tag = tag;
                    var contextSensitiveSnippet = tag.Snippet as ContextSensitiveSnippet;
                    // Non-inline snippets replace the line from its indentation onwards. Inline
                    // ones take over the expression before the caret, and nothing is activated if
                    // that expression has unbalanced brackets or quotes.
                    if (contextSensitiveSnippet == null || !contextSensitiveSnippet.Inline)
                        editor.SelectedView.Selection.SelectToLineStartAfterIndentation();
                    else
                    {
                        if (!SelectPreviousExpression(editor))
                            return;
                    }
                    editor.IntelliPrompt.CodeSnippets.Activate(tag.Snippet);
                }
                else if (item.Tag is Tuple<object, ScriptTypeInfoTag>)
                {
                    // A chosen cast deletes the typed text, sets CastedType on the shared type
                    // info, reports the cast type name (or null) to the view model and reopens the
                    // member list for the new type.
                    tag = tuple.Item2;
                    var info = tag.Type;
                    var range = new TextRange(promptOffset.Value, editor.SelectedView.Selection.EndOffset);
                    editor.Document.DeleteText(DocumentModificationType.Default, range);
                    info.CastedType = tuple.Item1;
                    ViewModel.OnTypeCast(tag.LineNumber, tag.Line, tag.Offset, info.CastedType == null ? null : info.CastedTypeName);
                    Prompt(editor);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Only escapes the text for IntelliPrompt markup.
        /// </summary>
        public static string ConvertToXaml(string orig)
        {
            return ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(orig);
        }

        /// <summary>
        /// Finds the member behind the item, either directly, through IMember.Info or from a cast
        /// tuple, and asks DocumentationHelper for its description. An IHasComment tag is used when
        /// no member is found. Exceptions leave the description empty.
        /// </summary>
        private void editor_IntelliPromptMemberListItemDescriptionRequested(object sender, EventArgs e)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            if (editor == null)
                return;
            try
            {
                var item = editor.IntelliPrompt.MemberList.SelectedItem;
                var member = item.Tag as MemberInfo;
                var iMember = item.Tag as IMember;
                if (iMember != null)
                    member = iMember.Info;
                var wrapper = item.Tag as Tuple<object, ScriptTypeInfoTag>;
                if (wrapper != null)
                    member = wrapper.Item1 as MemberInfo;
                if (member != null)
                {
                    var comment = Editor.DocumentationHelper.GetDocumentation(member);
                    if (comment != null)
                        item.Description = comment.ToString(ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText);
                }
                else
                {
                    var block = item.Tag as IHasComment;
                    if (block != null)
                        item.Description = block.Comment.ToString(ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Enter runs the line, and Up or Down move through the line history with the caret placed
        /// at the end of the recalled line.
        /// </summary>
        private void lineEditor_KeyTyped(object sender, KeyTypedEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                Editor.ExecuteLine(null);
            else if (e.KeyData == Keys.Up)
            {
                Editor.LineHistoryBack();
                lineEditor.SelectedView.Selection.MoveToLineEnd();
            }
            else if (e.KeyData == Keys.Down)
            {
                Editor.LineHistoryForward();
                lineEditor.SelectedView.Selection.MoveToLineEnd();
            }
        }

        /// <summary>
        /// The member list trigger (a '.' typed) opens the member list for the expression before
        /// the caret.
        /// </summary>
        private void editor_TriggerActivated(object sender, SyntaxEditor.TriggerEventArgs e)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            if (editor == null)
                return;
            if (e.TriggerKey == "MemberListTrigger")
                Prompt(editor);
        }

        /// <summary>
        /// Cancels an active snippet when the selection lies outside all its fields, records the
        /// key, then handles the editor's shortcuts. Most shortcuts apply to both editors.
        /// </summary>
        private void editor_KeyTyped(object sender, KeyTypedEventArgs e)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            if (editor.IntelliPrompt.CodeSnippets.IsActive)
            {
                var cancel = false;
                foreach (CodeSnippetDeclaration declaration in editor.IntelliPrompt.CodeSnippets.ActiveCodeSnippet.Declarations)
                {
                    if (editor.IntelliPrompt.CodeSnippets.GetTextRangeForDeclaration(declaration.ID).IntersectsWith(editor.SelectedView.Selection.TextRange))
                        cancel = true;
                }
                if (!cancel)
                    editor.IntelliPrompt.CodeSnippets.Cancel();
            }
            LastKeyTyped[editor] = e.KeyData;
            // Ctrl+Space forces an unfiltered list, even in the middle of a word.
            if (e.KeyData == (Keys.Space | Keys.Control))
            {
                Prompt(editor, force: true, filter: false);
            }
            else if (e.KeyChar == ',')
            {
                // A comma and both parentheses refresh the parameter tip, because they change the
                // call or the argument index.
                PromptParameter(editor);
            }
            else if (e.KeyChar == '(')
            {
                PromptParameter(editor);
            }
            else if (e.KeyChar == ')')
            {
                PromptParameter(editor);
            }
            else if (e.KeyData == (Keys.D | Keys.Control))
            {
                editor.SelectedView.Indent();
            }
            else if (e.KeyData == (Keys.D | Keys.Shift | Keys.Control))
            {
                editor.SelectedView.Outdent();
            }
            else if (e.KeyData == (Keys.Insert | Keys.Control) && editor == scriptEditor)
            {
                Insert(editor);
            }
            else if (e.KeyData == (Keys.S | Keys.Control))
            {
                ViewModel.Save.Execute();
            }
            else if (e.KeyData == (Keys.I | Keys.Control))
            {
                ViewModel.Selection.Execute();
                e.Cancel = true;
            }
            else if (e.KeyData == (Keys.W | Keys.Control))
            {
                Editor.Context.InsertProjectionMatrix();
            }
            else if (e.KeyData == (Keys.K | Keys.Shift | Keys.Control))
            {
                editor.SelectedView.UncommentLines("# ");
            }
            else if (e.KeyData == (Keys.K | Keys.Control))
            {
                editor.SelectedView.CommentLines("# ");
            }
            else if (e.KeyData == (Keys.F | Keys.Control) || e.KeyData == (Keys.H | Keys.Control))
            {
                ViewModel.FindReplace.Execute();
            }
            else if (e.KeyData == Keys.F10)
            {
                ViewModel.Step.Execute();
            }
            else if (e.KeyData == Keys.F11)
            {
                ViewModel.Step.Execute();
            }
            else if (e.KeyData == Keys.F5)
            {
                ViewModel.Continue.Execute();
            }
            else if (e.KeyData == Keys.F8)
            {
                Editor.Context.RecordSelectionValidation();
            }
            else if (e.KeyData == Keys.Escape)
            {
                // Escape clears the statement and syntax error marks and aborts the script.
                editor.Document.SpanIndicatorLayers[NextStatementLayerName].Clear();
                editor.Document.SpanIndicatorLayers[SyntaxErrorLayerName].Clear();
                Editor.Context.ScriptAbort();
            }
            else if (e.KeyData == (Keys.C | Keys.Shift | Keys.Control))
            {
                ScriptCopy(editor);
            }
            else if (e.KeyData == Keys.Back)
            {
                var backspaceEditor = editor as OblaLioSyntaxEditor;
                if (!(editor is OblaLioSyntaxEditor))
                    editor.Document.DeleteText(DocumentModificationType.BackDelete, editor.SelectedView.Selection.StartOffset - 1, 1);
                var backspace = backspaceEditor.BackSpaceCommand;
                if (backspace == null)
                {
                    editor.Document.DeleteText(DocumentModificationType.BackDelete, editor.SelectedView.Selection.StartOffset - 1, 1);
                    return;
                }
                if (editor.SelectedView.Selection.StartOffset == editor.SelectedView.Selection.EndOffset)
                {
                    var line = editor.SelectedView.CurrentDocumentLine.Text;
                    var offset = editor.SelectedView.Selection.StartEditPosition.Character;
                    var start = line.Substring(0, offset);
                    if (!string.IsNullOrEmpty(start) && string.IsNullOrEmpty(start.Trim()))
                    {
                        var remaining = start.Length % 4;
                        if (remaining == 0)
                            remaining = 4;
                        for (var i = 0; i < remaining; i++)
                        {
                            editor.SelectedView.RaiseEditCommand(backspace);
                            editor.Focus();
                        }
                        return;
                    }
                }
                editor.SelectedView.RaiseEditCommand(backspace);
                editor.Focus();
            }
        }

        /// <summary>
        /// Lists the snippet folders of the current API version, offering expansion snippets only.
        /// </summary>
        private void Insert(SyntaxEditor.SyntaxEditor editor)
        {
            var folders = _snippetManager.GetSnippetFolder(Editor.Context.ApiVersion);
            editor.IntelliPrompt.CodeSnippets.ShowInsertSnippetPopup(editor.Caret.Offset, "Insert Snippet:", folders, SyntaxEditor.CodeSnippetTypes.Expansion);
        }

        /// <summary>
        /// Scans left from the caret for the '(' that opens the call around it, counting commas at
        /// the top level as the argument index. Example: "f(a, g(b), " with the caret at the end
        /// returns index 1 and paramIndex 2, because the comma inside g(b) is ignored. Lines that
        /// start with "def" return -1.
        /// </summary>
        private int GetMethodOffset(string line, int offset, out int paramIndex)
        {
            var level = 0;
            paramIndex = 0;
            if (Regex.Match(line.Trim(), @"^def\W").Success)
                return -1;
            for (var i = offset - 1; i > -1; i--)
            {
                if (line[i] == ')')
                    level++;
                if (line[i] == '(')
                {
                    level--;
                    if (level == -1)
                        return i;
                }
                if (line[i] == ',' && level == 0)
                    paramIndex++;
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the parameter tip for the call around the caret; nothing happens while a
        /// journal is running. The callee comes from FindTypeInfo, which is retried with a
        /// different fifth flag when the first attempt gives no assumed type. Script functions,
        /// .NET methods, constructors and module, class and global-class members are each handled.
        /// All exceptions leave the tip hidden.
        /// </summary>
        private void PromptParameter(SyntaxEditor.SyntaxEditor syntaxEditor)
        {
            if (Editor.JournalRunning)
                return;
            syntaxEditor.IntelliPrompt.ParameterInfo.Hide();
            syntaxEditor.IntelliPrompt.ParameterInfo.Info.Clear();
            PromptMethods = null;
            try
            {
                var line = syntaxEditor.SelectedView.CurrentDocumentLine;
                var offset = syntaxEditor.SelectedView.Selection.StartEditPosition.Character;
                int parameterIndex;
                var index = GetMethodOffset(line.Text, offset, out parameterIndex);
                if (index < 0)
                    return;
                string remaining;
                string methodName;
                var info = Editor.PromptHelper.FindTypeInfo(syntaxEditor == lineEditor ? -1 : line.Index, line.Text, index, out remaining, out methodName, false, false, false);
                if (info == null || info.AssumedType == null)
                    info = Editor.PromptHelper.FindTypeInfo(syntaxEditor == lineEditor ? -1 : line.Index, line.Text, index, out remaining, out methodName, true, false, false);
                object lastType = info == null ? null : info.CastedType;
                var function = info == null ? null : info.DefiningObject as IFunction;
                // Follows return types while text remains after the resolved part, and stops when
                // a function returns itself so the loop cannot cycle.
                while (function != null && !string.IsNullOrEmpty(remaining))
                {
                    if (lastType == function.ReturnType)
                        break;
                    lastType = function.ReturnType;
                    function = lastType as IFunction;
                }
                var nativeType = lastType as Type;
                if (function != null && string.IsNullOrEmpty(remaining))
                {
                    var method = MethodDeclaration.Create(function, Editor);
                    syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(method.GetQuickInfoForFunctionDeclaration(parameterIndex));
                    PromptMethods = new[] { method };
                    syntaxEditor.IntelliPrompt.ParameterInfo.Show(0);
                    return;
                }
                else if (nativeType != null && !string.IsNullOrEmpty(remaining))
                {
                    // Only a single member name is resolved; text before any "[" is used. Example:
                    // "Add[int]" looks up "Add", while "a.b" gives two parts and no tip.
                    var remnant = remaining.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (remnant.Length != 1)
                        return;
                    var memberName = remnant[0].Split(new string[] { "[" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    var types = new List<Type>() { nativeType };
                    types.AddRange(nativeType.GetInterfaces());
                    var methods = new List<MethodDeclaration>();
                    foreach (var type in types)
                    {
                        methods.AddRange(type.GetMethods().Where(candidate => candidate.Name == memberName && candidate.IsPublic).Select(candidate => new MethodDeclaration(candidate, Editor)).ToList());
                    }

                    // Extension methods are gathered for the type, its interfaces and its whole
                    // base chain, while direct methods come only from the type and its interfaces.
                    var extensionTypes = new Set<Type>{ nativeType };
                    extensionTypes.AddRange(nativeType.GetInterfaces());
                    var cur = nativeType.BaseType;
                    while (cur != null && cur.BaseType != cur)
                    {
                        extensionTypes.Add(cur);
                        cur = cur.BaseType;
                    }
                    foreach (var type in extensionTypes)
                    {
                        var extenions = Editor.PromptHelper.GetExtensionMethods(type);
                        if (extenions != null)
                            methods.AddRange(extenions.Where(candidate => candidate.Name == memberName).Select(extensions => new MethodDeclaration(extensions, Editor, true)));
                    }

                    syntaxEditor.IntelliPrompt.ParameterInfo.CloseDelimiterCharacter = ')';
                    syntaxEditor.IntelliPrompt.ParameterInfo.ParameterDelimiterCharacter = ',';
                    foreach (var method in methods)
                        syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(method.GetQuickInfoForFunctionDeclaration(parameterIndex));
                    PromptMethods = methods.ToList();
                    if (PromptMethods.Count > 0)
                    {
                        // A previous overload index past the new list is reset to 0 before
                        // showing.
                        if (syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex >= PromptMethods.Count)
                            syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex = 0;
                        syntaxEditor.IntelliPrompt.ParameterInfo.Show(0);
                        return;
                    }
                    else
                        syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex = 0;
                }
                else if (nativeType != null && string.IsNullOrEmpty(remaining))
                {
                    // With nothing after the type name, the call is a constructor, so the public
                    // constructors become the overloads.
                    var methods = nativeType.GetConstructors().Where(ctor => ctor.IsPublic).Select(ctor => new MethodDeclaration(ctor, Editor));
                    syntaxEditor.IntelliPrompt.ParameterInfo.CloseDelimiterCharacter = ')';
                    syntaxEditor.IntelliPrompt.ParameterInfo.ParameterDelimiterCharacter = ',';
                    foreach (var method in methods)
                        syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(method.GetQuickInfoForFunctionDeclaration(parameterIndex));
                    PromptMethods = methods.ToList();
                    if (PromptMethods.Count > 0)
                    {
                        if (syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex >= PromptMethods.Count)
                            syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex = 0;
                        syntaxEditor.IntelliPrompt.ParameterInfo.Show(0);
                        return;
                    }
                    else
                        syntaxEditor.IntelliPrompt.ParameterInfo.SelectedIndex = 0;
                }
                var module = lastType as IModule;
                if (module != null && !string.IsNullOrEmpty(remaining))
                {
                    function = module.Functions.FirstOrDefault(f => f.Name == remaining);
                    lastType = function;
                    remaining = string.Empty;
                }
                var cls = lastType as IClass;
                if (cls != null && !string.IsNullOrEmpty(remaining))
                {
                    function = cls.Functions.FirstOrDefault(f => f.Name == remaining);
                    lastType = function;
                    remaining = string.Empty;
                }
                var gClass = lastType as IGlobalClass;
                if (gClass != null && !string.IsNullOrEmpty(remaining))
                {
                    MethodDeclaration mDecl = null;
                    MethodInfo m;
                    // A Python function of the same name replaces a .NET method found in Methods.
                    if (gClass.Methods.TryGetValue(remaining, out m))
                        mDecl = new MethodDeclaration(m, Editor);
                    var f = gClass.PyFunctions.FirstOrDefault(fun => fun.Name == remaining);
                    if (f != null)
                        mDecl = MethodDeclaration.Create(f, Editor);
                    if (mDecl == null)
                        return;
                    syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(mDecl.GetQuickInfoForFunctionDeclaration(parameterIndex));
                    PromptMethods = new[] { mDecl };
                    syntaxEditor.IntelliPrompt.ParameterInfo.Show(0);
                    return;
                }
                var token = lastType as IClass;
                if (token != null && string.IsNullOrEmpty(remaining))
                {
                    var method = new MethodDeclaration(token as IFunction);
                    syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(method.GetQuickInfoForFunctionDeclaration(parameterIndex));
                    PromptMethods = new[] { method };
                    syntaxEditor.IntelliPrompt.ParameterInfo.Show(0);
                    return;
                }
                if (function != null && string.IsNullOrEmpty(remaining))
                {
                    var method = MethodDeclaration.Create(function, Editor);
                    syntaxEditor.IntelliPrompt.ParameterInfo.Info.Add(method.GetQuickInfoForFunctionDeclaration(parameterIndex));
                    PromptMethods = new[] { method };
                    syntaxEditor.IntelliPrompt.ParameterInfo.Show(0);
                    return;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Lists the derived types of the tag's type as cast choices. With filter, only
        /// DerivedTypes is shown, and ShowAll... is added when DerivedTypesAll has more. The prompt
        /// offset is recorded only when the list actually opens.
        /// </summary>
        private void PromptType(SyntaxEditor.SyntaxEditor editor, ScriptTypeInfoTag tag, bool filter = true)
        {
            if (Editor.JournalRunning || editor.IntelliPrompt.MemberList.Visible)
                return;
            try
            {
                _promptOffsets[editor] = null;
                if (tag == null)
                    return;
                var info = tag.Type;
                if (info == null)
                    return;
                var derivedTypes = filter ? info.DerivedTypes : info.DerivedTypesAll;
                editor.IntelliPrompt.MemberList.Clear();
                if (derivedTypes != null)
                {
                    foreach (var derivedType in derivedTypes)
                    {
                        var castTag = new Tuple<object, ScriptTypeInfoTag>(derivedType.Value, tag);
                        // Each entry carries the cast target and the original tag, which the
                        // closed handler reads as a tuple to apply the cast.
                        editor.IntelliPrompt.MemberList.Add(new SyntaxEditor.IntelliPromptMemberListItem(derivedType.Key, 23, Tag = castTag));
                    }
                }
                if (filter && info.DerivedTypesAll.Count > info.DerivedTypes.Count)
                {
                    var item = new SyntaxEditor.IntelliPromptMemberListItem("ShowAll...", 52, tag);
                    editor.IntelliPrompt.MemberList.Add(item);
                }
                if (editor.IntelliPrompt.MemberList.Count > 0)
                {
                    editor.IntelliPrompt.ParameterInfo.ArrowKeySelectionEnabled = false;
                    editor.IntelliPrompt.MemberList.Show(Math.Min(editor.SelectedView.Selection.StartOffset, editor.SelectedView.Selection.EndOffset), Math.Abs(editor.SelectedView.Selection.EndOffset - editor.SelectedView.Selection.StartOffset));
                    _promptOffsets[editor] = editor.SelectedView.Selection.StartOffset;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Holds one overload's display data for the parameter tip, built from reflection or from a
        /// script function.
        /// </summary>
        protected class MethodDeclaration
        {
            private IScriptEditor viewModel;
            public MemberInfo MethodInfo { get; set; }
            public string Name { get; set; }
            public ICollection<string> Parameters { get; set; }
            public Dictionary<string, Type> ParameterTypes { get; set; }
            public Dictionary<string, string> ParameterDefaults { get; set; }
            public Dictionary<string, string> ParametersInfo { get; set; }
            private IFunction _function;
            public string Summary { get; set; }
            public string ReturnType { get; set; }
            public MethodDeclaration(MethodInfo info, IScriptEditor viewModel, bool @extension = false)
            {
                // The name is shown as DeclaringType.Name when a declaring type exists.
                ReturnType = FormatTypeName(info.GetReturnTypeScript());

                Name = string.Empty;
                if (info.DeclaringType != null)
                    Name += FormatTypeName(info.DeclaringType) + ".";
                Name += info.Name;

                SetParameters(info, viewModel, @extension);
                MethodInfo = info;
                this.viewModel = viewModel;
            }
            public MethodDeclaration(ConstructorInfo info, IScriptEditor viewModel)
            {
                ReturnType = FormatTypeName(info.DeclaringType);

                Name = FormatTypeName(info.DeclaringType);

                SetParameters(info, viewModel);
                MethodInfo = info;
                this.viewModel = viewModel;
            }
            /// <summary>
            /// Out parameters are left out, and for extension methods the first parameter, the
            /// extended instance, is dropped. A default value of DBNull means no default, and a
            /// null default is shown as "None". Summary and parameter descriptions are filled only
            /// when documentation exists.
            /// </summary>
            private void SetParameters(MethodBase info, IScriptEditor viewModel, bool ext = false)
            {
                var secretParameters = info.GetParameters().Where(i => !i.IsOut);
                if (ext)
                    secretParameters = secretParameters.Skip(1).ToArray();
                Parameters = secretParameters.Select(parameterInfo => parameterInfo.Name).ToList();
                ParameterTypes = secretParameters.ToDictionary(parameterInfo => parameterInfo.Name, parameterInfo => parameterInfo.ParameterType);
                ParameterDefaults = secretParameters.ToDictionary(parameterInfo => parameterInfo.Name, parameterInfo => parameterInfo.DefaultValue == DBNull.Value ? string.Empty : parameterInfo.DefaultValue == null ? "None" : parameterInfo.DefaultValue.ToString());
                var doc = viewModel.DocumentationHelper.GetDocumentation(info);
                if (doc == null)
                    return;
                Summary = ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(doc.Summary);

                ParametersInfo = new Dictionary<string, string>();
                if (doc.Parameters != null)
                {
                    foreach (var pa in doc.Parameters)
                        ParametersInfo[pa.Key] = ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(pa.Value);
                }
            }

            /// <summary>
            /// A function backed by a reflected MethodInfo through IMember uses the reflection
            /// constructor; any other function uses its own script metadata.
            /// </summary>
            public static MethodDeclaration Create(IFunction func, IScriptEditor viewModel, bool @extension = false)
            {
                var iMem = func as IMember;
                if (iMem != null)
                {
                    var method = iMem.Info as MethodInfo;
                    if (method != null)
                        return new MethodDeclaration(method, viewModel, @extension);
                }
                return new MethodDeclaration(func);
            }

            /// <summary>
            /// A function that is not user-defined and has no return type name shows "unknown".
            /// Parameter types and defaults stay empty, so the tip shows bare names.
            /// </summary>
            public MethodDeclaration(IFunction func)
            {
                if (!func.UserDefined && string.IsNullOrEmpty(func.ReturnTypeName))
                    ReturnType = "unknown";
                else
                    ReturnType = func.ReturnTypeName;
                _function = func;
                Name = func.Name;
                Summary = ConvertToXaml(func.Doc);
                Parameters = func.Parameters;
                ParameterTypes = new Dictionary<string, Type>();
                ParametersInfo = new Dictionary<string, string>();
                ParameterDefaults = new Dictionary<string, string>();
            }
            /// <summary>
            /// Builds IntelliPrompt markup: an icon, the return type, the name in teal and the
            /// parameter list with the current argument in bold, each with its type and default
            /// when known. Example: parameters a and b with index 1 and no types give "(a,
            /// &lt;b&gt;b&lt;/b&gt;)". Built-in functions with no known parameters show
            /// "...unknown...". The summary and the current argument's description follow.
            /// </summary>
            public string GetQuickInfoForFunctionDeclaration(int parameterIndex)
            {
                var builder = new StringBuilder();
                builder.Append("<img src=\"resource:PublicMethod\" align=\"absbottom\"/> ");
                builder.Append($"{ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(ReturnType)} <span style=\"color: teal;\">{ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(Name)}</span>");
                builder.Append("(");

                if (Parameters != null)
                {
                    for (var i = 0; i < Parameters.Count; i++)
                    {
                        if (i > 0)
                            builder.Append(", ");
                        if (parameterIndex == i)
                            builder.Append("<b>");
                        Type type;
                        if (ParameterTypes.TryGetValue(Parameters.ElementAt(i), out type))
                        {
                            builder.Append(FormatTypeName(type));
                            builder.Append(" ");
                        }
                        builder.Append(Parameters.ElementAt(i));
                        string parameterDefault;
                        if (ParameterDefaults.TryGetValue(Parameters.ElementAt(i), out parameterDefault) && !string.IsNullOrEmpty(parameterDefault))
                        {
                            builder.Append(" = ");
                            builder.Append(parameterDefault);
                        }
                        if (parameterIndex == i)
                            builder.Append("</b>");
                    }
                }
                if (_function != null && !_function.UserDefined)
                    if (Parameters == null || Parameters.Count == 0)
                        builder.Append("...unknown...");
                builder.Append(")<br/>");

                if (Summary != null)
                    builder.Append(Summary);
                // The description line appears only when the index names an existing parameter.
                if (Parameters != null && Parameters.Count > parameterIndex && parameterIndex >= 0)
                {
                    string doc;
                    if (ParametersInfo.TryGetValue(Parameters.ElementAt(parameterIndex), out doc))
                    {
                        builder.Append("<br/>");
                        builder.AppendFormat("<b>{0}</b>: {1}", Parameters.ElementAt(parameterIndex),
                            ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(doc ?? string.Empty));
                    }
                }
                return builder.ToString();
            }

            private string FormatTypeName(Type type)
            {
                return ActiproSoftware.SyntaxEditor.IntelliPrompt.EscapeMarkupText(type.GetSimpleNameScript());
            }
        }

        /// <summary>
        /// Collapses each top-level bracket group to "()" so that only the outer shape of the
        /// expression remains. Example: "f(g(1), 2).x(" becomes "f().x(", since the last '(' is
        /// never closed. A ')' with no opener gives an empty string.
        /// </summary>
        private string Reduce(string line)
        {
            var stack = new Stack<int>();
            var ranges = new List<string>();
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (c == '(')
                    stack.Push(i);
                if (c == ')')
                {
                    if (!stack.Any())
                        return string.Empty;
                    var test = stack.Pop();
                    if (!stack.Any())
                        ranges.Add(line.Substring(test, i - test + 1));
                }
            }
            foreach (var remove in ranges)
                line = line.Replace(remove, "()");
            return line;
        }

        /// <summary>
        /// True only when nothing is selected, the text before the caret, once its bracket groups
        /// are collapsed, holds only whitespace, word characters, brackets and dots, and only
        /// whitespace follows. Prompt offers all snippets in that case and only inline snippets
        /// otherwise.
        /// </summary>
        private bool CheckValidSnippet(SyntaxEditor.SyntaxEditor editor)
        {
            if (editor.SelectedView.Selection.EndOffset != editor.SelectedView.Selection.StartOffset)
                return false;
            // The whole line is read, so the text after the caret can be checked below.
            var line = editor.Document.Lines[editor.SelectedView.Selection.EndEditPosition.Line].Text;
            var offset = editor.SelectedView.Selection.EndEditPosition.Character;
            var reduced = Reduce(line.Substring(0, offset));
            if (Regex.Match(reduced, @"[^\s\(\[\)\]\w\.]").Success)
                return false;
            return string.IsNullOrEmpty(line.Substring(offset).Trim());
        }

        /// <summary>
        /// Extends the current position forward to the end of the word under the caret, then splits
        /// the text before and after on runs of non-word characters. currentIndex points at the
        /// caret's word. Example: "obj." with the caret after the dot gives ["obj", ""] and index
        /// 1.
        /// </summary>
        private List<string> GetCurrentWords(SyntaxEditor.SyntaxEditor editor, out int currentIndex)
        {
            var words = new List<string>();
            var line = editor.SelectedView.CurrentDocumentLine.Text;
            var offset = editor.SelectedView.Selection.StartEditPosition.Character;
            for (; offset < line.Length; offset++)
            {
                if (!(char.IsLetterOrDigit(line[offset]) || line[offset] == '_'))
                    break;
            }
            var firstPart = line.Substring(0, offset);
            var secondPart = string.Empty;
            if (offset < line.Length)
                secondPart = line.Substring(offset);
            words.AddRange(Regex.Split(firstPart.TrimStart(), @"[^\w]+"));
            currentIndex = words.Count - 1;
            if (!string.IsNullOrEmpty(secondPart))
                words.AddRange(Regex.Split(secondPart.Trim(), @"[^\w]+"));
            return System.Linq.Enumerable.ToList(words);
        }
        /// <summary>
        /// How the word at the caret is classified, which decides whether Prompt opens a list at
        /// all.
        /// </summary>
        private enum WordIntellisenseType
        {
            Variable,
            VariableName,
            Keyword,
            Type,
            Member,
            First,
            Any,
            Import,
            Comment,
            Part,
            None
        }

        /// <summary>
        /// Classifies in a fixed order. The first word on the line is First; a token coloured
        /// Maroon is Comment; when inEdit is set, a caret touching word characters is Part. Names
        /// after "for" and on def or class lines are VariableName, an empty or null joined line is
        /// Comment, import and from lines are Import, and a leading parenthesised group is
        /// VariableName.
        /// </summary>
        private WordIntellisenseType GetWordType(SyntaxEditor.SyntaxEditor editor, out string name, out int lineNumber, out int offset, out string line, bool? inEdit = null)
        {
            int currentIndex;
            var words = GetCurrentWords(editor, out currentIndex);
            line = GetLine(out lineNumber, out offset, editor);
            if (words == null || words.Count == 0)
            {
                name = string.Empty;
                return WordIntellisenseType.First;
            }
            name = words[currentIndex];
            if (currentIndex == 0)
                return WordIntellisenseType.First;
            if (editor.SelectedView.GetCurrentToken().HighlightingStyle.ForeColor == Color.Maroon)
                return WordIntellisenseType.Comment;
            if (inEdit ?? false)
            {
                if (line.Length > offset - 1 && offset >= 1)
                {
                    if (char.IsLetterOrDigit(line[offset - 1]) ||
                        line[offset - 1] == '_')
                        return WordIntellisenseType.Part;
                }
                if (line.Length > offset)
                {
                    if (char.IsLetterOrDigit(line[offset]) ||
                        line[offset] == '_' || line[offset] == '.')
                        return WordIntellisenseType.Part;
                }
            }
            if (words[currentIndex - 1] == "for")
                return WordIntellisenseType.VariableName;
            if (words[0] == "def")
                return WordIntellisenseType.VariableName;
            if (words[0] == "class")
                return WordIntellisenseType.VariableName;
            // GetLine returns null inside a triple-quoted block, so that case is also treated as a
            // comment.
            if (string.IsNullOrEmpty(line))
                return WordIntellisenseType.Comment;
            if (Regex.Match(editor.SelectedView.CurrentDisplayLine.Text, @"(\s|^)import(\s|$)").Success)
                return WordIntellisenseType.Import;
            if (Regex.Match(editor.SelectedView.CurrentDisplayLine.Text, @"(\s|^)from(\s|$)").Success)
                return WordIntellisenseType.Import;
            if (line.Trim().StartsWith("(") && !line.Substring(0, offset).Contains(")"))
                return WordIntellisenseType.VariableName;
            return WordIntellisenseType.Any;
        }

        /// <summary>
        /// Tab closes the list unchanged. For the first word on a line, when the chosen item equals
        /// the typed text except for case, closing is cancelled for tagged items. Example: typed
        /// "print" with item "Print" cancels; an exact "print" does not. Any exception lets the
        /// list close.
        /// </summary>
        private void editor_IntelliPromptClosing(object sender, CancelEventArgs args)
        {
            try
            {
                var editor = sender as SyntaxEditor.SyntaxEditor;
                Keys lastKeyTyped;
                if (LastKeyTyped.TryGetValue(editor, out lastKeyTyped))
                    if (lastKeyTyped == Keys.Tab)
                        return;
                string matchText;
                int lineNumber;
                int offset;
                string line;
                var wordType = GetWordType(editor, out matchText, out lineNumber, out offset, out line);
                if (wordType == WordIntellisenseType.First &&
                    !editor.IntelliPrompt.MemberList.IsSelectionVirtual &&
                    editor.IntelliPrompt.MemberList.SelectedItem.Text.Equals(matchText, StringComparison.CurrentCultureIgnoreCase))
                    args.Cancel = !editor.IntelliPrompt.MemberList.SelectedItem.Text.StartsWith(matchText) && editor.IntelliPrompt.MemberList.SelectedItem.Tag != null;
            }
            catch
            {
                args.Cancel = false;
            }
        }

        /// <summary>
        /// Moves the selection start left from the caret over identifier characters, dots, quoted
        /// strings and balanced bracket groups, and stops at an unmatched opener or at any other
        /// character. Example: "x = foo(a).bar" with the caret at the end selects "foo(a).bar".
        /// Returns false when brackets or quotes stay open.
        /// </summary>
        private bool SelectPreviousExpression(SyntaxEditor.SyntaxEditor editor)
        {
            editor.SelectedView.Selection.StartOffset = editor.SelectedView.Selection.EndOffset;
            var currentLine = editor.SelectedView.Selection.EndEditPosition.Line;
            var test = editor.Document.Lines[currentLine].Text;
            var testIndex = editor.SelectedView.Selection.EndEditPosition.Character - 1;
            var parens = new Stack<int>();
            var square = new Stack<int>();
            var curly = new Stack<int>();
            int? singelQ = null;
            int? doubleQ = null;
            while (testIndex >= 0)
            {
                var currentChar = test[testIndex];
                testIndex--;
                if (currentChar == '\'')
                {
                    if (testIndex < 0 || test[testIndex] != '\\')
                    {
                        singelQ = singelQ.HasValue ? null : testIndex;
                        editor.SelectedView.Selection.SelectLeft();
                        continue;
                    }
                }
                if (currentChar == '"')
                {
                    // The escape check for '"' matches the check for '\''.
                    if (testIndex < 0 || test[testIndex] != '\\')
                    {
                        doubleQ = doubleQ.HasValue ? null : testIndex;
                        editor.SelectedView.Selection.SelectLeft();
                        continue;
                    }
                }
                // Inside either kind of quote, every character is part of the string.
                if (singelQ.HasValue || doubleQ.HasValue)
                {
                    editor.SelectedView.Selection.SelectLeft();
                    continue;
                }
                // A closer is pushed, and the test below then selects it, because a stack is no
                // longer empty.
                if (currentChar == ')')
                    parens.Push(testIndex);
                if (currentChar == ']')
                    square.Push(testIndex);
                if (currentChar == '}')
                    curly.Push(testIndex);
                if (currentChar == '(')
                {
                    if (!parens.Any())
                        break;
                    parens.Pop();
                    editor.SelectedView.Selection.SelectLeft();
                    continue;
                }
                else if (currentChar == '[')
                {
                    if (!square.Any())
                        break;
                    square.Pop();
                    editor.SelectedView.Selection.SelectLeft();
                    continue;
                }
                else if (currentChar == '{')
                {
                    if (!curly.Any())
                        break;
                    curly.Pop();
                    editor.SelectedView.Selection.SelectLeft();
                    continue;
                }
                if (currentChar == '_' || char.IsLetterOrDigit(currentChar) || currentChar == '.' ||
                    parens.Any() || square.Any() || curly.Any())
                {
                    editor.SelectedView.Selection.SelectLeft();
                    continue;
                }
                break;
            }
            return !parens.Any() && !square.Any() && !curly.Any() && !singelQ.HasValue && !doubleQ.HasValue;
        }

        /// <summary>
        /// Scans the lines from currentLine up to, but not including, line, recursing once per
        /// line. It pushes the line index of every open bracket and of any string still open, and
        /// tracks whether a triple-quoted block is open: inDoc for ''' and inComment for """. The
        /// state carries over from line to line through the ref parameters and the shared stacks.
        /// GetLine calls it for one line at a time, so the recursion stays one level deep.
        /// </summary>
        private void ParseToLine(int line, int currentLine, Stack<int> parens, Stack<int> square, Stack<int> curly, ref int? singleQ, ref int? doubleQ, ref bool inDoc, ref bool inComment, SyntaxEditor.SyntaxEditor editor)
        {
            if (line == currentLine)
                return;
            // Stack of the characters already seen on this line. Peeking at it gives the previous
            // character, which is used to detect escapes and runs of three quotes.
            var queue = editor.Document.Lines[currentLine].Text;
            var stack = new Stack<char>();
            foreach (var c in queue)
            {
                if (inDoc)
                {
                    // Inside a ''' block only a third quote in a row matters; it closes the block
                    // and resets the character stack.
                    if (c == '\'' && stack.Any() && stack.Peek() == '\'')
                    {
                        var found = stack.Pop();
                        if (stack.Any() && stack.Peek() == '\'')
                        {
                            inDoc = false;
                            stack.Clear();
                            continue;
                        }
                        stack.Push(found);
                    }
                    stack.Push(c);
                    continue;
                }
                else if (inComment)
                {
                    if (c == '"' && stack.Any() && stack.Peek() == '"')
                    {
                        var found = stack.Pop();
                        if (stack.Any() && stack.Peek() == '"')
                        {
                            inComment = false;
                            stack.Clear();
                            continue;
                        }
                        stack.Push(found);
                    }
                    stack.Push(c);
                    continue;
                }
                // Outside strings, '#' ends the line, so brackets inside comments are not counted.
                if (c == '#' && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    break;
                }
                if (c == '(' && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    parens.Push(currentLine);
                }
                if (c == '[' && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    square.Push(currentLine);
                }
                if (c == '{' && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    curly.Push(currentLine);
                }
                // A triple quote toggles singleQ on for the first quote and off for the second;
                // the third sets inDoc, so the quote state comes out closed, as before the run.
                if (!doubleQ.HasValue && c == '\'')
                {
                    if (!stack.Any() || stack.Peek() != '\\')
                    {
                        if (stack.Any() && stack.Peek() == '\'')
                        {
                            var found = stack.Pop();
                            if (stack.Any() && stack.Peek() == '\'')
                            {
                                inDoc = true;
                                stack.Clear();
                                continue;
                            }
                            stack.Push(found);
                        }
                        // The line index where the open string started is stored, so GetLine can
                        // join from that line.
                        singleQ = singleQ.HasValue ? null : (int?)currentLine;
                    }
                }
                if (!singleQ.HasValue && c == '"')
                {
                    if (!stack.Any() || stack.Peek() != '\\')
                    {
                        if (stack.Any() && stack.Peek() == '"')
                        {
                            var found = stack.Pop();
                            if (stack.Any() && stack.Peek() == '"')
                            {
                                inComment = true;
                                stack.Clear();
                                continue;
                            }
                            stack.Push(found);
                        }
                        doubleQ = doubleQ.HasValue ? null : (int?)currentLine;
                    }
                }
                if (c == ')' && parens.Any() && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    parens.Pop();
                }
                if (c == ']' && square.Any() && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    square.Pop();
                }
                if (c == '}' && curly.Any() && !singleQ.HasValue && !doubleQ.HasValue)
                {
                    curly.Pop();
                }
                stack.Push(c);
            }
            // The next line is parsed with the same stacks and flags; the call returns as soon as
            // line equals currentLine.
            ParseToLine(line, currentLine + 1, parens, square, curly, ref singleQ, ref doubleQ, ref inDoc, ref inComment, editor);
        }

        private string GetLine(out int lineNumber, out int offset, SyntaxEditor.SyntaxEditor editor)
        {
            lineNumber = editor == lineEditor ? -1 : editor.SelectedView.CurrentDocumentLine.Index;
            var currentLine = editor.SelectedView.CurrentDocumentLine.Text;
            offset = editor.SelectedView.Selection.StartEditPosition.Character;
            if (lineNumber < 0)
                return currentLine;
            var parens = new Stack<int>();
            var square = new Stack<int>();
            var curly = new Stack<int>();
            int? singleQ = null;
            int? doubleQ = null;
            var inDoc = false;
            var inComment = false;
            for (var i = 0; i < lineNumber; i++)
                ParseToLine(i + 1, i, parens, square, curly, ref singleQ, ref doubleQ, ref inDoc, ref inComment, editor);
            // Inside a triple-quoted block null is returned; callers treat that as no usable line.
            if (inDoc || inComment)
                return null;
            var foundLine = lineNumber;
            if (parens.Any())
            {
                // A Stack enumerates from the top, so LastOrDefault gives the oldest entry, which
                // is the earliest line still open.
                var test = parens.LastOrDefault();
                if (test < foundLine)
                    foundLine = test;
            }
            if (square.Any())
            {
                var test = square.LastOrDefault();
                if (test < foundLine)
                    foundLine = test;
            }
            if (curly.Any())
            {
                var test = curly.LastOrDefault();
                if (test < foundLine)
                    foundLine = test;
            }
            if (singleQ.HasValue && (int)singleQ < foundLine)
                foundLine = (int)singleQ;
            if (doubleQ.HasValue && (int)doubleQ < foundLine)
                foundLine = (int)doubleQ;
            if (foundLine == lineNumber)
                return currentLine;
            // Lines are joined without separators, so the offset shifts by exactly the joined
            // length.
            var builder = new StringBuilder();
            for (var i = foundLine; i < lineNumber; i++)
                builder.Append(editor.Document.Lines[i].Text);
            offset += builder.Length;
            currentLine = builder + currentLine;
            lineNumber = foundLine;
            return currentLine;
        }

        /// <summary>
        /// Builds and shows the member list for the caret position. The word type is classified,
        /// the expression before the caret is resolved and one source of entries is chosen: a .NET
        /// type, a global class, a module, a script class, a namespace, a bare value or the whole
        /// scope. Entries are merged by name and shown, with Cast..., snippets and ShowAll... added
        /// where they apply. Any exception ends the prompt without a list.
        /// </summary>
        private void Prompt(SyntaxEditor.SyntaxEditor editor, bool typeOnly = false, bool force = false, bool filter = true, bool? inEdit = null)
        {
            try
            {
                if (Editor.JournalRunning || editor.IntelliPrompt.MemberList.Visible)
                    return;
                // While a snippet's type field is active, derived types are offered instead of
                // members; any other active snippet blocks the list.
                if (_codeSnippet != null && editor.IntelliPrompt.CodeSnippets.ActiveCodeSnippet == _codeSnippet && _codeSnipppetInfo != null)
                {
                    PromptType(editor, _codeSnipppetInfo);
                    return;
                }
                if (editor.IntelliPrompt.CodeSnippets.IsActive)
                    return;
                _promptOffsets[editor] = null;
                var end = editor.SelectedView.Selection.EndEditPosition;
                var current = end.Line;
                string matchText;
                int lineNumber;
                int offset;
                ICollection<Tuple<Type, string>> ts = null;
                ICollection<Tuple<Type, string>> tpyTypes = null;
                ICollection<string> pyFunctions = null;
                ICollection<string> namespaceItems = null;
                ICollection<IFunction> functions = null;
                ICollection<IClass> classes = null;
                ICollection<IModule> modules = null;
                ICollection<INameSpace> namespaces = null;
                ICollection<IGlobalClass> pyClasses = null;
                string line;
                string expression;
                var wordType = GetWordType(editor, out matchText, out lineNumber, out offset, out line, inEdit);
                // Names being declared, comments and import lines never get a member list.
                if (wordType == WordIntellisenseType.VariableName || wordType == WordIntellisenseType.Comment || wordType == WordIntellisenseType.Import)
                    return;
                if (!force && (wordType == WordIntellisenseType.Import || wordType == WordIntellisenseType.Part))
                    return;
                var info = Editor.PromptHelper.FindTypeInfo(lineNumber, line, offset, out matchText, out expression, false, true, false);
                // A cast type set by the user takes precedence over the assumed type.
                var type = (info != null ? info.CastedType ?? info.AssumedType : null);
                var function = type as IFunction;
                var cls = type as IClass;
                var module = type as IModule;
                var gClass = type as IGlobalClass;
                var nativeType = type as Type;
                var namespac = type as INameSpace;
                var showExtras = false;
                var command = false;
                // When GetLine joined earlier lines, the statement started above the caret line,
                // and snippets are not offered.
                var hitSnippets = lineNumber != current && lineNumber >= 0;
                // Follows a function's return type until a class, global class or .NET type is
                // reached, stopping on a function that returns itself.
                while (function != null && cls == null && gClass == null)
                {
                    nativeType = function.ReturnType as Type;
                    gClass = function.ReturnType as IGlobalClass;
                    cls = function.ReturnType as IClass;
                    if (function == function.ReturnType as IFunction)
                        break;
                    function = function.ReturnType as IFunction;
                }
                editor.IntelliPrompt.MemberList.Clear();
                editor.IntelliPrompt.MemberList.ImageList = SyntaxEditor.SyntaxEditor.ReflectionImageList;
                // Exact matching is required only for the first word on a line.
                editor.IntelliPrompt.MemberList.RequiresExactMatch = wordType == WordIntellisenseType.First;
                // Candidates are grouped by display text so overloads and members inherited along
                // the type chain can be merged later. ignore records names and member kinds hidden
                // by attributes.
                var itemSet = new MultiValueDictionary<string, SyntaxEditor.IntelliPromptMemberListItem>();
                var ignore = new MultiValueDictionary<string, MemberTypes>();
                // With a word already typed and no force, a list opens only directly after a '.'.
                if (!string.IsNullOrEmpty(matchText) && !force && line[offset - 1] != '.')
                    return;

                if (!string.IsNullOrEmpty(matchText) && info != null && info.AssumedType is IModule)
                    return;
                // After a dot on a .NET type, the reflection members are listed; only static ones
                // are listed when the expression names the type itself.
                if (nativeType != null && line[offset - 1] == '.')
                {
                    var bindingFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;
                    var nativeTypeName = (nativeType.FullName ?? string.Empty).Replace("+", ".");
                    // The expression names the type itself rather than an instance when it matches
                    // the full type name or ends with it, and only static members are listed then.
                    // Example: for "Selection." resolving to OblaLio.Api.Selection, isInstance
                    // is false.
                    var isInstance = nativeTypeName != expression && !nativeTypeName.EndsWith("." + expression);
                    if (isInstance)
                        bindingFlags |= BindingFlags.Instance;
                    var types = new List<Type> { nativeType };
                    // If the type or any interface has a name ending in "Intellisense", only those
                    // are listed as a curated view. Otherwise the base chain is added, up to but
                    // not including object, ValueType, Enum and DynamicObject.
                    types.AddRange(nativeType.GetInterfaces().Where(i => i != typeof(System.Dynamic.IDynamicMetaObjectProvider)));
                    var iToCheck = types.Where(t => t.Name.EndsWith("Intellisense"));
                    if (iToCheck.Any())
                        types = iToCheck.ToList();
                    else
                    {
                        var cur = nativeType.BaseType;
                        while (cur != null && cur != typeof(object) && cur != typeof(System.ValueType) && cur != typeof(Enum) && cur != typeof(System.Dynamic.DynamicObject))
                        {
                            types.Add(cur);
                            if (cur.BaseType == cur)
                                break;
                            cur = cur.BaseType;
                        }
                    }
                    foreach (var listedType in types)
                    {
                        if (listedType.GetCustomAttribute(typeof(ExcludeIntellisenseAttribute), true) != null)
                            continue;
                        if (listedType.GetCustomAttribute(typeof(AlwaysHidIntellisenseAttribute), true) != null)
                            continue;

                        if (!(listedType.IsPublic || listedType.IsNestedPublic))
                            continue;

                        if (!isInstance)
                        {
                            foreach (var t in listedType.GetNestedTypes(BindingFlags.Public))
                            {
                                if (listedType.GetCustomAttribute(typeof(ExcludeIntellisenseAttribute), true) != null)
                                    continue;
                                if (listedType.GetCustomAttribute(typeof(AlwaysHidIntellisenseAttribute), true) != null)
                                    continue;
                                AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(t.Name, 26, Tag = t), itemSet, ignore, filter, ref command);
                            }
                        }
                        // Property and event accessor methods are remembered so they do not appear
                        // again as plain methods.
                        var methodsClaimed = new HashSet<MethodInfo>();
                        foreach (var property in listedType.GetProperties(bindingFlags))
                        {
                            methodsClaimed.Add(property.GetMethod);
                            methodsClaimed.Add(property.SetMethod);
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(property.Name, 19, Tag = property), itemSet, ignore, filter, ref command);
                        }
                        foreach (var e in listedType.GetEvents(bindingFlags))
                        {
                            methodsClaimed.Add(e.AddMethod);
                            methodsClaimed.Add(e.RemoveMethod);
                            methodsClaimed.Add(e.RaiseMethod);
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(e.Name, 7, Tag = e), itemSet, ignore, filter, ref command);
                        }
                        foreach (var method in listedType.GetMethods(bindingFlags))
                        {
                            if (methodsClaimed.Contains(method))
                                continue;
                            // Operator methods are left out of the list.
                            if (method.IsSpecialName && method.Name.StartsWith("op_"))
                                continue;

                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(method.Name, 15, Tag = method), itemSet, ignore, filter, ref command);
                        }
                        foreach (var fieldInfo in listedType.GetFields(bindingFlags))
                        {
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(fieldInfo.Name, 11, Tag = fieldInfo), itemSet, ignore, filter, ref command);
                        }
                        foreach (var e in listedType.GetEvents(bindingFlags))
                        {
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(e.Name, 7, Tag = e), itemSet, ignore, filter, ref command);
                        }
                        // Extension methods are offered only on instances, not on the type name.
                        if (isInstance)
                        {
                            var methods = Editor.PromptHelper.GetExtensionMethods(listedType);
                            if (methods != null)
                            {
                                foreach (var extension in methods)
                                {
                                    AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(extension.Name, 60, extension), itemSet, ignore, filter, ref command);
                                }
                            }
                        }
                    }
                    // For replay blocks, the parameters of the live object the expression names in
                    // the current interpreter are added as entries.
                    if (typeof(IReplayBlockBase).IsAssignableFrom(nativeType))
                    {
                        var instance = Editor.Context.ScriptInterpreterManager.CurrentInterpreter.GetItem(expression) as IReplayScripterBlock;
                        if (instance != null)
                            foreach (var parameter in instance.ReplayScriptInfo.Parameters)
                                AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(parameter.DisplayName, 19), itemSet, ignore, filter, ref command);
                    }
                    showExtras = true;
                }
                else if (gClass != null && string.IsNullOrEmpty(matchText))
                {
                    // Update refreshes the global class before its methods, Python functions and
                    // variables are listed.
                    gClass = gClass.Update();
                    foreach (var method in gClass.Methods)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(method.Key, 15, Tag = method), itemSet, ignore, filter, ref command);
                    foreach (var method in gClass.PyFunctions)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(method.Name, 15, Tag = method), itemSet, ignore, filter, ref command);
                    foreach (var variable in gClass.Variables)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(variable.Key, 11), itemSet, ignore, filter, ref command);
                }
                else if (module != null && string.IsNullOrEmpty(matchText))
                {
                    // The module's CompleteType callback fills its members first when present;
                    // names starting with "__" are hidden.
                    if (module.CompleteType != null)
                        module.CompleteType();
                    foreach (var moduleFunction in module.Functions)
                    {
                        if (moduleFunction.Name.StartsWith("__"))
                            continue;
                        AddToMemberList(
                            new SyntaxEditor.IntelliPromptMemberListItem(moduleFunction.Name, moduleFunction is IClass ? 26 : 15,
                                Tag = moduleFunction), itemSet, ignore, filter, ref command);
                    }
                    foreach (var variable in module.Variables)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(variable.Key, 11), itemSet, ignore, filter, ref command);
                    foreach (var innerModule in module.Modules)
                    {
                        if (innerModule.Name.StartsWith("__"))
                            continue;
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(innerModule.Name, 22, Tag = innerModule),
                            itemSet, ignore, filter, ref command);
                    }
                }
                else if (cls != null && string.IsNullOrEmpty(matchText))
                {
                    // Extras such as Cast... and typed snippets are shown only for classes that
                    // are not user-defined.
                    showExtras = !cls.UserDefined;
                    if (cls.CompleteType != null)
                        cls.CompleteType();
                    foreach (var classFunction in cls.Functions)
                    {
                        if (classFunction.Name.StartsWith("__"))
                            continue;
                        AddToMemberList(
                            new SyntaxEditor.IntelliPromptMemberListItem(classFunction.Name, classFunction is IClass ? 26 : 15,
                                Tag = classFunction), itemSet, ignore, filter, ref command);
                    }
                    foreach (var variable in cls.Variables)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(variable, 11), itemSet, ignore, filter, ref command);
                }
                else if (namespac != null && string.IsNullOrEmpty(matchText))
                {
                    foreach (var namespaceType in namespac.Types)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(namespaceType.Name, 26, namespaceType), itemSet, ignore, filter, ref command);
                    foreach (var innerNamespac in namespac.NameSpaces)
                        AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(innerNamespac.Name, 22, innerNamespac),
                            itemSet, ignore, filter, ref command);
                }
                else if (info != null && string.IsNullOrEmpty(matchText))
                {
                    // A resolved value with no listable members offers only snippets whose
                    // ActivateType is exactly object and that accept the value, plus Cast... when
                    // there is more than one derived type. This list is shown at once and skips
                    // the merge below.
                    if (!hitSnippets)
                    {
                        var checkAllowed = !CheckValidSnippet(editor) || editor == lineEditor;
                        foreach (var snippet in SnippetManager.InteractiveSnippets)
                        {
                            var wellKnown = snippet as ContextSensitiveSnippet;
                            if (checkAllowed && !wellKnown.Inline)
                                continue;
                            if (wellKnown == null || wellKnown.ActivateType == null || wellKnown.ActivateType != typeof(object))
                                continue;
                            if (!wellKnown.IsValid(info, line))
                                continue;
                            var snippetItem = new SyntaxEditor.IntelliPromptMemberListItem(snippet.Title, 52, new ScriptTypeInfoTag(info, lineNumber, offset, line, snippet));
                            editor.IntelliPrompt.MemberList.Add(snippetItem);
                        }
                    }
                    if (info != null && info.DerivedTypesAll.Count > 1)
                    {
                        var castItem = new SyntaxEditor.IntelliPromptMemberListItem("Cast...", 52, new ScriptTypeInfoTag(info, lineNumber, offset, line));
                        editor.IntelliPrompt.MemberList.Add(castItem);
                        editor.IntelliPrompt.ParameterInfo.ArrowKeySelectionEnabled = false;
                        editor.IntelliPrompt.MemberList.Show(Math.Min(editor.SelectedView.Selection.StartOffset, editor.SelectedView.Selection.EndOffset), Math.Abs(editor.SelectedView.Selection.EndOffset - editor.SelectedView.Selection.StartOffset));
                        _promptOffsets[editor] = editor.SelectedView.Selection.EndOffset;
                    }
                    return;
                }
                else
                {
                    // With nothing resolved, the whole scope is listed: GetTokensForPrompt fills
                    // every collection from all document lines. In type-only mode only types
                    // marked IncludeFilteredIntellisense stay.
                    Editor.PromptHelper.GetTokensForPrompt(editor.Document.Lines.Cast<DocumentLine>().Select(l => l.Text).ToArray(), editor == lineEditor ? -1 : editor.SelectedView.CurrentDocumentLine.Index, offset, ref pyFunctions, ref namespaceItems, ref functions, ref classes, ref modules, ref namespaces, ref pyClasses, ref ts, ref tpyTypes);
                    var methodCheck = new HashSet<string>();
                    foreach (var t in ts)
                    {
                        if (typeOnly && t.Item1.GetCustomAttribute(typeof(IncludeFilteredIntellisenseAttribute), true) == null)
                            continue;
                        // methodCheck gathers the names already listed, so namespace items,
                        // namespaces and the unfiltered API types do not add a second entry with
                        // the same name.
                        methodCheck.Add(t.Item2);
                        if (t.Item1.IsEnum)
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(t.Item2, 38, Tag = t.Item1), itemSet, ignore, filter, ref command);
                        else
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(t.Item2, 26, Tag = t.Item1), itemSet, ignore, filter, ref command);
                    }
                    foreach (var t in tpyTypes)
                    {
                        methodCheck.Add(t.Item2);
                        if (t.Item1.IsEnum)
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(t.Item2, 38, Tag = t.Item1), itemSet, ignore, filter, ref command);
                        else
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(t.Item2, 26, Tag = t.Item1), itemSet, ignore, filter, ref command);
                    }
                    if (!typeOnly)
                    {
                        foreach (var match in pyFunctions)
                        {
                            methodCheck.Add(match);
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(match, 51), itemSet, ignore, filter, ref command);
                        }
                        foreach (var scriptFunction in functions)
                        {
                            methodCheck.Add(scriptFunction.Name);
                            AddToMemberList(
                                new SyntaxEditor.IntelliPromptMemberListItem(scriptFunction.Name,
                                    scriptFunction is IClass ? 26 : 15, scriptFunction), itemSet, ignore, filter, ref command);
                        }
                        foreach (var cla in classes)
                        {
                            methodCheck.Add(cla.Name);
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(cla.Name, 26, cla), itemSet, ignore, filter, ref command);
                        }
                        foreach (var mod in modules)
                        {
                            if (mod.Name == null)
                                continue;
                            methodCheck.Add(mod.Name);
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(mod.Name, 22, mod), itemSet, ignore, filter, ref command);
                        }
                        foreach (var mod in pyClasses)
                        {
                            methodCheck.Add(mod.Name);
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(mod.Name, 11, mod), itemSet, ignore, filter, ref command);
                        }
                        foreach (var match in namespaceItems)
                        {
                            if (match == null)
                                continue;
                            if (!methodCheck.Add(match))
                                continue;
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(match, 11), itemSet, ignore, filter, ref command);
                        }
                        foreach (var name in namespaces)
                        {
                            if (name.Name == null)
                                continue;
                            if (!methodCheck.Add(name.Name))
                                continue;
                            AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(name.Name, 22, name), itemSet, ignore, filter, ref command);
                        }
                        if (!hitSnippets)
                        {
                            var checkAllowed = !CheckValidSnippet(editor) || editor == lineEditor;
                            var cheatCache = Editor.PromptHelper.CreateScriptTypeInfo();
                            if (cheatCache != null)
                            {
                                foreach (var snippet in SnippetManager.InteractiveSnippets)
                                {
                                    var wellKnown = snippet as ContextSensitiveSnippet;
                                    if (checkAllowed && !wellKnown.Inline)
                                        continue;
                                    // Only snippets without an ActivateType are offered here, each
                                    // tagged with fresh type info from CreateScriptTypeInfo.
                                    if (wellKnown == null || wellKnown.ActivateType != null)
                                        continue;
                                    if (!wellKnown.IsValid(info, line))
                                        continue;
                                    var snippetItem = new SyntaxEditor.IntelliPromptMemberListItem(snippet.Title,
                                        52,
                                        new ScriptTypeInfoTag(cheatCache, lineNumber, offset, line,
                                            snippet));
                                    itemSet.Add(snippet.Title, snippetItem);
                                }
                            }
                        }
                    }
                    // Unfiltered lists add every public type of the API assembly as an importable
                    // entry. Filtered lists set command, which later adds ShowAll....
                    if (!filter)
                    {
                        var assembly = Editor.Context.ApiAssembly;
                        foreach (var t in assembly.GetTypes())
                        {
                            if (!t.IsPublic)
                                continue;
                            var name = t.GetSimpleNameNoGenScript();
                            if (methodCheck.Contains(name))
                                continue;
                            if (!t.IsEnum)
                                AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(name, 26, Tag = new ImportTag(t)), itemSet, ignore, filter, ref command);
                            else
                                AddToMemberList(new SyntaxEditor.IntelliPromptMemberListItem(name, 38, Tag = new ImportTag(t)), itemSet, ignore, filter, ref command);
                        }
                    }
                    else
                        command = true;
                }
                // Merging keeps the first entry of each tag type per name. When a parameterless
                // overload follows a kept overload that takes parameters, it takes that entry's
                // place, so choosing the name inserts "()". Entries without a tag are all kept.
                editor.IntelliPrompt.MemberList.Clear();
                foreach (var key in itemSet.Keys)
                {
                    var memberTypes = new HashSet<Type>();
                    MethodInfo methodWithParms = null;
                    SyntaxEditor.IntelliPromptMemberListItem methodWithParmsItem = null;
                    foreach (var listItem in itemSet.GetValues(key))
                    {
                        if (listItem.Tag != null && !memberTypes.Add(listItem.Tag.GetType()))
                        {
                            var method = listItem.Tag as MethodInfo;
                            var item = listItem;
                            if (method != null && methodWithParms != null && methodWithParms.GetParameters().Length != 0 && method.GetParameters().Length == 0)
                            {
                                editor.IntelliPrompt.MemberList.Remove(methodWithParmsItem);
                                editor.IntelliPrompt.MemberList.Add(item);
                            }
                            continue;
                        }
                        methodWithParms = listItem.Tag as MethodInfo;
                        if (methodWithParms != null)
                            methodWithParmsItem = listItem;
                        editor.IntelliPrompt.MemberList.Add(listItem);
                    }
                }
                // Adds Cast... and snippets whose ActivateType fits the value: with no cast type,
                // ActivateType must be object; otherwise it must be assignable from the cast type.
                if (showExtras)
                {
                    if (info == null)
                        return;
                    if (info.DerivedTypesAll.Count > 1)
                    {
                        var castItem = new SyntaxEditor.IntelliPromptMemberListItem("Cast...", 52, new ScriptTypeInfoTag(info, lineNumber, offset, line));
                        editor.IntelliPrompt.MemberList.Add(castItem);
                    }
                    if (!hitSnippets)
                    {
                        var checkAllowed = !CheckValidSnippet(editor) || editor == lineEditor;
                        foreach (var snippet in SnippetManager.InteractiveSnippets)
                        {
                            var wellKnown = snippet as ContextSensitiveSnippet;
                            if (!checkAllowed || wellKnown.Inline)
                            {
                                var castedType = info.CastedType as Type;
                                if (wellKnown != null && wellKnown.ActivateType != null)
                                {
                                    if (!(castedType == null ? wellKnown.ActivateType != typeof(object) : !wellKnown.ActivateType.IsAssignableFrom(castedType)))
                                        if (wellKnown.IsValid(info, line))
                                        {
                                            var snippetItem = new SyntaxEditor.IntelliPromptMemberListItem(snippet.Title, 52, new ScriptTypeInfoTag(info, lineNumber, offset, line, snippet));
                                            editor.IntelliPrompt.MemberList.Add(snippetItem);
                                        }
                                }
                            }
                        }
                    }
                }
                // Right after "name = " the list preselects the type of the left side, adding it
                // as an importable API type when it is not already listed. Text with more than one
                // '=' splits into more than two parts and is skipped; for example "a == " gives
                // three.
                var splits = line.Substring(0, offset).Split(new[] { "=" }, StringSplitOptions.None);
                if (splits.Length == 2)
                {
                    var beforeValue = splits[0].Trim();
                    if (string.IsNullOrEmpty(splits[1].Trim()))
                    {
                        var asInfo = Editor.PromptHelper.FindTypeInfo(editor == lineEditor ? -1 : lineNumber+1, beforeValue, beforeValue.Length, out matchText, out expression, false, false, false);
                        if (asInfo != null)
                        {
                            var assumedType = asInfo.AssumedType as Type;
                            if (assumedType != null)
                            {
                                var found = false;
                                foreach (SyntaxEditor.IntelliPromptMemberListItem item in editor.IntelliPrompt.MemberList)
                                {
                                    if (item.Text == assumedType.Name)
                                    {
                                        editor.IntelliPrompt.MemberList.SelectedItem = item;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found && assumedType.Namespace.StartsWith("OblaLio.Api"))
                                {
                                    try
                                    {
                                        var newType = Editor.Context.ApiAssembly.GetType(assumedType.FullName);
                                        if (newType != null)
                                        {
                                            var item = !assumedType.IsEnum ? new SyntaxEditor.IntelliPromptMemberListItem(newType.GetSimpleNameNoGenScript(), 26, Tag = new ImportTag(newType)) : new SyntaxEditor.IntelliPromptMemberListItem(newType.GetSimpleNameNoGenScript(), 38, Tag = new ImportTag(newType));
                                            editor.IntelliPrompt.MemberList.Add(item);
                                            editor.IntelliPrompt.MemberList.SelectedItem = item;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                if (editor.IntelliPrompt.MemberList.Count > 0)
                {
                    // ShowAll... carries typeOnly as its tag, so the closed handler can reopen the
                    // list unfiltered in the same mode.
                    if (filter && command)
                    {
                        var item = new SyntaxEditor.IntelliPromptMemberListItem("ShowAll...", 52, typeOnly);
                        editor.IntelliPrompt.MemberList.Add(item);
                    }
                    editor.IntelliPrompt.ParameterInfo.ArrowKeySelectionEnabled = false;
                    editor.IntelliPrompt.MemberList.Show(Math.Min(editor.SelectedView.Selection.StartOffset, editor.SelectedView.Selection.EndOffset), Math.Abs(editor.SelectedView.Selection.EndOffset - editor.SelectedView.Selection.StartOffset));
                    // The offset is recorded only when a list is shown, which lets the closed
                    // handler act on it.
                    _promptOffsets[editor] = editor.SelectedView.Selection.EndOffset;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Type tags marked AlwaysHid are dropped, as are Exclude tags while filtering. Type
        /// derives from MemberInfo, so type entries also pass the member test. A hidden member
        /// records its name and kind and removes entries of the same name and kind that were
        /// collected earlier; later ones are skipped through ignore. Any member kept while
        /// filtering sets the ref flag.
        /// </summary>
        private void AddToMemberList(SyntaxEditor.IntelliPromptMemberListItem item, MultiValueDictionary<string, SyntaxEditor.IntelliPromptMemberListItem> items, MultiValueDictionary<string, MemberTypes> ignore, bool filter, ref bool filtered)
        {
            var type = item.Tag as Type;
            if (type != null)
            {
                if (type.GetCustomAttribute(typeof(AlwaysHidIntellisenseAttribute)) != null)
                    return;
                if (filter && type.GetCustomAttribute(typeof(ExcludeIntellisenseAttribute)) != null)
                    return;
            }
            var tagMember = item.Tag as MemberInfo;
            if (tagMember != null)
            {
                if (tagMember.GetCustomAttribute(typeof(AlwaysHidIntellisenseAttribute)) != null ||
                    (filter && tagMember.GetCustomAttribute(typeof(ExcludeIntellisenseAttribute)) != null))
                {
                    ignore.Add(item.Text, tagMember.MemberType);
                    foreach (var toIgnore in items.GetValues(item.Text).ToList())
                    {
                        var toIgnoreMember = toIgnore.Tag as MemberInfo;
                        if (toIgnoreMember != null && toIgnoreMember.MemberType == tagMember.MemberType)
                            items.Remove(toIgnore.Text, toIgnore);
                    }
                    return;
                }
                if (filter)
                    filtered = true;
                if (ignore.GetValues(item.Text).Any(t => t == tagMember.MemberType))
                    return;
            }
            items.Add(item.Text, item);
        }

        /// <summary>
        /// The dialog opens in the folder of the current file; the chosen path goes to
        /// Editor.OnOpen only when the dialog returns true.
        /// </summary>
        protected void Open_Execute(ICommandViewModel sender)
        {
            var dlg = new OpenFileDialog
            {
                Filter = PythonOpenFileFilter,
                DefaultExt = PythonFileDefaultExtension,
                InitialDirectory = Path.GetDirectoryName(this.ViewModel.FileName)
            };
            var result = dlg.ShowDialog();

            if (result == true)
            {
                string path = dlg.FileName;
                Editor.OnOpen(path);
            }
        }

        protected void Save_Execute(ICommandViewModel sender)
        {
            this.ViewModel.ExecuteSave();
        }

        /// <summary>
        /// Only a confirmed dialog passes the path to Editor.OnSave.
        /// </summary>
        protected void SaveAs_Execute(ICommandViewModel sender)
        {
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = PythonOpenFileFilter;
            dlg.FilterIndex = 1;
            dlg.DefaultExt = PythonFileDefaultExtension;

            // Show save file dialog box
            var result = dlg.ShowDialog();

            // Process save file dialog box results 
            if (result == true)
            {
                // Save document 
                string path = dlg.FileName;
                Editor.OnSave(path);
            }
        }

        protected void Snippet_Execute(ICommandViewModel sender)
        {
            Insert(scriptEditor);
        }

        protected void viewModel_MoveToStart()
        {
            scriptEditor.SelectedView.Selection.MoveToDocumentStart();
        }

        protected virtual void ViewModel_RunFullScript()
        {
            if (RunContext != null)
                return;
            var scriptEditor = this.scriptEditor;
            scriptEditor.Focus();
            var layer = scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName];
            layer.Clear();
            RunContext = Editor.CreateRunContext(0, LineHasBreakPoint, (location, error) => NextStatementChanged(location == null ? -1 : location.CurrentLine, error), DebuggerState.Continue);
            Editor.ExecuteScript(RunContext, null, true);
        }

        /// <summary>
        /// A paused run advances one step, and an active run ignores the command. With no marker,
        /// the first Step only marks the start of the block around the caret, or the next non-empty
        /// line, without running anything. A later Step runs from the marked line in Step mode.
        /// </summary>
        protected virtual void Step_Execute(ICommandViewModel sender)
        {
            if (RunContext != null && RunContext.IsWaiting)
            {
                RunContext.State = DebuggerState.Step;
                RunContext.Continue();
                return;
            }
            if (RunContext != null)
                return;
            var scriptEditor = this.scriptEditor;
            scriptEditor.Focus();
            var layer = scriptEditor.Document.SpanIndicatorLayers[NextStatementLayerName];
            var marker = layer.Cast<CurrentStatementSpanIndicator>().FirstOrDefault(m => m.BackColor != System.Drawing.Color.Salmon);
            layer.Clear();
            if (marker == null)
            {
                var line = scriptEditor.Document.Lines[Editor.GetBlockStart(scriptEditor.SelectedView.CurrentDisplayLine.Index)];
                while (string.IsNullOrEmpty(line.Text) && line.Index < scriptEditor.Document.Lines.Count - 1)
                    line = scriptEditor.Document.Lines[line.Index + 1];
                if (!string.IsNullOrEmpty(line.Text))
                {
                    marker = new CurrentStatementSpanIndicator();
                    layer.Add(marker, line.TextRange);
                    scriptEditor.SelectedView.EnsureVisible(line.TextRange.LastOffset, true);
                    return;
                }
            }
            else
            {
                var line = scriptEditor.Document.Lines.Cast<DocumentLine>().FirstOrDefault(l => l.TextRange.Equals(marker.TextRange));
                if (line == null)
                    return;
                RunContext = Editor.CreateRunContext(line.Index, LineHasBreakPoint,
                    (location, error) =>
                        NextStatementChanged(location == null ? -1 : location.CurrentLine, error), DebuggerState.Step);
                Editor.ExecuteScript(RunContext, null, false);
            }
        }

        public void HighlightError(SyntaxEditor.SyntaxEditor editor, IScriptError error)
        {
            var layer = editor.Document.SpanIndicatorLayers[SyntaxErrorLayerName];
            layer.Clear();
            if (error != null && error.EndOffset != null && error.StartOffset != null &&
                error.StartLine != null && error.EndLine != null)
            {
                try
                {
                    editor.Document.SpanIndicatorLayers[NextStatementLayerName].Clear();
                    var error_ = new SyntaxErrorSpanIndicator();
                    var offsetEnd = (int)error.EndOffset;
                    if (error.StartOffset <= error.EndOffset && error.StartOffset.HasValue && error.EndOffset.HasValue)
                        offsetEnd = (int)error.StartOffset + 1;
                    var start = editor.Document.Lines[(int)error.StartLine].StartOffset + (int)error.StartOffset;
                    var end = editor.Document.Lines[(int)error.EndLine].StartOffset + offsetEnd;
                    var range = new TextRange(start, end);
                    layer.Add(error_, range);
                }
                catch { }
            }
            editor.Focus();
        }

        protected void FindReplace_Execute(ICommandViewModel sender)
        {
            FindForm.Show();
        }

        /// <summary>
        /// Moves every command and event subscription from the old view model to the new one. After
        /// subscribing, the editor is registered, both texts are loaded, _smManager is created, and
        /// API names and script objects are applied, which need _smManager. The caret ends at the
        /// end of the script.
        /// </summary>
        protected virtual void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewmodel = e.NewValue as IScriptEditorViewModel;
            var oldViewmodel = e.OldValue as IScriptEditorViewModel;
            var editor = e.NewValue as IScriptEditor;
            var oldEditor = e.OldValue as IScriptEditor;
            if (oldViewmodel != null)
            {
                oldViewmodel.Step.OnExecute -= Step_Execute;
                oldViewmodel.Save.OnExecute -= Save_Execute;
                oldViewmodel.SaveAs.OnExecute -= SaveAs_Execute;
                oldViewmodel.Open.OnExecute -= Open_Execute;
                oldViewmodel.Snippet.OnExecute -= Snippet_Execute;
                oldViewmodel.FindReplace.OnExecute -= FindReplace_Execute;
                oldViewmodel.Continue.OnExecute -= Continue_OnExecute;
                oldViewmodel.ScriptTextChanged -= ScriptTextChanged;
                oldViewmodel.LineTextChanged -= LineTextChanged;
                oldEditor.RunScript -= ViewModel_RunFullScript;
                oldEditor.InsertScript -= viewModel_InsertScript;
                oldEditor.AppendScript -= viewModel_AppendScript;
                oldEditor.ModifyScriptText -= viewModel_ModifyScript;
                oldEditor.ModifyLineText -= viewModel_ModifyLine;
                oldEditor.InsertSnippet -= viewModel_InsertSnippet;
                oldEditor.ChangeScriptCaretPosition -= viewModel_ChangeScriptCaretPosition;
                oldEditor.ChangeLineCaretPosition -= viewModel_ChangeLineCaretPosition;
                oldEditor.ScriptFinished -= viewModel_ScriptFinished;
                oldEditor.HighlightLine -= viewModel_HighLightLine;
                oldEditor.UnHighlightLine -= viewModel_UnHighLightLine;
                oldEditor.ApiChanged -= viewModel_ApiChanged;
                oldEditor.ScriptObjectsChanged -= viewModel_ScriptObjectsChanged;
                oldEditor.MoveToStart -= viewModel_MoveToStart;
                oldViewmodel.DeregisterEditor(this);
            }
            if (viewmodel != null)
            {
                viewmodel.Step.OnExecute += Step_Execute;
                viewmodel.Save.OnExecute += Save_Execute;
                viewmodel.SaveAs.OnExecute += SaveAs_Execute;
                viewmodel.Open.OnExecute += Open_Execute;
                viewmodel.Snippet.OnExecute += Snippet_Execute;
                viewmodel.FindReplace.OnExecute += FindReplace_Execute;
                viewmodel.Continue.OnExecute += Continue_OnExecute;
                viewmodel.ScriptTextChanged += ScriptTextChanged;
                viewmodel.LineTextChanged += LineTextChanged;
                editor.RunScript += ViewModel_RunFullScript;
                editor.AppendScript += viewModel_AppendScript;
                editor.InsertScript += viewModel_InsertScript;
                editor.ModifyScriptText += viewModel_ModifyScript;
                editor.ModifyLineText += viewModel_ModifyLine;
                editor.InsertSnippet += viewModel_InsertSnippet;
                editor.ChangeScriptCaretPosition += viewModel_ChangeScriptCaretPosition;
                editor.ChangeLineCaretPosition += viewModel_ChangeLineCaretPosition;
                editor.ScriptFinished += viewModel_ScriptFinished;
                editor.HighlightLine += viewModel_HighLightLine;
                editor.UnHighlightLine += viewModel_UnHighLightLine;
                editor.ApiChanged += viewModel_ApiChanged;
                editor.ScriptObjectsChanged += viewModel_ScriptObjectsChanged;
                editor.MoveToStart += viewModel_MoveToStart;
                viewmodel.RegisterEditor(this);
                lineEditor.Text = viewmodel.Line ?? string.Empty;
                scriptEditor.Text = viewmodel.Script ?? string.Empty;
                _smManager = new SmartVariableManager(scriptEditor, Editor);
                viewModel_ApiChanged(0);
                viewModel_ScriptObjectsChanged(null);
                scriptEditor.SelectedView.Selection.MoveToDocumentEnd();
            }
        }

        /// <summary>
        /// The text comparison stops the echo from ScriptEditorOnTextChanged, which pushes every
        /// editor change back to the view model.
        /// </summary>
        protected void ScriptTextChanged(object o, ScriptTextChangedEventArgs scriptTextChangedEventArgs)
        {
            if (scriptEditor.Text == scriptTextChangedEventArgs.Text)
                return;
            scriptEditor.Text = scriptTextChangedEventArgs.Text;
        }

        protected void LineTextChanged(object o, ScriptTextChangedEventArgs scriptTextChangedEventArgs)
        {
            if (lineEditor.Text == scriptTextChangedEventArgs.Text)
                return;
            lineEditor.Text = scriptTextChangedEventArgs.Text;
        }

        /// <summary>
        /// Runs before an edit. Changing the script while a run exists asks the user, and No
        /// cancels the edit. A single typed letter or digit opens the list with inEdit set, which
        /// GetWordType returns as Part inside a word, so typing in the middle of an existing word
        /// does not show a list.
        /// </summary>
        private void editor_DocumentBeingEdited(object sender, DocumentModificationEventArgs args)
        {
            var editor = sender as SyntaxEditor.SyntaxEditor;
            if (sender == scriptEditor && RunContext != null && !Editor.ScriptAborting)
            {
                string title;
                string message;
                Editor.GetScriptReadonlyMessage(out message, out title);
                var result = System.Windows.MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                args.Cancel = result == System.Windows.MessageBoxResult.No;
            }
            var text = args.Modification == null ? null : args.Modification.InsertedText;
            if (!args.Cancel && text != null && text.Length == 1 && char.IsLetterOrDigit(text[0]))
                Prompt(editor, inEdit: true);
        }
    }
}
