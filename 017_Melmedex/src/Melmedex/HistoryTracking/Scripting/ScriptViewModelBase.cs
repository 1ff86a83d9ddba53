/*
 * Records user activity in a script editor and its one-line console by turning editor events into
 * Record calls on action singletons, and lets callers drive the same editor through helper
 * methods. The constructor registers the given scripting context under interpreter version 2.
 * BaseInitialize, CreateNewDocument and CreateConsole attach handlers to the active document and
 * the console line, removing each one before adding it. The handlers turn undo, redo, text edits,
 * selection moves and cross-document pastes into recorded actions, shifting positions down by one.
 * TryGetSelectedParameterInfo reads the number at the caret, optionally evaluating an enclosing
 * one-argument call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Journal;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.ViewModels;
using ScriptEditorViewModels.ViewModels;
using ScriptFoundation.Commands;
using ScriptFoundation.Source;
using InterpreterContracts.Interpreter;
using ScriptingContext;
using ScriptingContext.Api;
using ScriptFoundation.Services;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using IronPythonTypeDerivationEngine.Expressions;
using InterpreterContracts.Results;
using OptionValueType = OblaLio.OptionValueType;

namespace Melmedex.HistoryTracking.Scripting
{
    // 2) ScriptViewModelBase - This class captures all script related activities and records them.
    public class ScriptViewModelBase: ScriptEditorViewModel, IHasScripting
    {
        #region Common code

        /// <summary>
        /// The base class receives a one-entry dictionary that maps interpreter version 2 to the
        /// given context, and the initialize flag is passed through unchanged.
        /// </summary>
        public ScriptViewModelBase(IScriptingContext context, bool initialize = true) : base(new Dictionary<IInterpreterVersion, IScriptingContext>()
        {
            { new InterpreterVersion(2), context },
        }, initialize)
        {
        }

        /// <summary>
        /// Paste handling, identifier lookup, console creation, parameter lookup and script
        /// completion all read this without a null check, so a subclass must assign it before those
        /// members run.
        /// </summary>
        public virtual IScriptEditorEnvironment ScriptEnvironment { get; protected set; }

        public void BaseInitialize()
        {
            // Each handler is removed before it is added, so calling this again, or after
            // CreateNewDocument, still leaves one subscription per event.
            ActiveDocument.TextChangedEvent -= ActiveDocumentOnTextChangedEvent;
            ActiveDocument.TextChangedEvent += ActiveDocumentOnTextChangedEvent;
            ActiveDocument.SelectionChangedEvent -= ActiveDocumentOnSelectionChangedEvent;
            ActiveDocument.SelectionChangedEvent += ActiveDocumentOnSelectionChangedEvent;
            ActiveDocument.CutCopyEvent -= ActiveDocumentOnCutCopyEvent;
            ActiveDocument.CutCopyEvent += ActiveDocumentOnCutCopyEvent;
            ActiveDocument.PasteDropEvent -= ActiveDocumentOnPasteDropEvent;
            ActiveDocument.PasteDropEvent += ActiveDocumentOnPasteDropEvent;
            if (ActiveConsole.Line != null)
            {
                // These console handlers are removed before they are added, as CreateConsole
                // does, so calling this again never subscribes them twice.
                ActiveConsole.Line.TextChangedEvent -= ActiveLineOnTextChangedEvent;
                ActiveConsole.Line.TextChangedEvent += ActiveLineOnTextChangedEvent;
                ActiveConsole.Line.SelectionChangedEvent -= ActiveLineOnSelectionChangedEvent;
                ActiveConsole.Line.SelectionChangedEvent += ActiveLineOnSelectionChangedEvent;
            }
            // The record version is chosen once, from whether the journal is running at the moment
            // of the call, and nothing here updates it afterwards.
            Session.Current.ScriptingContext.JournalRecordVersion = JournalManager.Instance.IsJournalRunning
                ? JournalingVersion.IdenticalIDsAndEvaluators
                : JournalingVersion.IdenticalIDs;
        }

        /// <summary>
        /// The base toggle runs first, then the same line number is recorded.
        /// </summary>
        public override void OnBreakPointToggled(int line)
        {
            base.OnBreakPointToggled(line);
            ScriptSetBreakPointAction.Instance.Record(line);
        }

        public override bool IsJournalRunning
        {
            get { return JournalManager.Instance.IsJournalRunning; }
        }

        // exposed to view script behavior
        public void SetBreakPoint(int line)
        {
            // The line is forwarded unchanged as the argument of the document's ToggleBreakpoint
            // command.
            ActiveDocument.RunCommand("ToggleBreakpoint", line);
        }

        // IntelliSense calls this when line changes
        public void ChangeLineSelection(int offsetFromLineStart)
        {
            // Setting an empty selection starts us at the end of the line.
            ActiveConsole.Line.CurrentSelection = new SourceSpan(new SourceLocation(1, offsetFromLineStart),
                new SourceLocation(1, offsetFromLineStart));
        }

        /// <summary>
        /// Start and end are the same location, so this places a caret at the given coordinates,
        /// which are used as given without the minus-one shift the recording handlers apply.
        /// </summary>
        public void ChangeScriptSelection(int lineIndex, int offsetFromLineStart)
        {
            // Setting an empty selection starts us at the end of the line.
            ActiveDocument.CurrentSelection = new SourceSpan(new SourceLocation(lineIndex, offsetFromLineStart),
                new SourceLocation(lineIndex, offsetFromLineStart));
        }

        public override void CreateConsole(IApiContext context)
        {
            // Fast loading is switched off before the console is built and is not switched back on
            // here.
            ScriptFoundation.Services.LoadManager.Instance.FastLoad = false;
            // The base console is created inside a temporary switch to ScriptEnvironment.
            Session.Current.ScriptingContext.TryRunTemporarySwitch(ScriptEnvironment, () => base.CreateConsole(context));
            // With no console line there is nothing to subscribe to, so the method stops.
            if (ActiveConsole.Line == null)
            {
                return;
            }
            // Removing before adding keeps one subscription per event even when a console is
            // created repeatedly.
            ActiveConsole.Line.TextChangedEvent -= ActiveLineOnTextChangedEvent;
            ActiveConsole.Line.TextChangedEvent += ActiveLineOnTextChangedEvent;
            ActiveConsole.Line.SelectionChangedEvent -= ActiveLineOnSelectionChangedEvent;
            ActiveConsole.Line.SelectionChangedEvent += ActiveLineOnSelectionChangedEvent;
        }

        public override void CreateNewDocument(string path, IApiContext context)
        {
            // The base creates the document first, so ActiveDocument already refers to the new
            // document when the handlers are attached.
            base.CreateNewDocument(path, context);
            ActiveDocument.TextChangedEvent -= ActiveDocumentOnTextChangedEvent;
            ActiveDocument.TextChangedEvent += ActiveDocumentOnTextChangedEvent;
            ActiveDocument.SelectionChangedEvent -= ActiveDocumentOnSelectionChangedEvent;
            ActiveDocument.SelectionChangedEvent += ActiveDocumentOnSelectionChangedEvent;
            ActiveDocument.CutCopyEvent -= ActiveDocumentOnCutCopyEvent;
            ActiveDocument.CutCopyEvent += ActiveDocumentOnCutCopyEvent;
            ActiveDocument.PasteDropEvent -= ActiveDocumentOnPasteDropEvent;
            ActiveDocument.PasteDropEvent += ActiveDocumentOnPasteDropEvent;
        }


        /// <summary>
        /// Names known to the document's script object manager are classified here: smart variables
        /// as SmartVariable, every other script object as StaticObject; any other name falls back
        /// to the base rule.
        /// </summary>
        public override IdentifierType GetIdentifierType(string name)
        {
            var scriptObject = ScriptEnvironment.Document.Manager.GetScriptObject(name);
            if (scriptObject != null)
            {
                return scriptObject is IScriptSmartVariable ? IdentifierType.SmartVariable : IdentifierType.StaticObject;
            }
            return base.GetIdentifierType(name);
        }

        // IntelliSense inserts code with this call
        public void InsertSnippet(int lineIndex, int offsetFromLineStart, string path, string name)
        {
            //Setting an empty selection starts us at the end of the line so we don't need to split the text and delete
            ActiveDocument.CurrentSelection = new SourceSpan(new SourceLocation(lineIndex, offsetFromLineStart),
              new SourceLocation(lineIndex, offsetFromLineStart));

            // The snippet, identified by the path and name tuple, opens at the caret placed by the
            // selection above.
            ActiveDocument.RunCommand("OpenSnippet", new Tuple<string, string>(path, name));
        }

        // IntelliSense inserts code with this call
        public void ModifyLineText(int offsetFromLineStart, int deletion, string processedCode)
        {
            //Setting an empty selection starts us at the end of the line so we don't need to split the text and delete
            ActiveConsole.Line.CurrentSelection = new SourceSpan(new SourceLocation(1, offsetFromLineStart),
              new SourceLocation(1, offsetFromLineStart));
            if (deletion > 0)
            {
                var delete = new RemoveText(new SourceSpan(new SourceLocation(1, offsetFromLineStart), new SourceLocation(1, offsetFromLineStart + deletion)));
                ActiveConsole.Line.RunCommand("TextChange", delete);
            }

            // A null or empty code string makes the call a pure deletion.
            if (string.IsNullOrEmpty(processedCode)) return;

            var insertText = new InsertText(new SourceLocation(1, offsetFromLineStart), processedCode, InsertTextType.Content);
            ActiveConsole.Line.RunCommand("TextChange", insertText);
        }

        /// <summary>
        /// The out values are set to defaults first, so every false return leaves them defined;
        /// name and node may already be filled when a later step returns false.
        /// </summary>
        public bool TryGetSelectedParameterInfo(out double value, out OptionValueType? type, out string name, out INode node)
        {
            value = 0.0;
            type = null;
            name = null;
            node = null;
            try
            {
                // The innermost expression around the end of the current selection is the starting
                // point.
                var expression = ActiveDocument.GetScope().GetInnerExpression(ActiveDocument.CurrentSelection.End);
                var helper = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GetBlockValueHelper(ScriptEnvironment.ApiVersion);

                CallExpression parentCall = null;
                // Inside a named argument the argument name becomes the name.
                if (expression.Parent is ArgExpression arg)
                {
                    name = arg.Name;
                }
                // When the expression is the target side of an assignment, the first assigned name
                // is taken and the right side is examined instead; the check below handles the
                // caret resting on the assignment itself.
                if (expression.Parent is AssignmentStatement parentAss)
                {
                    name = parentAss.Names.FirstOrDefault();
                    expression = parentAss.Right;
                }
                if (expression is AssignmentStatement ass)
                {
                    name = ass.Names.FirstOrDefault();
                    expression = ass.Right;
                }
                node = expression;
                // A call with exactly one argument is read as a typed value: its method name must
                // map to a value type, or the lookup fails, and the argument becomes the text to
                // parse.
                if (expression is CallExpression ce && ce.ArgExpressions.Count == 1)
                {
                    type = ExpressionHelper.GetValueType(ce.GetMethodName());
                    if (type == null)
                    {
                        return false;
                    }
                    expression = ce.ArgExpressions.First();
                    parentCall = ce;
                }
                // The text is parsed with the invariant culture, so "2.5" gives 2.5 while a name
                // such as x fails.
                if (!double.TryParse(expression.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
                // For a wrapped call the literal only confirms the argument is numeric; the value
                // is then replaced by the helper's result for the whole call text, parsed with the
                // current culture.
                if (parentCall != null)
                {
                    if (!double.TryParse(helper.ComputeValue(string.Empty, parentCall.Text).ToString(), out value))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                // Any exception in the lookup is reported as a plain false.
                return false;
            }
        }

        public void ModifyScriptText(int lineIndex, int offsetFromLineStart, int deletion, string processedCode)
        {
            //Setting an empty selection starts us at the end of the line so we don't need to split the text and delete
            ActiveDocument.CurrentSelection = new SourceSpan(new SourceLocation(lineIndex, offsetFromLineStart),
              new SourceLocation(lineIndex, offsetFromLineStart));
            if (deletion > 0)
            {
                // The deletion count is capped at the document's total text length, or left as
                // given when Text is null.
                var delete = new DeleteText(new SourceLocation(lineIndex, offsetFromLineStart), Math.Min(deletion, this.ActiveDocument.Text?.Length ?? deletion) );
                ActiveDocument.RunCommand("TextChange", delete);
            }

            if (string.IsNullOrEmpty(processedCode)) return;

            var insertText = new InsertText(new SourceLocation(lineIndex, offsetFromLineStart), processedCode, InsertTextType.Content);
            ActiveDocument.RunCommand("TextChange", insertText);
        }

        /// <summary>
        /// Base handling completes before the interpreter is told the script finished.
        /// </summary>
        protected override void OnScriptFinished(IScriptResult result)
        {
            base.OnScriptFinished(result);
            ScriptEnvironment.Interpreter.OnScriptFinished(result);
        }

        protected void ActiveDocumentOnPasteDropEvent(object sender,
            IPasteDropEventArgs e)
        {
            // Snippet pastes are left exactly as they are.
            if (e.Action == PasteDragDropAction.PasteSnippet)
            {
                return;
            }
            string processPaste = ScriptEnvironment.ProcessPaste(e.Text);
            // If ProcessPaste changes the text, that result is used and no source-document
            // processing follows.
            if (processPaste != e.Text)
            {
                e.Text = processPaste;
                return;
            }
            object sourceDocumentIndex;
            // Only data stored by the cut/copy handler carries a Document entry, so other pastes
            // stop here.
            if (!e.DataStore.TryGetData("Document", out sourceDocumentIndex))
            {
                return;
            }

            // The stored index is an object, so both sides are compared as strings to find the
            // source tab.
            var document = DocumentTabs.Select(d => d.DataObject).OfType<IDocumentEditorViewModel>().FirstOrDefault(d => d.Index.ToString() == sourceDocumentIndex.ToString());
            // A paste within the same document, or from a tab that is no longer open, needs no
            // conversion.
            if (document == null || document == ActiveDocument)
            {
                return;
            }
            if (ScriptEnvironment.GetScriptDocument(document) == null)
            {
                return;
            }

            // ProcessCopy runs with the source document temporarily set, so its text is
            // interpreted in the source context; disposing the returned scope ends that, and
            // ProcessPaste then adapts it to the active document.
            using (this.ScriptEnvironment.TempSetDocumentViewModel(document))
            {
                e.Text = ScriptEnvironment.ProcessCopy(e.Text);
            }

            e.Text = ScriptEnvironment.ProcessPaste(e.Text);
        }

        protected void ActiveDocumentOnCutCopyEvent(object sender, ICutCopyDragEventArgs e)
        {
            // The document index stored here lets the paste handler find where copied text came
            // from.
            e.DataStore.SetData("Document", ActiveDocument.Index);
        }

        protected void ActiveDocumentOnSelectionChangedEvent(object sender, ISourceSpan e)
        {
            // A missing or null span has no position to record.
            if (e is null || e is NullSpan)
            {
                return;
            }
            var position = e.Start;
            // The earlier of start and end is recorded, so a selection dragged backwards records
            // its leftmost point.
            if (position.CompareTo(e.End) > 0)
            {
                position = e.End;
            }
            // We are just slightly off in our own location reporting because we do not account for the begin markup we put in
            ScriptSelectAction.Instance.Record(position.Line - 1, position.LineOffset - 1);
        }

        protected virtual void ActiveDocumentOnTextChangedEvent(object sender, IScriptSnapshot e)
        {
            // Undo records false and Redo records true; Custom, snippet template and Record
            // changes are not recorded as edits, and a null change type records nothing.
            if (e.ChangeType == null) return;
            switch (e.ChangeType)
            {
                case "Undo":
                    ScriptUndoAction.Instance.Record(false);
                    return;
                case "Redo":
                    ScriptUndoAction.Instance.Record(true);
                    return;
                case "Custom":
                case "InsertCodeSnippetTemplate":
                case "Record":
                    return;
            }

            foreach (var item in e.TextOperations)
            {
                var text = item.InsertedText;
                var deleted = item.DeletedText?.Length ?? 0;
                // We are just slightly off in our own location reporting because we do not account for the begin markup we put in
                var offsetFromlineStart = item.StartPosition.LineOffset - 1;
                var line = item.StartPosition.Line - 1;
                var start = 0;

                ScriptChangeAction.Instance.Record(start, line, offsetFromlineStart, deleted, text);
            }
        }

        /// <summary>
        /// Unlike the document handler, only the column is recorded, because the console edits a
        /// single line.
        /// </summary>
        private void ActiveLineOnSelectionChangedEvent(object sender, ISourceSpan e)
        {
            if (e is null || e is NullSpan)
            {
                return;
            }
            var position = e.Start;
            if (position.CompareTo(e.End) > 0)
            {
                position = e.End;
            }
            // We are just slightly off in our own location reporting because we do not account for the begin markup we put in
            LineSelectAction.Instance.Record(position.LineOffset - 1);
        }

        /// <summary>
        /// Unlike the document handler, Custom changes are not skipped here, so they fall through
        /// and are recorded as edits.
        /// </summary>
        protected void ActiveLineOnTextChangedEvent(object sender, IScriptSnapshot e)
        {
            if (e.ChangeType == null) return;
            switch (e.ChangeType)
            {
                case "Undo":
                    ScriptLineUndoAction.Instance.Record(false);
                    return;
                case "Redo":
                    ScriptLineUndoAction.Instance.Record(true);
                    return;
                case "InsertCodeSnippetTemplate":
                case "Record":
                    return;
            }

            foreach (var item in e.TextOperations)
            {
                var text = item.InsertedText;
                var deleted = item.DeletedText?.Length ?? 0;
                // We are just slightly off in our own location reporting because we do not account for the begin markup we put in
                var offsetFromlineStart = item.StartPosition.LineOffset - 1;
                
                // No line number is recorded because the console has one line.
                LineChangeAction.Instance.Record(offsetFromlineStart, deleted, text);
            }
        }

        // c) calls the LineExecuteAction to keep track of when the execute button is clicked
        protected void DoOblaLioExecuteLine()
        {
            // The execution is recorded before the line actually runs.
            LineExecuteAction.Instance.Record();
            base.DoExecuteLine();
        }

        #endregion
    }
}
