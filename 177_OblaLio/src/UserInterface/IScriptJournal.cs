/*
 * Declares journal operations on script text. Selection moves and edits are addressed by an offset
 * from the start of a line, given either on the current line or on an explicit line index, plus
 * snippet insertion, record updates and running a line.
 */
namespace OblaLio.UserInterface
{
    public interface IScriptJournal
    {
        bool IsVisible { get; set; }
        void ChangeLineSelection(int offsetFromLineStart);
        /// <summary>
        /// This form takes no line index, while ModifyScriptText adds one ahead of the same offset,
        /// deletion and text arguments.
        /// </summary>
        void ModifyLineText(int offsetFromLineStart, int deletion, string processedCode);
        void ModifyScriptText(int lineIndex, int offsetFromLineStart, int deletion, string processedCode);
        void InsertSnippet(int lineIndex, int offsetFromLineStart, string path, string name);
        void ChangeScriptSelection(int lineIndex, int offsetFromLineStart);
        void UpdateRecord();
        void ExecuteLine();
    }
}
