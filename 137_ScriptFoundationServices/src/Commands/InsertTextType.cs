namespace ScriptFoundation.Commands
{
    /// <summary>
    /// How a text command's text goes into the script: what kind of edit it is (typed, a snippet,
    /// a completion, a smart tag, code written by a command) and where it lands (at the caret, on
    /// the line below, at the beginning, on a new line of its own).
    /// </summary>
    public enum InsertTextType
    {
        None,
        Regular,
        Snippet,
        Completion,
        AutoComplete,
        AutoCommand,
        SmartTag,
        Code,
        Content,
        AtCaret,
        CaretRight,
        Beginning,
        LineBelow,
        LineOffset,
        EnsureNewLine,
    }
}
