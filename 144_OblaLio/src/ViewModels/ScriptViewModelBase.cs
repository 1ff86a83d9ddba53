/*
 * Script editor view model that ties the editor's active document and console line to the journal.
 * Handlers on the document and console line turn edits, selections, undo/redo and breakpoint
 * toggles into journal records. Public methods apply carets, deletions, insertions, snippets and
 * breakpoints by position. Handlers are attached in BaseInitialize, CreateNewDocument and
 * CreateConsole, each removing a handler before adding it, so one instance never holds the same
 * subscription twice. Recorded lines and offsets are the editor's positions minus one. The class
 * also routes pasted text through the script environment, classifies identifiers against the
 * environment's script objects and reads the number at the caret.
 */
using InterpreterContracts.Results;
using Unity;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.ViewModels;
using ScriptEditorViewModels.ViewModels;
using ScriptingContext;
using ScriptingContext.Api;
using ScriptFoundation.Commands;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls.Ribbon;
using System.Windows.Threading;
using RalvoLio.ViewModels;
using OblaLio.Commands.FeatureTracking;
using TypeDerivationContracts.Expressions;
using IronPythonTypeDerivationEngine.Expressions;

namespace OblaLio.ViewModels
{
    public class ScriptViewModelBase : ScriptEditorViewModel
    {
        #region Constructor

        public ScriptViewModelBase(IScriptingContext context, bool initialize = true) : base(context, initialize)
        {
        }

        #endregion

       

        #region Interface
        /// <summary>
        /// Set by subclasses, and read by console creation, identifier lookup, paste handling,
        /// parameter reading and OnScriptFinished, so it must be set before any of these run.
        /// </summary>
        public virtual IScriptEditorEnvironment ScriptEnvironment { get; protected set; }

        /// <summary>
        /// Reattaches the journal handlers to whatever document and console line are active now.
        /// The console handlers are attached only when a line exists, and removing each handler
        /// first makes repeated calls harmless.
        /// </summary>
        public void BaseInitialize()
        {
            this.ActiveDocument.TextChangedEvent -=
                this.ActiveDocumentOnTextChangedEvent;
            this.ActiveDocument.TextChangedEvent +=
                this.ActiveDocumentOnTextChangedEvent;
            this.ActiveDocument.SelectionChangedEvent -=
                this.ActiveDocumentOnSelectionChangedEvent;
            this.ActiveDocument.SelectionChangedEvent +=
                this.ActiveDocumentOnSelectionChangedEvent;
            this.ActiveDocument.CutCopyEvent -=
                this.ActiveDocumentOnCutCopyEvent;
            this.ActiveDocument.CutCopyEvent +=
                this.ActiveDocumentOnCutCopyEvent;
            this.ActiveDocument.PasteDropEvent -=
                this.ActiveDocumentOnPasteDropEvent;
            this.ActiveDocument.PasteDropEvent +=
                this.ActiveDocumentOnPasteDropEvent;
            if (this.ActiveConsole.Line != null)
            {
                this.ActiveConsole.Line.TextChangedEvent -=
                    this.ActiveLineOnTextChangedEvent;
                this.ActiveConsole.Line.TextChangedEvent +=
                    this.ActiveLineOnTextChangedEvent;
                this.ActiveConsole.Line.SelectionChangedEvent -=
                    this.ActiveLineOnSelectionChangedEvent;
                this.ActiveConsole.Line.SelectionChangedEvent +=
                    this.ActiveLineOnSelectionChangedEvent;
            }
        }

        /// <summary>
        /// Lets the base toggle the breakpoint first, then records the line number so replay can
        /// toggle it again.
        /// </summary>
        public override void OnBreakPointToggled(int line)
        {
            base.OnBreakPointToggled(line);
            OblaLio.ScriptSetBreakPointAction.Instance.Record(line);
        }

        /// <summary>
        /// Forwards to the journal manager, so the base editor can tell when changes come from a
        /// replay.
        /// </summary>
        public override bool IsJournalRunning =>
            JournalManager.Instance.IsJournalRunning;

        /// <summary>
        /// Runs the editor's toggle command, so calling this on a line that already has a
        /// breakpoint removes it.
        /// </summary>
        public void SetBreakPoint(int line)
        {
            ActiveDocument.RunCommand("ToggleBreakpoint", line);
        }

