using System.Collections.Generic;
using ScriptFoundation.Source;

namespace TypeDerivationContracts.HelperTypes
{
    /// <summary>
    /// Values keyed by spans that may touch but never overlap, in document order.
    /// </summary>
    public interface INonOverlappingSpanTable<TValue> : IEnumerable<TValue>
        where TValue : class
    {
        int Count { get; }

        /// <summary>
        /// Adds the value; an overlap throws SpanOverlapWrapperException.
        /// </summary>
        void Add(ISourceSpan span, TValue value);
        ICollection<TValue> GetValues();
        bool TryAdd(ISourceSpan span, TValue value);
        /// <summary>
        /// The value covering the location, else the first one after it.
        /// </summary>
        bool TryGetNextValue(ISourceLocation location, out TValue value);
        /// <summary>
        /// The value covering the location, else the last one before it.
        /// </summary>
        bool TryGetPreviousValue(ISourceLocation location, out TValue value);
        bool TryGetValue(ISourceLocation location, out TValue value);
        bool TryRemove(TValue value);
    }
}
