/*
 * Presents an Actipro text change operation through ITextOperation. Texts, offsets, lengths, line
 * counts and flags are forwarded unchanged on each read, while the three position properties are
 * converted into ISourceLocation through LocationHelper.GetMelmedexLocation every time they are
 * read. Nothing is copied at construction, so each value reflects the inner operation at the
 * moment it is read.
 */
using ScriptEditorControls.HelperTypes;
using ScriptFoundation.Source;
using ActiproSoftware.Text;

namespace ScriptEditorControls.ActiproExtensions
{
    public class TextOperation : ITextOperation
    {
        private readonly ITextChangeOperation _innerOperation;

        public TextOperation(ITextChangeOperation innerOperation)
        {
            _innerOperation = innerOperation;
        }

        /// <summary>
        /// Offset and length members are plain integers from the inner operation; only the Position
        /// members pass through LocationHelper, so keep offsets and positions apart when combining
        /// them.
        /// </summary>
        public string DeletedText => _innerOperation.DeletedText;
        public int DeletionEndOffset => _innerOperation.DeletionEndOffset;
        public ISourceLocation DeletionEndPosition => LocationHelper.GetMelmedexLocation(_innerOperation.DeletionEndPosition);
        public int DeletionLength => _innerOperation.DeletionLength;
        public bool HasDeletion => _innerOperation.HasDeletion;
        public bool HasInsertion => _innerOperation.HasInsertion;
        public string InsertedText => _innerOperation.InsertedText;
        public int InsertionEndOffset => _innerOperation.InsertionEndOffset;
        public ISourceLocation InsertionEndPosition => LocationHelper.GetMelmedexLocation(_innerOperation.InsertionEndPosition);
        public int InsertionLength => _innerOperation.InsertionLength;
        public bool IsIgnoredForTranslation => _innerOperation.IsIgnoredForTranslation;
        public bool IsProgrammaticTextReplacement => _innerOperation.IsProgrammaticTextReplacement;
        public bool IsTextReplacement => _innerOperation.IsTextReplacement;
        /// <summary>
        /// LengthDelta and the line counts come directly from the inner operation and are not
        /// computed here.
        /// </summary>
        public int LengthDelta => _innerOperation.LengthDelta;
        public int LinesDeleted => _innerOperation.LinesDeleted;
        public int LinesDelta => _innerOperation.LinesDelta;
        public int LinesInserted => _innerOperation.LinesInserted;
        public int StartOffset => _innerOperation.StartOffset;
        public ISourceLocation StartPosition => LocationHelper.GetMelmedexLocation(_innerOperation.StartPosition);
    }
}
