/*
 * Event data holding a piece of text and a source location, both set in the constructor and
 * read-only afterward.
 */
using System;
using ScriptFoundation.Source;

namespace ScriptEditorContracts.Events
{
    public class InsertTextEventArgs : EventArgs
    {
        public InsertTextEventArgs(string text, ISourceLocation location)
        {
            Location = location;
            Text = text;
        }
        public ISourceLocation Location { get; }
        public string Text { get; }
    }
}
