using System;
using ScriptFoundation.Source;
using TypeDerivationContracts.HelperTypes;

namespace TypeDerivationContracts.Exceptions
{
    /// <summary>
    /// A value whose span overlaps a neighbour's in a span table. TryFix removes the overlapped
    /// neighbours and adds the value.
    /// </summary>
    public class SpanOverlapException<TValue> : Exception, ISpanOverlapException
        where TValue : class
    {
        private readonly INonOverlappingSpanTable<TValue> _table;

        public SpanOverlapException(INonOverlappingSpanTable<TValue> table, TValue prevValue, ISourceSpan prevSpan,
            TValue nextValue, ISourceSpan nextSpan, TValue value, ISourceSpan span)
            : base("The span overlaps another span of the table")
        {
            _table = table;
            PrevValue = prevValue;
            PrevSpan = prevSpan;
            NextValue = nextValue;
            NextSpan = nextSpan;
            Value = value;
            Span = span;
        }

        public TValue PrevValue { get; }

        public ISourceSpan PrevSpan { get; }

        public TValue NextValue { get; }

        public ISourceSpan NextSpan { get; }

        public TValue Value { get; }

        public ISourceSpan Span { get; }

        object ISpanOverlapException.PrevValue => PrevValue;

        object ISpanOverlapException.NextValue => NextValue;

        public bool TryFix()
        {
            if (_table == null)
            {
                return false;
            }

            if (PrevValue != null && Overlaps(PrevSpan))
            {
                _table.TryRemove(PrevValue);
            }

            if (NextValue != null && Overlaps(NextSpan))
            {
                _table.TryRemove(NextValue);
            }

            return _table.TryAdd(Span, Value);
        }

        private bool Overlaps(ISourceSpan other) =>
            other != null && other.Intersects(Span) && !Equals(other.End, Span.Start) && !Equals(other.Start, Span.End);
    }
}
