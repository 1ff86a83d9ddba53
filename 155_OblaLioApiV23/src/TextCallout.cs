using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Callout for a run of plain text.
    /// </summary>
    public class TextCallout : Callout
    {
        internal TextCallout(TextEditor editor, IRegularTextRun textRun, bool startOfLine)
            : base(editor, textRun, startOfLine)
        {
        }
    }
}
