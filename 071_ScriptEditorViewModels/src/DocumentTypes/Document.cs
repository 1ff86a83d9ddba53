using ScriptEditorContracts.Document;
using ScriptFoundation.Document;

namespace ScriptEditorViewModels.DocumentTypes
{
    /// <summary>
    /// The document an editor compiles: one snapshot of the editor's text. Its version is the snapshot,
    /// so a later snapshot of the same text is a newer version, and two documents are equal when their
    /// snapshots come from the same editor document.
    /// </summary>
    public class Document : IDocument
    {
        private readonly IScriptSnapshot _snapshot;

        public Document(IScriptSnapshot snapshot)
        {
            _snapshot = snapshot;
            Text = snapshot?.GetText() ?? string.Empty;
            Version = new SnapshotVersion(snapshot);
        }

        public IDocumentAst DocumentAst { get; set; }

        public string Path => _snapshot?.FilePath;

        public string Text { get; }

        public IDocumentVersion Version { get; }

        public bool Equals(IDocument other)
        {
            return other is Document document && _snapshot != null && document._snapshot != null && _snapshot.IsFromSameDoc(document._snapshot);
        }

        private class SnapshotVersion : IDocumentVersion
        {
            private readonly IScriptSnapshot _snapshot;

            public SnapshotVersion(IScriptSnapshot snapshot)
            {
                _snapshot = snapshot;
            }

            public int CompareTo(IDocumentVersion other)
            {
                if (!(other is SnapshotVersion version) || _snapshot == null || version._snapshot == null)
                {
                    return 0;
                }

                return _snapshot.CompareTo(version._snapshot);
            }
        }
    }
}
