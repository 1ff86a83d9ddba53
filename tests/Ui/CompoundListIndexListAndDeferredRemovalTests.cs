using System.Collections.Generic;
using OblaLio.Collections;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A compound list built with a null list among others,
    /// a fast index list holding null, and deferred dictionary removals whose net count is zero.
    /// </summary>
    public class CompoundListIndexListAndDeferredRemovalTests
    {
        [Fact]
        public void ACompoundListSkipsANullListAmongOthers()
        {
            IList<int> both = CompoundList<int>.Create(new List<int> { 1 }, null, new List<int> { 2 });

            Assert.Equal(new[] { 1, 2 }, both);
        }

        [Fact]
        public void AFastIndexListTakesAndFindsNull()
        {
            var list = new FastIndexList<string> { "a", "b", "c", "d", "e", "f", null };

            Assert.Equal(6, list.IndexOf(null));
        }

        [Fact]
        public void RemovingAnAbsentKeyKeepsTheKeysNotRemoved()
        {
            var dict = new Dictionary<string, int> { { "a", 1 }, { "b", 2 } };
            using (var modifier = dict.GetModifier())
            {
                modifier.Remove("a");
                modifier.Remove("x");
            }

            Assert.Equal(new[] { "b" }, dict.Keys);
        }
    }
}
