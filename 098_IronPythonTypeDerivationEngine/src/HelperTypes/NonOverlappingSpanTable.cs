/*
 * Maps non-overlapping source spans to values, kept in a list sorted by span order so every lookup
 * is a binary search. A location is resolved by finding its insertion point and testing the
 * entries just before and at that point. Insertion checks only those same two neighbours, which is
 * enough while the list stays sorted and free of overlap. When values implement ILinkedItem, each
 * insertion also threads the new value into a next-item chain between its neighbours.
 */
using System;
using ScriptFoundation.Source;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TypeDerivationContracts.Exceptions;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public class NonOverlappingSpanTable<TValue> : INonOverlappingSpanTable<TValue>
        where TValue : class
    {
        /// <summary>
        /// Kept in span order because DoTryAdd inserts only at the position the binary search
        /// returns.
        /// </summary>
        private readonly List<ValueLocationWrapper<TValue>> _expressionWrappers;

        public NonOverlappingSpanTable()
        {
            _expressionWrappers = new List<ValueLocationWrapper<TValue>>();
        }

        public int Count => _expressionWrappers.Count;

        public void Add(ISourceSpan span, TValue value)
        {
            if (!DoTryAdd(span, value, out var previous, out var next))
            {
                // The exception carries both neighbours, the rejected value and its span; either
                // neighbour may be null at the ends of the list.
                throw new SpanOverlapWrapperException(
                    new SpanOverlapException<TValue>(this,
                        previous?.Value, previous?.Span, next?.Value, next?.Span,
                        value, span));
            }
        }

        public bool Contains(ISourceLocation location)
        {
            return Get(location) != null;
        }

        public TValue Get(ISourceLocation location)
        {
            if (_expressionWrappers.Count == 0)
            {
                return default;
            }

            // index is the first entry that does not sort before a zero-width span at location, so
            // a span containing location is either the entry before index or the entry at it.
            var index = NextIndex(location);

            // With no earlier entry, only the first entry can contain the location.
            if (index == 0)
            {
                return _expressionWrappers[index] == null || !_expressionWrappers[index].Span.Contains(location)
                    ? default
                    : _expressionWrappers[index].Value;
            }

            var previous = _expressionWrappers[index - 1];

            if (previous != null && previous.Span.Contains(location))
            {
                return previous.Value;
            }

            // index equals Count when location sorts after every entry.
            if (index >= _expressionWrappers.Count)
            {
                return default;
            }

            var next = _expressionWrappers[index];

            return next != null && next.Span.Contains(location) ? next.Value : default;
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            return _expressionWrappers.Where(e => e != null).Select(e => e.Value).GetEnumerator();
        }

        public ICollection<TValue> GetValues()
        {
            return _expressionWrappers.Where(w => w != null).Select(w => w.Value).ToList();
        }

        public bool TryAdd(ISourceSpan span, TValue value)
        {
            return DoTryAdd(span, value, out var previous, out var next);
        }

        public bool TryGetNextValue(ISourceLocation location, out TValue value)
        {
            value = Get(location);

            if (value != null)
            {
                return true;
            }

            // Nothing contains location, so the entry at the insertion point is the first one
            // after it; there is none when location lies past the last entry.
            var index = NextIndex(location);

            if (index >= _expressionWrappers.Count)
            {
                return false;
            }

            var next = _expressionWrappers[index];

            value = next?.Value;
            return value != null;
        }

        public bool TryGetPreviousValue(ISourceLocation location, out TValue value)
        {
            value = Get(location);

            if (value != null)
            {
                return true;
            }

            var index = NextIndex(location);

            // index 0 means no entry lies before location.
            if (index == 0)
            {
                return false;
            }

            var previous = _expressionWrappers[index - 1];

            value = previous?.Value;
            return value != null;
        }

        public bool TryGetValue(ISourceLocation location, out TValue value)
        {
            value = Get(location);

            return value != null;
        }

        public bool TryRemove(TValue value)
        {
            // == on a class-constrained type parameter compares references, so only the same
            // instance matches, and the first such entry is removed.
            var item = _expressionWrappers.FirstOrDefault(e => e?.Value == value);

            if (item == null)
            {
                return false;
            }

            _expressionWrappers.Remove(item);
            return true;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private bool DoTryAdd(ISourceSpan span, TValue value, out ValueLocationWrapper<TValue> previous, out ValueLocationWrapper<TValue> next)
        {
            // Both neighbours are found from span.Start alone.
            var index = NextIndex(span.Start);

            previous = null;
            next = null;

            if (index > 0)
            {
                previous = _expressionWrappers[index - 1];
            }

            if (index < _expressionWrappers.Count)
            {
                next = _expressionWrappers[index];
            }

            // Spans that only touch are allowed: a previous span ending exactly where the new one
            // starts, or a next span starting exactly where it ends, does not count as overlap.
            if (previous != null && previous.Span.Intersects(span) && !Equals(previous.Span.End, span.Start))
            {
                return false;
            }

            if (next != null && next.Span.Intersects(span) && !Equals(next.Span.Start, span.End))
            {
                return false;
            }

            var wrapper = new ValueLocationWrapper<TValue>(span, value);
            _expressionWrappers.Insert(index, wrapper);

            var previousItem = previous?.Value as ILinkedItem;
            // Read before the previous item is relinked below, so it still holds the old
            // successor; this is the fallback when the next entry is not a linked item.
            var next2 = next?.Value as ILinkedItem ?? previousItem?.NextItem;

            if (previousItem != null)
            {
                previousItem.TrySetNext(value);
            }

            // The reference check keeps a value from being made its own successor.
            if (value is ILinkedItem valueItem && !ReferenceEquals(value, next2))
            {
                valueItem.TrySetNext(next2);
            }

            return true;
        }

        private int NextIndex(ISourceLocation location)
        {
            // A NullLocation always sorts to the start of the list.
            if (location is NullLocation)
            {
                return 0;
            }

            // BinarySearch returns the bitwise complement of the insertion point when no entry
            // compares equal, so ~index recovers where the probe would go.
            var index = _expressionWrappers.BinarySearch(new ValueLocationWrapper<TValue>(new SourceSpan(location, location)));

            if (index < 0)
            {
                return ~index;
            }

            return index;
        }

        private class ValueLocationWrapper<T> : IComparable<ValueLocationWrapper<T>>
        {
            public ValueLocationWrapper(ISourceSpan span, T value)
            {
                Value = value;
                Span = span;
            }

            /// <summary>
            /// Probe-only constructor used by NextIndex; Value stays default.
            /// </summary>
            public ValueLocationWrapper(ISourceSpan span)
            {
                Span = span;
            }

            public ISourceSpan Span { get; }

            public T Value { get; }

            public int CompareTo(ValueLocationWrapper<T> other)
            {
                if (ReferenceEquals(this, other))
                {
                    return 0;
                }

                // Ordering is delegated to the span's IComparable<ISourceSpan>, and a null other
                // sorts before this one.
                return other == null ? 1 : ((IComparable<ISourceSpan>)Span).CompareTo(other.Span);
            }
        }
    }
}
