/*
 * Presents one Actipro text snapshot line as a read-only script line, reading every value from the
 * line on each access.
 */
using ScriptEditorControls.HelperTypes;
using ScriptEditorContracts.Document;
using ScriptFoundation.Source;
using ActiproSoftware.Text;

namespace ScriptEditorControls.ActiproExtensions
{
    public class ScriptLineSnapshot : IScriptLineSnapshot
    {
        private readonly ITextSnapshotLine _line;

        public ScriptLineSnapshot(ITextSnapshotLine line)
        {
            _line = line;
        }

        public int IndentAmount => _line.FirstNonWhitespaceCharacterOffset;
        public int Length => _line.Length;
        public string Text => _line.Text;
        /// <summary>
        /// The position range is converted by LocationHelper on every read; nothing is cached.
        /// </summary>
        public ISourceSpan TextRange => LocationHelper.GetMelmedexSpan(_line.SnapshotRange.PositionRange);
    }
}
