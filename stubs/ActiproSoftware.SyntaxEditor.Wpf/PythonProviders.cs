// Stand-in for the Python language's editor services: completion (words of the document), parameter info and quick
// info. No Python analysis engine stands behind them: parameter info has no signatures to show, quick info no tips.
using System.Linq;
using System.Text.RegularExpressions;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.Python;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace ActiproSoftware.Text.Languages.Python.Implementation
{
    public class PythonCompletionProvider : ICompletionProvider, IEditorDocumentTextChangeEventSink
    {
        /// <summary>Opens a list of the identifiers of the document, outside comments and strings.</summary>
        public virtual bool RequestSession(IEditorView view, bool canCommitWithoutPopup)
        {
            var context = CreateContext(view);
            if (context == null || context.Location != PythonContextLocations.Code) return false;
            var session = new CompletionSession();
            foreach (var word in Regex.Matches(view.CurrentSnapshot.Text, @"\b[A-Za-z_]\w*\b").Cast<Match>().Select(m => m.Value).Distinct().OrderBy(w => w))
                session.Items.Add(new WordItem(word));
            if (session.Items.Count == 0 || OnSessionOpening(session)) return false;
            session.Open(view);
            return true;
        }

        /// <summary>True stops the session from opening.</summary>
        protected virtual bool OnSessionOpening(ICompletionSession session) => false;

        protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) { }

        protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) { }

        protected IPythonContext CreateContext(IEditorView view) =>
            view?.CurrentSnapshot == null ? null : new PythonContextFactory().CreateContext(new TextSnapshotOffset(view.CurrentSnapshot, view.Selection.StartOffset));

        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) => OnDocumentTextChanged(editor, e);
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) => OnDocumentTextChanging(editor, e);

        private sealed class WordItem : ICompletionItem
        {
            internal WordItem(string text)
            {
                Text = text;
            }

            public string AutoCompletePostText => null;
            public string AutoCompletePreText => Text;
            public IContentProvider DescriptionProvider => null;
            public IImageSourceProvider ImageSourceProvider => null;
            public object Tag { get; set; }
            public string Text { get; }
        }
    }

    public class PythonParameterInfoProvider : IParameterInfoProvider, IEditorDocumentTextChangeEventSink, IEditorViewSelectionChangeEventSink
    {
        /// <summary>No analysis engine: there is no signature to show.</summary>
        public virtual bool RequestSession(IEditorView view) => false;

        protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) { }

        protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) { }

        protected virtual void OnViewSelectionChanged(IEditorView view, EditorViewSelectionEventArgs e) { }

        protected IPythonContext CreateContext(IEditorView view) =>
            view?.CurrentSnapshot == null ? null : new PythonContextFactory().CreateContext(new TextSnapshotOffset(view.CurrentSnapshot, view.Selection.StartOffset));

        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) => OnDocumentTextChanged(editor, e);
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) => OnDocumentTextChanging(editor, e);
        void IEditorViewSelectionChangeEventSink.NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e) => OnViewSelectionChanged(view, e);
    }

    public class PythonQuickInfoProvider : IQuickInfoProvider
    {
        /// <summary>The word at the offset.</summary>
        public virtual object GetContext(IEditorView view, int offset) =>
            view?.CurrentSnapshot == null ? null : view.CurrentSnapshot.GetWordText(offset);

        public virtual object GetContext(IHitTestResult hitTestResult) =>
            hitTestResult?.Snapshot == null || hitTestResult.Offset < 0 ? null : hitTestResult.Snapshot.GetWordText(hitTestResult.Offset);

        /// <summary>False stops the session from opening.</summary>
        protected virtual bool OnSessionOpening(IQuickInfoSession session) => true;

        /// <summary>No analysis engine: there is no tip to show.</summary>
        protected virtual bool RequestSession(IEditorView view, object context) => false;
    }
}
