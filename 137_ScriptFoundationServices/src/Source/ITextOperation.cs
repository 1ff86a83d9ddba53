namespace ScriptFoundation.Source
{
    /// <summary>
    /// One operation of an edit to a script: the text it removed and the text it put in, at a
    /// start location.
    /// </summary>
    public interface ITextOperation
    {
        string DeletedText { get; }

        string InsertedText { get; }

        ISourceLocation StartPosition { get; }
    }
}
