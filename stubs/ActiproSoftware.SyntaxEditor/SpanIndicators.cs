// Stand-in for the Windows Forms syntax editor's span indicators: named layers of indicators (breakpoints, the
// current statement, syntax errors, highlights) over ranges that move with edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ActiproSoftware.SyntaxEditor
{
    public abstract class SpanIndicator
    {
        protected SpanIndicator(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public TextRange TextRange { get; internal set; }
        public SpanIndicatorLayer Layer { get; internal set; }
    }

    public class HighlightingStyleSpanIndicator : SpanIndicator
    {
        public HighlightingStyleSpanIndicator(string name, HighlightingStyle highlightingStyle) : base(name)
        {
            HighlightingStyle = highlightingStyle;
        }

        public HighlightingStyle HighlightingStyle { get; }
    }

    public class CurrentStatementSpanIndicator : SpanIndicator
    {
        public CurrentStatementSpanIndicator() : base("CurrentStatement") { }

        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Yellow;
    }

    public class BreakpointSpanIndicator : SpanIndicator
    {
        public BreakpointSpanIndicator() : base("Breakpoint") { }
    }

    public class SyntaxErrorSpanIndicator : SpanIndicator
    {
        public SyntaxErrorSpanIndicator() : base("SyntaxError") { }

        public Color ForeColor { get; set; } = Color.Red;
    }

    public class SpanIndicatorLayer : IEnumerable
    {
        private readonly List<SpanIndicator> _indicators = new List<SpanIndicator>();

        public SpanIndicatorLayer(string key, int displayPriority)
        {
            Key = key;
            DisplayPriority = displayPriority;
        }

        public string Key { get; }
        public int DisplayPriority { get; }
        public int Count => _indicators.Count;

        public SpanIndicator Add(SpanIndicator indicator, TextRange textRange)
        {
            indicator.TextRange = new TextRange(textRange.FirstOffset, textRange.LastOffset);
            indicator.Layer = this;
            _indicators.Add(indicator);
            return indicator;
        }

        public SpanIndicator Add(SpanIndicator indicator, int offset, int length) => Add(indicator, new TextRange(offset, offset + length));

        public void Remove(SpanIndicator indicator) => _indicators.Remove(indicator);

        public void Clear() => _indicators.Clear();

        public bool OverlapsWith(TextRange textRange) => _indicators.Any(i => i.TextRange.OverlapsWith(textRange));

        public IEnumerator GetEnumerator() => _indicators.ToList().GetEnumerator();

        /// <summary>Moves the indicators after an edit; an indicator whose text was deleted is dropped.</summary>
        internal void Follow(DocumentModification modification)
        {
            var delta = modification.InsertedText.Length - modification.DeletedText.Length;
            var end = modification.StartOffset + modification.DeletedText.Length;
            foreach (var indicator in _indicators.ToList())
            {
                var range = indicator.TextRange;
                int Map(int offset) => offset <= modification.StartOffset ? offset : offset >= end ? offset + delta : modification.StartOffset;
                var moved = new TextRange(Map(range.StartOffset), Map(range.EndOffset));
                if (moved.Length == 0 && range.Length > 0) _indicators.Remove(indicator);
                else indicator.TextRange = moved;
            }
        }
    }

    public class SpanIndicatorLayerCollection : IEnumerable
    {
        private readonly List<SpanIndicatorLayer> _layers = new List<SpanIndicatorLayer>();

        public SpanIndicatorLayer this[string key] => _layers.FirstOrDefault(l => l.Key == key);
        public int Count => _layers.Count;

        public void Add(SpanIndicatorLayer layer)
        {
            if (layer != null && this[layer.Key] == null) _layers.Add(layer);
        }

        public IEnumerator GetEnumerator() => _layers.GetEnumerator();

        internal void Follow(DocumentModification modification)
        {
            foreach (var layer in _layers) layer.Follow(modification);
        }
    }
}
