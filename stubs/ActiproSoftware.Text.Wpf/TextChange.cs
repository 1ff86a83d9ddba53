// Stand-in for the syntax editor suite's text change model: change types, a change made of operations, and the
// event arguments a document raises around an edit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text
{
    public interface ITextChangeType
    {
        string Key { get; }
    }

    /// <summary>A change type of its own key.</summary>
    public class TextChangeType : ITextChangeType
    {
        public TextChangeType(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public override string ToString() => Key;
    }

    /// <summary>The change types the code names.</summary>
    public static class TextChangeTypes
    {
        public static readonly ITextChangeType Typing = new TextChangeType("Typing");
        public static readonly ITextChangeType AutoComplete = new TextChangeType("AutoComplete");
        public static readonly ITextChangeType Custom = new TextChangeType("Custom");
        public static readonly ITextChangeType Delete = new TextChangeType("Delete");
        public static readonly ITextChangeType Paste = new TextChangeType("Paste");
        public static readonly ITextChangeType Replace = new TextChangeType("Replace");
        public static readonly ITextChangeType SetText = new TextChangeType("SetText");
        public static readonly ITextChangeType Undo = new TextChangeType("Undo");
        public static readonly ITextChangeType Redo = new TextChangeType("Redo");
    }

    /// <summary>The change type of text that a recorded step inserts.</summary>
    public sealed class Record : TextChangeType
    {
        public static readonly Record Instance = new Record();

        private Record() : base("Record") { }
    }

    public interface ITextChangeRangedOperation
    {
        int StartOffset { get; }
        int LinesDelta { get; }
        TextPosition StartPosition { get; }
        TextPosition DeletionEndPosition { get; }
        TextPosition InsertionEndPosition { get; }
    }

    public interface ITextChangeOperation : ITextChangeRangedOperation
    {
        string DeletedText { get; }
        string InsertedText { get; }
        int DeletionLength { get; }
        int InsertionLength { get; }
        int DeletionEndOffset { get; }
        int InsertionEndOffset { get; }
        bool HasDeletion { get; }
        bool HasInsertion { get; }
        bool IsIgnoredForTranslation { get; }
        bool IsProgrammaticTextReplacement { get; }
        bool IsTextReplacement { get; }
        int LengthDelta { get; }
        int LinesDeleted { get; }
        int LinesInserted { get; }
    }

    public interface ITextChange
    {
        ITextDocument Document { get; }
        ITextChangeType Type { get; }
        IList<ITextChangeOperation> Operations { get; }
        bool IsUndo { get; }
        bool IsRedo { get; }
        ITextSnapshot Snapshot { get; }
    }

    /// <summary>One replacement: DeletedText at StartOffset of the old snapshot became InsertedText.</summary>
    internal sealed class TextChangeOperation : ITextChangeOperation
    {
        internal TextChangeOperation(int startOffset, string deletedText, string insertedText, bool programmatic)
        {
            StartOffset = startOffset;
            DeletedText = deletedText ?? string.Empty;
            InsertedText = insertedText ?? string.Empty;
            IsProgrammaticTextReplacement = programmatic;
        }

        public int StartOffset { get; }
        public string DeletedText { get; }
        public string InsertedText { get; }
        public int DeletionLength => DeletedText.Length;
        public int InsertionLength => InsertedText.Length;
        public int DeletionEndOffset => StartOffset + DeletionLength;
        public int InsertionEndOffset => StartOffset + InsertionLength;
        public bool HasDeletion => DeletionLength > 0;
        public bool HasInsertion => InsertionLength > 0;
        public bool IsIgnoredForTranslation => false;
        public bool IsProgrammaticTextReplacement { get; }
        public bool IsTextReplacement => HasDeletion && HasInsertion;
        public int LengthDelta => InsertionLength - DeletionLength;
        public int LinesDeleted => DeletedText.Count(c => c == '\n');
        public int LinesInserted => InsertedText.Count(c => c == '\n');
        public int LinesDelta => LinesInserted - LinesDeleted;
        public TextPosition StartPosition { get; internal set; }
        public TextPosition DeletionEndPosition { get; internal set; }
        public TextPosition InsertionEndPosition { get; internal set; }
    }

    internal sealed class TextChange : ITextChange
    {
        internal TextChange(ITextDocument document, ITextChangeType type, IList<ITextChangeOperation> operations, bool isUndo, bool isRedo)
        {
            Document = document;
            Type = type;
            Operations = operations;
            IsUndo = isUndo;
            IsRedo = isRedo;
        }

        public ITextDocument Document { get; }
        public ITextChangeType Type { get; }
        public IList<ITextChangeOperation> Operations { get; }
        public bool IsUndo { get; }
        public bool IsRedo { get; }
        public ITextSnapshot Snapshot { get; internal set; }
    }

    /// <summary>Raised before a change is applied; setting Cancel drops it.</summary>
    public class TextSnapshotChangingEventArgs : EventArgs
    {
        public TextSnapshotChangingEventArgs(ITextSnapshot oldSnapshot, ITextChange textChange, string typedText)
        {
            OldSnapshot = oldSnapshot;
            TextChange = textChange;
            TypedText = typedText;
        }

        public bool Cancel { get; set; }
        public ITextSnapshot OldSnapshot { get; }
        public ITextChange TextChange { get; }
        public string TypedText { get; }
    }

    /// <summary>Raised after a change was applied.</summary>
    public class TextSnapshotChangedEventArgs : EventArgs
    {
        public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange textChange, string typedText)
        {
            OldSnapshot = oldSnapshot;
            NewSnapshot = newSnapshot;
            TextChange = textChange;
            TypedText = typedText;
        }

        public ITextSnapshot OldSnapshot { get; }
        public ITextSnapshot NewSnapshot { get; }
        public ITextChange TextChange { get; }
        public string TypedText { get; }

        /// <summary>The text the change inserted, in the new snapshot.</summary>
        public TextSnapshotRange ChangedSnapshotRange
        {
            get
            {
                if (NewSnapshot == null || TextChange == null || TextChange.Operations.Count == 0) return TextSnapshotRange.Deleted;
                var first = TextChange.Operations.Min(o => o.StartOffset);
                var last = TextChange.Operations.Max(o => o.InsertionEndOffset);
                return new TextSnapshotRange(NewSnapshot, first, last);
            }
        }

        /// <summary>True when one word character was typed right after a non-word character.</summary>
        public bool IsTypedWordStart
        {
            get
            {
                if (string.IsNullOrEmpty(TypedText) || TypedText.Length != 1 || !IsWordChar(TypedText[0])) return false;
                var start = ChangedSnapshotRange.StartOffset;
                return start <= 0 || !IsWordChar(NewSnapshot.Text[start - 1]);
            }
        }

        private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';
    }
}
