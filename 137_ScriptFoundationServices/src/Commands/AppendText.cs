namespace ScriptFoundation.Commands
{
    /// <summary>
    /// Adds text at the end of the script.
    /// </summary>
    public class AppendText : ITextChange
    {
        public AppendText(string text, InsertTextType type)
        {
            Text = text;
            Type = type;
        }

        public string Text { get; }

        public InsertTextType Type { get; }
    }
}
