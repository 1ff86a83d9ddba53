// Stand-in for the syntax editor suite's delimiter auto-completer: after a start delimiter is typed, the matching
// end delimiter is inserted behind the caret when the place allows it.
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Analysis
{
    public interface IDelimiterAutoCompleter
    {
        /// <summary>The end delimiter to insert after the start delimiter typed at the offset, or null.</summary>
        string GetEndDelimiter(TextSnapshotOffset snapshotOffset, char startDelimiter);
    }
}

namespace ActiproSoftware.Text.Analysis.Implementation
{
    using ActiproSoftware.Text.Analysis;

    public class DelimiterAutoCompleter : IDelimiterAutoCompleter
    {
        private const string Starts = "([{\"'";
        private const string Ends = ")]}\"'";

        public string GetEndDelimiter(TextSnapshotOffset snapshotOffset, char startDelimiter)
        {
            var i = Starts.IndexOf(startDelimiter);
            if (i < 0 || snapshotOffset.IsDeleted) return null;
            var reader = snapshotOffset.Snapshot.GetReader(System.Math.Max(0, snapshotOffset.Offset - 1));
            if (!IsValidStartDelimiter(reader, startDelimiter)) return null;
            if (reader.Token != null && !IsValidStartDelimiter(reader.Token, startDelimiter)) return null;
            var after = new TextSnapshotOffset(snapshotOffset.Snapshot, snapshotOffset.Offset + 1);
            return IsValidForEndDelimiterAutoComplete(after, Ends[i]) ? Ends[i].ToString() : null;
        }

        /// <summary>Only where the next character is whitespace, a closing delimiter or the end of the text.</summary>
        protected virtual bool IsValidForEndDelimiterAutoComplete(TextSnapshotOffset snapshotOffset, char endDelimiter)
        {
            var text = snapshotOffset.Snapshot.Text;
            return snapshotOffset.Offset >= text.Length || char.IsWhiteSpace(text[snapshotOffset.Offset]) || Ends.IndexOf(text[snapshotOffset.Offset]) >= 0;
        }

        /// <summary>Not inside a comment.</summary>
        protected virtual bool IsValidStartDelimiter(ITextSnapshotReader reader, char startDelimiter) =>
            reader?.Token?.Key != "Comment";

        /// <summary>A quote starts a string only where it is not already inside one.</summary>
        protected virtual bool IsValidStartDelimiter(IToken token, char startDelimiter) =>
            token == null || token.Key != "String" || token.Length == 1;
    }
}
