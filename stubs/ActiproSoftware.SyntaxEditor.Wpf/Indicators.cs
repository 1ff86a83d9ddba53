// Stand-in for the WPF syntax editor's indicator tags (breakpoints, the current statement and others shown in the
// indicator margin and as a highlight) and their tagger, which tags the indicators that the document's indicator
// manager keeps; and the display item classification types.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Text.Tagging
{
    public interface IIndicatorTag : ITag
    {
        FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds);
    }
}

namespace ActiproSoftware.Text.Tagging.Implementation
{
    public abstract class IndicatorClassificationTagBase : IIndicatorTag, IClassificationTag
    {
        public abstract IClassificationType ClassificationType { get; }

        /// <summary>A dot in the margin, in the foreground of the tag's highlighting style.</summary>
        public virtual FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            var style = AmbientHighlightingStyleRegistry.Instance?[ClassificationType];
            var size = System.Math.Max(4, System.Math.Min(bounds.Width, bounds.Height) - 4);
            return new Ellipse { Width = size, Height = size, Fill = style?.Background ?? style?.Foreground ?? Brushes.Gray };
        }
    }

    public class CurrentStatementIndicatorTag : IndicatorClassificationTagBase
    {
        public override IClassificationType ClassificationType => new DisplayItemClassificationTypeProvider().CurrentStatement;
    }

    public class BreakpointIndicatorTag : IndicatorClassificationTagBase
    {
        public bool IsEnabled { get; set; } = true;
        public IContentProvider ContentProvider { get; set; }

        public override IClassificationType ClassificationType =>
            IsEnabled ? new DisplayItemClassificationTypeProvider().Breakpoint : new DisplayItemClassificationTypeProvider().BreakpointDisabled;
    }

    /// <summary>The tip of a breakpoint: where it is and whether it is on.</summary>
    public class BreakpointIndicatorTagContentProvider : IContentProvider
    {
        private readonly TagVersionRange<BreakpointIndicatorTag> _tagRange;

        public BreakpointIndicatorTagContentProvider(TagVersionRange<BreakpointIndicatorTag> tagRange)
        {
            _tagRange = tagRange;
        }

        public object GetContent()
        {
            var snapshot = (_tagRange.VersionRange.Version.Document as ITextDocument)?.CurrentSnapshot;
            var range = _tagRange.VersionRange.Translate(snapshot);
            var line = range.IsDeleted ? 0 : range.PositionRange.StartPosition.Line + 1;
            return $"Breakpoint at line {line}{(_tagRange.Tag.IsEnabled ? string.Empty : " (disabled)")}";
        }
    }

    /// <summary>Tags the indicators of this tagger's kind that the editor document keeps.</summary>
    public abstract class IndicatorClassificationTaggerBase<TTag> : TaggerBase<IClassificationTag> where TTag : IndicatorClassificationTagBase
    {
        protected IndicatorClassificationTaggerBase(string key, IEnumerable<Ordering> orderings, ICodeDocument document, bool isForSingleLineRanges)
            : base(key, orderings, document)
        {
            IsForSingleLineRanges = isForSingleLineRanges;
        }

        public bool IsForSingleLineRanges { get; }

        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (!(Document is IEditorDocument document)) yield break;
            foreach (var instance in document.IndicatorManager.InstancesOf<TTag>(GetType()))
                foreach (var range in snapshotRanges)
                {
                    var translated = instance.VersionRange.Translate(range.Snapshot);
                    if (translated.IntersectsWith(range))
                        yield return new TagSnapshotRange<IClassificationTag>(translated, instance.Tag);
                }
        }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>The classification types of the editor's own display items, registered with default styles.</summary>
    public class DisplayItemClassificationTypeProvider
    {
        private static readonly IClassificationType CurrentStatementType = new ClassificationType("CurrentStatement", "Current Statement");
        private static readonly IClassificationType BreakpointType = new ClassificationType("Breakpoint", "Breakpoint (Enabled)");
        private static readonly IClassificationType BreakpointDisabledType = new ClassificationType("BreakpointDisabled", "Breakpoint (Disabled)");

        public IClassificationType CurrentStatement => CurrentStatementType;
        public IClassificationType Breakpoint => BreakpointType;
        public IClassificationType BreakpointDisabled => BreakpointDisabledType;

        public IEnumerable<IClassificationType> RegisterAll()
        {
            var registry = AmbientHighlightingStyleRegistry.Instance;
            registry?.Register(CurrentStatementType, new HighlightingStyle(Brushes.Black, Brushes.Yellow));
            registry?.Register(BreakpointType, new HighlightingStyle(Brushes.White, Brushes.DarkRed));
            registry?.Register(BreakpointDisabledType, new HighlightingStyle(Brushes.DarkRed, null));
            return new[] { CurrentStatementType, BreakpointType, BreakpointDisabledType };
        }
    }

    /// <summary>Makes taggers of type TTagger for views.</summary>
    public class TextViewTaggerProvider<TTagger> where TTagger : class
    {
        public TextViewTaggerProvider(System.Type taggerType)
        {
            TaggerType = taggerType ?? typeof(TTagger);
        }

        public System.Type TaggerType { get; }
    }
}
