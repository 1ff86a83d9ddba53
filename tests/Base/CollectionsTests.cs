using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using Xunit;

namespace OblaLio.Tests.Base
{
    public class CollectionsTests
    {
        [Fact]
        public void NotificationDictionaryReportsAChangedValueWithItsOldAndNewEntry()
        {
            var inner = new Dictionary<string, int> { { "a", 1 } };
            var wrapper = new NotificationDictionaryWrapper<string, int>(() => inner);
            var changes = new List<ValueChangedEventArgs<KeyValuePair<string, int>>>();
            wrapper.ItemChanged += (sender, e) => changes.Add(e);

            wrapper["a"] = 1;
            wrapper["a"] = 2;

            var change = Assert.Single(changes);
            Assert.Equal(1, change.OldValue.Value);
            Assert.Equal(2, change.NewValue.Value);
            Assert.Equal(2, inner["a"]);
        }

        [Fact]
        public void SetOperatorsGiveUnionDifferenceAndIntersectionWithoutTouchingTheOperands()
        {
            var a = new Set<int> { 1, 2, 3 };
            var b = new Set<int> { 3, 4 };

            Assert.False(a.Add(2));
            Assert.Equal(new[] { 1, 2, 3, 4 }, (a + b).OrderBy(x => x));
            Assert.Equal(new[] { 1, 2 }, (a - b).OrderBy(x => x));
            Assert.Equal(new[] { 3 }, (a ^ b).ToArray());
            Assert.Equal(3, a.Count);
            Assert.Equal(new[] { 1, 2, 3 }, (a - null).OrderBy(x => x));
            Assert.Empty(a ^ null);
            Assert.True(a.Remove(1));
            Assert.False(a.Contains(1));
        }

        [Fact]
        public void LittleDictionaryRefusesADuplicateKeyAndReplacesThroughTheIndexer()
        {
            var d = new LittleDictionary<string, int> { { "a", 1 } };
            Assert.Throws<ArgumentException>(() => d.Add("a", 2));
            d["a"] = 3;
            d["b"] = 4;
            Assert.Equal(3, d["a"]);
            Assert.Equal(new[] { "a", "b" }, d.Keys.ToArray());
            Assert.True(d.Remove("a"));
            Assert.Throws<KeyNotFoundException>(() => d["a"]);
        }

        [Fact]
        public void AddOnlyDictionaryCreatesAMissingValueOnceAndRefusesRemoval()
        {
            var d = new AddOnlyDictionary<int, string>();
            int created = 0;
            Converter<int, string> create = k => { created++; return "v" + k; };

            Assert.Equal("v1", d.DemandValue(1, create));
            Assert.Equal("v1", d.DemandValue(1, create));
            Assert.Equal(1, created);
            Assert.Throws<NotSupportedException>(() => d.Remove(1));
            Assert.Throws<ArgumentException>(() => d[1] = "other");
        }

        [Fact]
        public void WalkVisitsCircularlyInParallelAndInCombinations()
        {
            Assert.Equal(new[] { 2, 3, 0, 1 }, Walk.CircularList(2, 4));
            Assert.Equal(new[] { 3, 2, 1 }, Walk.InReverse(new List<int> { 1, 2, 3 }));
            Assert.Equal(new[] { "1a", "2b" }, Walk.InParallel(new[] { 1, 2, 3 }, new[] { "a", "b" }).Select(p => p.First + p.Second));
            Assert.Equal(new[] { "ac", "ad", "bc", "bd" },
                Walk.Combinations(new[] { new[] { 'a', 'b' }, new[] { 'c', 'd' } }).Select(c => new string(c.ToArray())));
            Assert.Empty(Walk.Combinations(new[] { new[] { 'a' }, new char[0] }));
            Assert.Equal(2, Walk.Count<string>(new object[] { "x", 1, "y" }));
        }

        [Fact]
        public void WalkGroupsItemsIntoTheirConnectedComponents()
        {
            var edges = new Dictionary<int, int[]> { { 1, new[] { 2 } }, { 2, new[] { 1, 3 } }, { 3, new[] { 2 } }, { 4, new int[0] } };
            var groups = Walk.GroupItemsIntoConnectedComponents(new[] { 1, 4, 3 }, i => edges[i]).ToList();

            Assert.Equal(2, groups.Count);
            Assert.True(groups[0].SetEquals(new[] { 1, 2, 3 }));
            Assert.True(groups[1].SetEquals(new[] { 4 }));
            Assert.Equal(new[] { 1, 2, 3 }, Walk.WalkRecursively(1, i => i < 3 ? new[] { i + 1 } : new int[0]));
        }

