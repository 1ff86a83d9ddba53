using IronPythonTypeDerivationEngine.HelperTypes;
using ScriptFoundation.Source;
using TypeDerivationContracts.Exceptions;
using Xunit;

namespace OblaLio.Tests.Scripting
{
    /// <summary>
    /// A node keeps its children in a span table: spans may touch at an end but not overlap, and a
    /// location finds the child whose span holds it.
    /// </summary>
    public class SpanTableTests
    {
        private static ISourceSpan Span(int line, int from, int to) =>
            new SourceSpan(new SourceLocation(line, from), new SourceLocation(line, to));

        [Fact]
        public void TouchingSpansAreKeptAndAnOverlapIsRefused()
        {
            var table = new NonOverlappingSpanTable<string>();
            table.Add(Span(1, 1, 5), "a");

            Assert.True(table.TryAdd(Span(1, 5, 9), "b"));
            Assert.False(table.TryAdd(Span(1, 3, 7), "c"));
            var overlap = Assert.Throws<SpanOverlapWrapperException>(() => table.Add(Span(1, 8, 12), "d"));
            Assert.Equal("b", overlap.Exception.PrevValue);

            Assert.True(table.TryGetValue(new SourceLocation(1, 2), out var found));
            Assert.Equal("a", found);
            Assert.True(table.TryGetPreviousValue(new SourceLocation(2, 1), out found));
            Assert.Equal("b", found);
        }
    }
}
