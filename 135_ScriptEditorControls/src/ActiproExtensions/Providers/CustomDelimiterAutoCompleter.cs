/*
 * Extends the stock delimiter auto-completer with a ForceComplete switch. When the switch is set,
 * all three validity checks return true without consulting the base class. When it is clear, each
 * check defers to the base unchanged.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Lexing;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomDelimiterAutoCompleter : DelimiterAutoCompleter
    {
        /// <summary>
        /// Defaults to false, so a new instance behaves like the base class until a caller turns
        /// the switch on.
        /// </summary>
        public bool ForceComplete { get; set; }

        protected override bool IsValidForEndDelimiterAutoComplete(TextSnapshotOffset snapshotOffset, char endDelimiter)
        {
            if (ForceComplete)
                return true;
            return base.IsValidForEndDelimiterAutoComplete(snapshotOffset, endDelimiter);
        }

        protected override bool IsValidStartDelimiter(ITextSnapshotReader reader, char startDelimiter)
        {
            if (ForceComplete)
                return true;
            return base.IsValidStartDelimiter(reader, startDelimiter);
        }

        protected override bool IsValidStartDelimiter(IToken token, char startDelimiter)
        {
            if (ForceComplete)
                return true;
            return base.IsValidStartDelimiter(token, startDelimiter);
        }
    }
}
