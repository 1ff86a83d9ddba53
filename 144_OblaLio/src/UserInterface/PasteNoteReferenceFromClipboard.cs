using System.Collections.Generic;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Pastes a copied note or dimension into the text being edited as a reference to it, so the
    /// text follows the original instead of holding a copy.
    /// </summary>
    internal static class PasteNoteReferenceFromClipboard
    {
        internal const string PasteNoteReferenceFromClipboardCommandName = "Paste Note Reference";

        /// <summary>
        /// One text per note or dimension of the last copy that still exists, each holding a
        /// single reference to it: a note reference for a note, a value reference for the
        /// dimension of a dimension presentation.
        /// </summary>
        internal static IEnumerable<IText> WalkTextsOnClipboard(IInteractionWindow window)
        {
            foreach (IEvaluation eval in new List<IEvaluation>(BaseClipboardHelper.lastSelection))
            {
                if (!NominalHelper.IsAlive(eval))
                {
                    continue;
                }

                ITextReference reference = null;
                if (eval is INote note)
                {
                    reference = new NoteTextReference(note);
                }
                else if (eval is IDimensionPresentation dimensionPresentation && dimensionPresentation.Dimension != null)
                {
                    reference = new DimensionTextReference(dimensionPresentation.Dimension, DimensionTextReferenceBase.ValueTag, false);
                }

                if (reference == null)
                {
                    continue;
                }

                Text text = Text.MakeText();
                text.InsertReference(1, reference);
                yield return text;
            }
        }
    }
}
