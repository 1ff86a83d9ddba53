// Stand-in for the syntax editor suite's tagging: tags over snapshot ranges, taggers, tagger providers and the
// aggregator that asks a document's taggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text
{
    public interface IClassificationType : IKeyedObject
    {
        string Description { get; }
    }
}

namespace ActiproSoftware.Text.Implementation
{
    public class ClassificationType : IClassificationType
    {
        public ClassificationType(string key) : this(key, key) { }

        public ClassificationType(string key, string description)
        {
            Key = key;
            Description = description;
        }

        public string Key { get; }
        public string Description { get; }
    }
}

namespace ActiproSoftware.Text.Utility
{
    public interface IKeyedObject
    {
        string Key { get; }
    }

    public enum OrderPlacement
    {
        Before,
        After
    }

    /// <summary>Places an object before or after the object of a key.</summary>
    public class Ordering
    {
        public Ordering(string key, OrderPlacement placement)
        {
            Key = key;
            Placement = placement;
        }

        public string Key { get; }
        public OrderPlacement Placement { get; }
    }
}

namespace ActiproSoftware.Text.Tagging
{
    public interface ITag { }

    public interface IClassificationTag : ITag
    {
        IClassificationType ClassificationType { get; }
    }

    public interface ITokenTag : ITag
    {
        IToken Token { get; }
    }

    public interface ITagger<T> where T : ITag
    {
        IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);
    }

    public interface ITagAggregator<T> where T : ITag
    {
        IEnumerable<TagSnapshotRange<T>> GetTags(IEnumerable<TextSnapshotRange> snapshotRanges);
    }

    public interface ICodeDocumentTaggerProvider
    {
        ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag;
    }

    /// <summary>A tag over a range of a snapshot.</summary>
    public class TagSnapshotRange<T> where T : ITag
    {
        public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag)
        {
            SnapshotRange = snapshotRange;
            Tag = tag;
        }

        public TextSnapshotRange SnapshotRange { get; }
        public T Tag { get; }
    }

    /// <summary>A tag kept over edits: its range is translated to any later snapshot.</summary>
    public class TagVersionRange<T> where T : ITag
    {
        public TagVersionRange(ITextVersionRange versionRange, T tag)
        {
            VersionRange = versionRange;
            Tag = tag;
        }

        public ITextVersionRange VersionRange { get; }
        public T Tag { get; }
    }

    /// <summary>Snapshot ranges in order, overlapping ones merged.</summary>
    public class NormalizedTextSnapshotRangeCollection : IEnumerable<TextSnapshotRange>
    {
        private readonly List<TextSnapshotRange> _ranges = new List<TextSnapshotRange>();

        public NormalizedTextSnapshotRangeCollection(IEnumerable<TextSnapshotRange> ranges)
        {
            foreach (var range in ranges.Where(r => !r.IsDeleted).OrderBy(r => r.TextRange.FirstOffset))
            {
                if (_ranges.Count > 0 && ReferenceEquals(_ranges[_ranges.Count - 1].Snapshot, range.Snapshot) &&
                    _ranges[_ranges.Count - 1].TextRange.LastOffset >= range.TextRange.FirstOffset)
                {
                    var last = _ranges[_ranges.Count - 1];
                    _ranges[_ranges.Count - 1] = new TextSnapshotRange(last.Snapshot, last.TextRange.FirstOffset,
                        Math.Max(last.TextRange.LastOffset, range.TextRange.LastOffset));
                }
                else
                {
                    _ranges.Add(new TextSnapshotRange(range.Snapshot, range.TextRange.FirstOffset, range.TextRange.LastOffset));
                }
            }
        }

        public int Count => _ranges.Count;
        public TextSnapshotRange this[int index] => _ranges[index];
        public IEnumerator<TextSnapshotRange> GetEnumerator() => _ranges.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace ActiproSoftware.Text.Tagging.Implementation
{
    public class ClassificationTag : IClassificationTag
    {
        public ClassificationTag(IClassificationType classificationType)
        {
            ClassificationType = classificationType;
        }

        public IClassificationType ClassificationType { get; }
    }

    public class TokenTag : ITokenTag
    {
        public TokenTag(IToken token)
        {
            Token = token;
        }

        public IToken Token { get; }
    }

    /// <summary>A tagger of a document, known by its key and placed by its orderings.</summary>
    public abstract class TaggerBase<T> : ITagger<T> where T : ITag
    {
        protected TaggerBase(string key, IEnumerable<Ordering> orderings, ICodeDocument document)
        {
            Key = key;
            Orderings = orderings?.ToList() ?? new List<Ordering>();
            Document = document;
        }

        public string Key { get; }
        public IList<Ordering> Orderings { get; }
        public ICodeDocument Document { get; }

        public abstract IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);
    }

    /// <summary>Makes one tagger of type TTagger per document (the tagger takes the document in its constructor).</summary>
    public class CodeDocumentTaggerProvider<TTagger> : ICodeDocumentTaggerProvider where TTagger : class
    {
        private readonly Type _taggerType;
        private readonly ConditionalWeakTable<ICodeDocument, object> _taggers = new ConditionalWeakTable<ICodeDocument, object>();

        public CodeDocumentTaggerProvider(Type taggerType)
        {
            _taggerType = taggerType ?? typeof(TTagger);
        }

        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            if (document == null) return null;
            var tagger = _taggers.GetValue(document, d => Activator.CreateInstance(_taggerType, d));
            return tagger as ITagger<T>;
        }
    }

    /// <summary>Tags each token of the snapshot ranges.</summary>
    internal sealed class TokenTagger : ITagger<ITokenTag>
    {
        private readonly ICodeDocument _document;

        internal TokenTagger(ICodeDocument document)
        {
            _document = document;
        }

        public IEnumerable<TagSnapshotRange<ITokenTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            foreach (var range in snapshotRanges)
                foreach (var token in Lexer.Tokenize(range.Snapshot.Text))
                    if (token.EndOffset > range.TextRange.FirstOffset && token.StartOffset < range.TextRange.LastOffset)
                        yield return new TagSnapshotRange<ITokenTag>(new TextSnapshotRange(range.Snapshot, token.TextRange), new TokenTag(token));
        }
    }

    internal sealed class TagAggregator<T> : ITagAggregator<T> where T : ITag
    {
        private readonly CodeDocument _document;

        internal TagAggregator(CodeDocument document)
        {
            _document = document;
        }

        public IEnumerable<TagSnapshotRange<T>> GetTags(IEnumerable<TextSnapshotRange> snapshotRanges)
        {
            var ranges = new NormalizedTextSnapshotRangeCollection(snapshotRanges ?? Enumerable.Empty<TextSnapshotRange>());
            return _document.GetTaggers<T>().SelectMany(t => t.GetTags(ranges, null) ?? Enumerable.Empty<TagSnapshotRange<T>>())
                .OrderBy(t => t.SnapshotRange.StartOffset).ToList();
        }
    }
}
