using ScriptFoundation.Source;

namespace ScriptFoundation.Commands
{
    /// <summary>
    /// Puts text in at a location; a NullLocation means at the caret.
    /// </summary>
    public class InsertText : ITextChange
    {
        public InsertText(ISourceLocation startLocation, string text, InsertTextType type = InsertTextType.None)
        {
            StartLocation = startLocation;
            Text = text;
            Type = type;
        }

        public ISourceLocation StartLocation { get; }

        public string Text { get; }

        public InsertTextType Type { get; }
    }
}