        [Fact]
        public void ListHelperComparesListsForwardsAndReversed()
        {
            bool reversed;
            Assert.True(ListHelper.EqualOrReversed(new[] { 1, 2, 3 }, new[] { 3, 2, 1 }, Comparer<int>.Default.Compare, out reversed));
            Assert.True(reversed);
            Assert.True(ListHelper.EqualOrReversed(new[] { 1, 2 }, new[] { 1, 2 }, Comparer<int>.Default.Compare, out reversed));
            Assert.False(reversed);
            Assert.False(ListHelper.EqualOrReversed(new[] { 1, 2, 3 }, new[] { 1, 3, 2 }, Comparer<int>.Default.Compare, out reversed));

            Assert.True(ListHelper.Compare(new[] { 1, 2 }, new[] { 1, 2, 0 }, Comparer<int>.Default.Compare) < 0);
            Assert.True(ListHelper.Compare(new[] { 2 }, new[] { 1, 5 }, Comparer<int>.Default.Compare) > 0);
            Assert.True(ListHelper.Equals(new[] { "a", "b" }, new List<string> { "a", "b" }));
            Assert.False(ListHelper.Equals(new[] { "a" }, new[] { "a", "b" }));
            Assert.Equal(new[] { 3, 2, 1 }, ListHelper.ReverseList(new[] { 1, 2, 3 }));
        }
        [Fact]
        public void LazyListReadsAsEmptyUntilTheFirstAddThenCopiesShareItAndACloneDoesNot()
        {
            var empty = default(LazyList<int>);
            Assert.Empty(empty);
            Assert.False(empty.Remove(1));
            Assert.Equal(-1, empty.IndexOf(1));
            Assert.Throws<ArgumentOutOfRangeException>(() => empty[0]);

            var list = new LazyList<int>();
            list.Add(1);
            var copy = list;
            copy.Add(2);
            var clone = list.Clone();
            clone.Add(3);

            Assert.Equal(new[] { 1, 2 }, list.ToArray());
            Assert.False(list.AddUnique(2));
            Assert.Equal(new[] { 1, 2, 3 }, clone.ToArray());
        }

        [Fact]
        public void CircularListDropsItsOldestItemWhenFullAndKeepsTheRunningIndices()
        {
            var steps = new CircularList<string>(3);
            Assert.Null(steps.Add("a"));
            Assert.Null(steps.Add("b"));
            Assert.Null(steps.Add("c"));
            Assert.Equal("a", steps.Add("d"));
            Assert.Equal(1, steps.Start);
            Assert.Equal(3, steps.Count);
            Assert.Equal("b", steps[1]);
            Assert.Equal("d", steps[3]);

            steps.RemoveRange(1, 1);
            Assert.Equal(2, steps.Start);
            Assert.Equal("c", steps[2]);
            steps.Add("e");
            steps.RemoveRange(3, 1);
            Assert.Equal(2, steps.Start);
            Assert.Equal("e", steps[3]);
            Assert.Throws<ArgumentOutOfRangeException>(() => steps.RemoveRange(1, 1));
        }

        [Fact]
        public void TwoWayDictionaryMovesARemappedKeyAndDropsAValueLeftWithoutKeys()
        {
            var threads = new TwoWayDictionary<string, int>(TwoWayDictionaryType.TolerateMultipleKeys);
            threads.Add("a", 1);
            threads.Add("b", 1);
            threads.Add("c", 2);
            Assert.Equal(new[] { "a", "b" }, threads.GetKeys(1).OrderBy(k => k));

            threads.Add("c", 1);
            int value;
            Assert.True(threads.TryGetValue("c", out value));
            Assert.Equal(1, value);
            Assert.False(threads.ContainsValue(2));
            Assert.Equal(3, threads.GetKeys(1).Count);

            Assert.True(threads.RemoveValue(1));
            Assert.Equal(0, threads.KeyCount);
            Assert.Empty(threads.UniqueValues);
        }

        [Fact]
        public void ManyToManyTwoWayDictionaryKeepsEveryPairBothWays()
        {
            var faces = new TwoWayDictionary<string, int>(TwoWayDictionaryType.KeysHaveMultipleValuesAndValuesHaveMultipleKeys);
            faces.Add("line1", 10);
            faces.Add("line1", 20);
            faces.Add("line1", 20);
            faces.Add("line2", 20);

            Assert.Equal(new[] { "line1", "line2" }, faces.GetKeys(20).OrderBy(k => k));
            Assert.Equal(new[] { "line1" }, faces.GetKeys(10));

            Assert.True(faces.RemoveValue(10));
            int value;
            Assert.True(faces.TryGetValue("line1", out value));
            Assert.Equal(20, value);

            Assert.True(faces.RemoveKey("line1"));
            Assert.Equal(new[] { "line2" }, faces.GetKeys(20));
            Assert.True(faces.RemoveKey("line2"));
            Assert.False(faces.ContainsValue(20));
        }
    }
}