        public void ChangeLineSelection(int offsetFromLineStart)
        {
            ActiveConsole.Line.CurrentSelection =
                new SourceSpan(
                    new SourceLocation(1, offsetFromLineStart),
                    new SourceLocation(1, offsetFromLineStart));
        }

        public void ChangeScriptSelection(int lineIndex, int offsetFromLineStart)
        {
            ActiveDocument.CurrentSelection =
                new SourceSpan(
                    new SourceLocation(lineIndex, offsetFromLineStart),
                    new SourceLocation(lineIndex, offsetFromLineStart));
        }

        /// <summary>
        /// The base console is created inside the scripting context's temporary switch to this view
        /// model's environment, and only then are the line handlers attached. Document handlers are
        /// not touched here.
        /// </summary>
        public override void CreateConsole(IApiContext context)
        {
            Session.Current.ScriptingContext.TryRunTemporarySwitch(ScriptEnvironment,
                () => { base.CreateConsole(context); });
            if (this.ActiveConsole.Line == null) return;

            this.ActiveConsole.Line.TextChangedEvent -=
                this.ActiveLineOnTextChangedEvent;
            this.ActiveConsole.Line.TextChangedEvent +=
                this.ActiveLineOnTextChangedEvent;

            this.ActiveConsole.Line.SelectionChangedEvent -=
                this.ActiveLineOnSelectionChangedEvent;
            this.ActiveConsole.Line.SelectionChangedEvent +=
                this.ActiveLineOnSelectionChangedEvent;
        }

        /// <summary>
        /// Handlers are attached to whatever ActiveDocument is after the base call returns.
        /// </summary>
        public override void CreateNewDocument(string path, IApiContext context)
        {
            base.CreateNewDocument(path, context);
            this.ActiveDocument.TextChangedEvent -=
                this.ActiveDocumentOnTextChangedEvent;
            this.ActiveDocument.TextChangedEvent +=
                this.ActiveDocumentOnTextChangedEvent;
            this.ActiveDocument.SelectionChangedEvent -=
                this.ActiveDocumentOnSelectionChangedEvent;
            this.ActiveDocument.SelectionChangedEvent +=
                this.ActiveDocumentOnSelectionChangedEvent;
            this.ActiveDocument.CutCopyEvent -=
                this.ActiveDocumentOnCutCopyEvent;
            this.ActiveDocument.CutCopyEvent +=
                this.ActiveDocumentOnCutCopyEvent;
            this.ActiveDocument.PasteDropEvent -=
                this.ActiveDocumentOnPasteDropEvent;
            this.ActiveDocument.PasteDropEvent +=
                this.ActiveDocumentOnPasteDropEvent;
        }

        /// <summary>
        /// A name known to the environment document's script objects is a SmartVariable if it
        /// implements IScriptSmartVariable and a plain Variable otherwise. Any other name falls
        /// back to the base classification.
        /// </summary>
        public override IdentifierType GetIdentifierType(string name)
        {
            var temp = this.ScriptEnvironment.Document.Manager.GetScriptObject(name);

            if (temp is { })
            {
                return temp is IScriptSmartVariable
                    ? IdentifierType.SmartVariable
                    : IdentifierType.Variable;
            }

            return base.GetIdentifierType(name);
        }

        /// <summary>
        /// Moves the caret to the given position first, because OpenSnippet receives only the
        /// (path, name) tuple and no location.
        /// </summary>
        public void InsertSnippet(int lineIndex, int offsetFromLineStart, string path, string name)
        {
            this.ActiveDocument.CurrentSelection =
                new SourceSpan(
                    new SourceLocation(lineIndex, offsetFromLineStart),
                    new SourceLocation(lineIndex, offsetFromLineStart));
            this.ActiveDocument.RunCommand("OpenSnippet", new Tuple<string, string>(path, name));
        }

        /// <summary>
        /// Puts the caret at the offset, removes the span from offset to offset + deletion, then
        /// inserts processedCode at the same offset. A deletion of 3 with "xy" therefore replaces
        /// three characters with two. A deletion of 0 or less gives a pure insert, and null or
        /// empty code gives a pure deletion.
        /// </summary>
        public void ModifyLineText(int offsetFromLineStart, int deletion, string processedCode)
        {
            ActiveConsole.Line.CurrentSelection =
                new SourceSpan(
                    new SourceLocation(1, offsetFromLineStart),
                    new SourceLocation(1, offsetFromLineStart));
            if (deletion > 0)
            {
                var del = new RemoveText(
                    new SourceSpan(
                        new SourceLocation(1, offsetFromLineStart),
                        new SourceLocation(1, offsetFromLineStart + deletion)));
                this.ActiveConsole.Line.RunCommand("TextChange", del);
            }

            if (string.IsNullOrEmpty(processedCode))
            {
                return;
            }

            var insert =
                new InsertText(
                    new SourceLocation(1, offsetFromLineStart),
                    processedCode);
            this.ActiveConsole.Line.RunCommand("TextChange", insert);
        }

