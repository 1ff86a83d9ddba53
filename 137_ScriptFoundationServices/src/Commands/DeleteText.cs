using ScriptFoundation.Source;

namespace ScriptFoundation.Commands
{
    /// <summary>
    /// Takes out DeleteOffset characters from a location on.
    /// </summary>
    public class DeleteText : ITextChange
    {
        public DeleteText(ISourceLocation location, int deleteOffset)
        {
            Location = location;
            DeleteOffset = deleteOffset;
        }

        public ISourceLocation Location { get; }

        public int DeleteOffset { get; }
    }
}
