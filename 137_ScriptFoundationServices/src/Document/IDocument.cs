using System;

namespace ScriptFoundation.Document
{
    /// <summary>
    /// A script as the interpreter parses and runs it: its text, the file it came from (null when
    /// it has none), the version of the text and the syntax tree the parser stored on it. Each
    /// kind of document says itself which documents count as the same one.
    /// </summary>
    public interface IDocument : IEquatable<IDocument>
    {
        /// <summary>
        /// The parsed form of Text, set by the parser.
        /// </summary>
        IDocumentAst DocumentAst { get; set; }

        string Path { get; }

        string Text { get; }

        IDocumentVersion Version { get; }
    }
}