        /// <summary>
        /// Reads the expression at the selection's end and unwraps it step by step. An argument
        /// gives its name, and an assignment, whether parent or the expression itself, gives its
        /// first target name and its right side. A one-argument call whose method name maps to a
        /// value type gives that type and moves to its argument. Any failed step or exception
        /// returns false, and by then name and node may already have been set.
        /// </summary>
        public bool TryGetSelectedParameterInfo(out double value, out OptionValueType? type, out string name, out INode node)
        {
            value = 0.0;
            type = null;
            name = null;
            node = null;
            try
            {
                var expression = ActiveDocument.GetScope().GetInnerExpression(ActiveDocument.CurrentSelection.End);
                var helper = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GetBlockValueHelper(ScriptEnvironment.ApiVersion);

                CallExpression parentCall = null;
                if (expression.Parent is ArgExpression arg)
                {
                    name = arg.Name;
                }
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
                // The literal is parsed with the invariant culture, so "2.5" succeeds whatever the
                // user's locale, while non-numeric text such as a variable name fails here.
                if (!double.TryParse(expression.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
                // For a wrapping call, the value the helper computes from the whole call's text
                // replaces the literal argument parsed just above.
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
                return false;
            }
        }

        /// <summary>
        /// Applies a caret, a deletion and an insertion to the active document, in the same order
        /// as ModifyLineText.
        /// </summary>
        public void ModifyScriptText(
            int lineIndex,
            int offsetFromLineStart,
            int deletion,
            string processedCode)
        {
            this.ActiveDocument.CurrentSelection =
                new SourceSpan(
                    new SourceLocation(lineIndex, offsetFromLineStart),
                    new SourceLocation(lineIndex, offsetFromLineStart));
            if (deletion > 0)
            {
                // The length is capped at the document's total text length, so a deletion of 50 in
                // a 20-character document becomes 20. When Text is null, the deletion is used as
                // given.
                var del =
                    new DeleteText(
                        new SourceLocation(
                            lineIndex,
                            offsetFromLineStart),
                        Math.Min(
                            deletion,
                            this.ActiveDocument.Text?.Length ?? deletion));

                this.ActiveDocument.RunCommand("TextChange", del);
            }

            if (string.IsNullOrEmpty(processedCode))
            {
                return;
            }

            var insert =
                new InsertText(
                    new SourceLocation(lineIndex, offsetFromLineStart),
                    processedCode);
            this.ActiveDocument.RunCommand("TextChange", insert);
        }

        /// <summary>
        /// The interpreter is told about the finished run only after the base editor has handled
        /// it.
        /// </summary>
        protected override void OnScriptFinished(IScriptResult result)
        {
            base.OnScriptFinished(result);
            ScriptEnvironment.Interpreter.OnScriptFinished(result);
        }

        /// <summary>
        /// A debugger step over, into or out of the current call of the active document, through
        /// the editor's own step commands (each continues the paused interpreter).
        /// </summary>
        protected void DoStep() => Step?.Execute(null);

        protected void DoStepIn() => StepInto?.Execute(null);

        protected void DoStepOut() => StepOutOf?.Execute(null);

        /// <summary>
        /// Drag actions are skipped. If the environment's paste processing changes the text, that
        /// result is used alone. Otherwise, for text cut or copied from another tab, the text is
        /// first processed as a copy in that source document's context and then as a paste into the
        /// active one.
        /// </summary>
        protected void ActiveDocumentOnPasteDropEvent(object sender, IPasteDropEventArgs e)
        {
            if (e.Action == PasteDragDropAction.Drag)
            {
                return;
            }

            var processedPaste = ScriptEnvironment.ProcessPaste(e.Text);
            if (processedPaste != e.Text)
            {
                e.Text = processedPaste;
                return;
            }

            if (!e.DataStore.TryGetData("Document", out var id))
            {
                return;
            }

            // The source tab is found by comparing the stored id and each document's Index as
            // strings.
            var sourceDocument =
                this.DocumentTabs.Select(d => d.DataObject)
                    .OfType<IDocumentEditorViewModel>()
                    .FirstOrDefault(d => d.Index.ToString() == id.ToString());

            if (sourceDocument == null || sourceDocument == this.ActiveDocument)
            {
                return;
            }

            if (ScriptEnvironment.GetScriptDocument(sourceDocument) == null)
            {
                return;
            }

            // The environment points at the source document only inside this using block, so
            // ProcessCopy sees the source and the paste that follows sees the active document.
            using (ScriptEnvironment.TempSetDocumentViewModel(sourceDocument))
            {
                e.Text = this.ScriptEnvironment.ProcessCopy(e.Text);
            }

            e.Text = this.ScriptEnvironment.ProcessPaste(e.Text);
        }

        /// <summary>
        /// Stores the active document's Index under "Document", which the paste handler uses to
        /// find the source tab.
        /// </summary>
        protected void ActiveDocumentOnCutCopyEvent(
            object sender,
            ICutCopyDragEventArgs e)
        {
            e.DataStore.SetData("Document", this.ActiveDocument.Index, false);
        }

        protected void ActiveDocumentOnSelectionChangedEvent(
            object sender,
            ISourceSpan e)
        {
            if (e == null || e is NullSpan)
            {
                return;
            }

            var span = e.Start;
            if (span.CompareTo(e.End) > 0)
            {
                span = e.End;
            }

            ScriptSelectAction.Instance.Record(span.Line - 1, span.LineOffset - 1);
        }

        /// <summary>
        /// Undo and redo become one ScriptUndoAction with true for redo. Custom, snippet-template
        /// and Record changes are not recorded. Every other change records one ScriptChangeAction
        /// per text operation, with a 0-based line and offset, the deleted length and the inserted
        /// text.
        /// </summary>
        protected virtual void ActiveDocumentOnTextChangedEvent(
            object sender,
            IScriptSnapshot e)
        {
            if (e.ChangeType == null)
            {
                return;
            }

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
                default:
                    foreach (var textOperation in e.TextOperations)
                    {
                        var text = textOperation.InsertedText;
                        // Only the count of deleted characters is recorded, and a null deleted
                        // text counts as 0.
                        var deleted = textOperation.DeletedText?.Length ?? 0;
                        var offsetFromLineStart =
                            textOperation.StartPosition.LineOffset - 1;
                        var lineIndex =
                            textOperation.StartPosition.Line - 1;

                        ScriptChangeAction.Instance.Record(
                            0,
                            lineIndex,
                            offsetFromLineStart,
                            deleted,
                            text);
                    }

                    break;
            }
        }

        /// <summary>
        /// Only the offset is recorded, because the console holds a single line.
        /// </summary>
        private void ActiveLineOnSelectionChangedEvent(
            object sender,
            ISourceSpan e)
        {
            if (e == null || e is NullSpan)
            {
                return;
            }

            var span = e.Start;
            if (span.CompareTo(e.End) > 0)
            {
                span = e.End;
            }

            LineSelectAction.Instance.Record(span.LineOffset - 1);
        }

        /// <summary>
        /// Unlike the document handler, a "Custom" change falls through to the default branch here
        /// and is recorded as LineChangeAction entries.
        /// </summary>
        protected void ActiveLineOnTextChangedEvent(
            object sender,
            IScriptSnapshot e)
        {
            if (e.ChangeType == null)
            {
                return;
            }

            switch (e.ChangeType)
            {
                case "Undo":
                    ScriptLineUndoAction.Instance.Record(false);
                    return;
                case "Redo":
                    ScriptLineUndoAction.Instance.Record(true);
                    return;
                case "InsertCodeSnippetTemplate":
                    return;
                case "Record":
                    return;
                default:
                    foreach (var textOperation in e.TextOperations)
                    {
                        var text = textOperation.InsertedText;
                        var deleted = textOperation.DeletedText?.Length ?? 0;
                        var offsetFromLineStart =
                            textOperation.StartPosition.LineOffset - 1;

                        LineChangeAction.Instance.Record(
                            offsetFromLineStart,
                            deleted,
                            text);
                    }

                    break;
            }
        }

        /// <summary>
        /// The line is recorded before the base executes it, so the entry comes before anything the
        /// execution itself records.
        /// </summary>
        protected void DoOblaLioExecuteLine()
        {
            LineExecuteAction.Instance.Record();
            base.DoExecuteLine();
        }

        #endregion
    }

}
