using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    /// <summary>
    /// Highlights, in one view, every other whole-word occurrence of the identifier at the caret.
    /// </summary>
    public class CustomWordHighlightTagger : TaggerBase<IClassificationTag>
    {
        private static readonly IClassificationType WordHighlightType = new ClassificationType("WordHighlight", "Word Highlight");

        private readonly IEditorView _view;

        static CustomWordHighlightTagger()
        {
            AmbientHighlightingStyleRegistry.Instance?.Register(WordHighlightType,
                new HighlightingStyle(null, new SolidColorBrush(Color.FromArgb(64, 128, 128, 128))));
        }

        public CustomWordHighlightTagger(IEditorView view)
            : base("CustomWordHighlight", new[] { new Ordering("Token", OrderPlacement.Before) }, view?.SyntaxEditor?.Document)
        {
            _view = view;
        }

        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (snapshotRanges == null || _view?.CurrentSnapshot == null || _view.Selection == null)
            {
                yield break;
            }

            var snapshot = _view.CurrentSnapshot;
            var wordRange = snapshot.GetWordTextRange(_view.Selection.CaretOffset);
            if (wordRange.IsZeroLength)
            {
                yield break;
            }

            var word = snapshot.GetSubstring(wordRange);
            if (!Regex.IsMatch(word, @"^[A-Za-z_]\w*$"))
            {
                yield break;
            }

            var tag = new ClassificationTag(WordHighlightType);
            foreach (var snapshotRange in snapshotRanges)
            {
                if (snapshotRange.Snapshot == null || snapshotRange.IsZeroLength)
                {
                    continue;
                }

                var text = snapshotRange.Snapshot.Text;
                foreach (Match match in Regex.Matches(text, @"\b" + Regex.Escape(word) + @"\b"))
                {
                    var range = new TextRange(match.Index, match.Index + match.Length);
                    if (range == wordRange || !range.IntersectsWith(snapshotRange.TextRange))
                    {
                        continue;
                    }

                    yield return new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(snapshotRange.Snapshot, range), tag);
                }
            }
        }
    }
}
