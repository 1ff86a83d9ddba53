// Stand-in for the WPF syntax editor's document: a code document with an indicator manager (breakpoints, the
// current statement, and indicators of any tagger type), each indicator kept as a range that follows edits.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public interface IEditorDocument : ICodeDocument
    {
        IndicatorManager IndicatorManager { get; }
    }

    public class EditorDocument : CodeDocument, IEditorDocument
    {
        public EditorDocument()
        {
            IndicatorManager = new IndicatorManager(this);
        }

        public IndicatorManager IndicatorManager { get; }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators
{
    /// <summary>The indicators of one tagger type: tags over ranges that follow edits.</summary>
    public class IndicatorCollection<TTag> where TTag : ITag
    {
        private readonly List<TagVersionRange<TTag>> _instances = new List<TagVersionRange<TTag>>();
        private readonly IEditorDocument _document;

        internal IndicatorCollection(IEditorDocument document)
        {
            _document = document;
        }

        public IEnumerable<TagVersionRange<TTag>> GetInstances() => _instances.ToList();

        public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange, TTag tag)
        {
            if (snapshotRange.IsDeleted) return null;
            var range = snapshotRange.Snapshot.Version.CreateRange(snapshotRange.TextRange, TextRangeTrackingModes.Default);
            var instance = new TagVersionRange<TTag>(range, tag);
            _instances.Add(instance);
            return instance;
        }

        public bool Remove(TTag tag) => _instances.RemoveAll(i => Equals(i.Tag, tag)) > 0;

        public int RemoveAll(Predicate<TagVersionRange<TTag>> match) => _instances.RemoveAll(match);

        public void Clear() => _instances.Clear();

        /// <summary>Removes the indicators over the range if there are any, else adds one; returns the added one or null.</summary>
        public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange, TTag tag)
        {
            if (snapshotRange.IsDeleted) return null;
            var removed = _instances.RemoveAll(i => i.VersionRange.Translate(snapshotRange.Snapshot).IntersectsWith(snapshotRange));
            return removed > 0 ? null : Add(snapshotRange, tag);
        }

        /// <summary>Makes the range the only indicator of this kind.</summary>
        public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange, TTag tag)
        {
            Clear();
            return Add(snapshotRange, tag);
        }
    }

    public class BreakpointIndicatorCollection : IndicatorCollection<BreakpointIndicatorTag>
    {
        internal BreakpointIndicatorCollection(IEditorDocument document) : base(document) { }
    }

    public class CurrentStatementIndicatorCollection : IndicatorCollection<CurrentStatementIndicatorTag>
    {
        internal CurrentStatementIndicatorCollection(IEditorDocument document) : base(document) { }

        public TagVersionRange<CurrentStatementIndicatorTag> SetInstance(TextSnapshotRange snapshotRange) =>
            SetInstance(snapshotRange, new CurrentStatementIndicatorTag());
    }

    public class IndicatorManager
    {
        private readonly IEditorDocument _document;
        private readonly Dictionary<Type, object> _collections = new Dictionary<Type, object>();

        public IndicatorManager(IEditorDocument document)
        {
            _document = document;
            Breakpoints = new BreakpointIndicatorCollection(document);
            CurrentStatement = new CurrentStatementIndicatorCollection(document);
        }

        public BreakpointIndicatorCollection Breakpoints { get; }
        public CurrentStatementIndicatorCollection CurrentStatement { get; }

        public TagVersionRange<TTag> Add<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag) where TTag : ITag =>
            Of<TTagger, TTag>().Add(snapshotRange, tag);

        public IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>() where TTag : ITag => Of<TTagger, TTag>().GetInstances();

        public bool Remove<TTagger, TTag>(TTag tag) where TTag : ITag => Of<TTagger, TTag>().Remove(tag);

        public void Clear<TTagger, TTag>() where TTag : ITag => Of<TTagger, TTag>().Clear();

        /// <summary>The indicators that a tagger of the given type shows.</summary>
        internal IEnumerable<TagVersionRange<TTag>> InstancesOf<TTag>(Type taggerType) where TTag : ITag
        {
            if (_collections.TryGetValue(taggerType, out var collection) && collection is IndicatorCollection<TTag> typed)
                return typed.GetInstances();
            if (typeof(TTag) == typeof(CurrentStatementIndicatorTag)) return (IEnumerable<TagVersionRange<TTag>>)CurrentStatement.GetInstances();
            if (typeof(TTag) == typeof(BreakpointIndicatorTag)) return (IEnumerable<TagVersionRange<TTag>>)Breakpoints.GetInstances();
            return Enumerable.Empty<TagVersionRange<TTag>>();
        }

        private IndicatorCollection<TTag> Of<TTagger, TTag>() where TTag : ITag
        {
            if (!_collections.TryGetValue(typeof(TTagger), out var collection))
                _collections[typeof(TTagger)] = collection = new IndicatorCollection<TTag>(_document);
            return (IndicatorCollection<TTag>)collection;
        }
    }
}
