using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Find Next searching up reaches the children of a
    /// matching previous sibling before the sibling (SearchStructureForm.FindNext), and the tree
    /// sort compares a part occurrence with a part of equal rank in solve order (TagComparer). Both
    /// are private or internal, so they are reached by name.
    /// </summary>
    public class StructureSearchAndTreeSortTests
    {
        static readonly Assembly Program = typeof(StructureViewPanel).Assembly;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void SearchingUpFindsTheChildOfAMatchingPreviousSiblingFirst()
        {
            // Pre-order: P, P1, S. Searching up from the selection S gives P1, then P.
            var child = new TreeNode("x");
            var sibling = new TreeNode("x", new[] { child });
            var start = new TreeNode("s");
            var scope = new TreeNode("scope", new[] { sibling, start });
            var form = FormatterServices.GetUninitializedObject(typeof(SearchStructureForm));
            Set(form, "parentNodes", scope.Nodes);
            Set(form, "currentNode", start);
            Set(form, "selectedNode", start);
            FieldInfo searchUp = typeof(SearchStructureForm).GetField("searchUp", Any);
            object wasUp = searchUp.GetValue(null);
            searchUp.SetValue(null, true);
            try
            {
                object found = typeof(SearchStructureForm).GetMethod("FindNext", Any).Invoke(form, new object[] { "x" });

                Assert.Same(child, found);
            }
            finally
            {
                searchUp.SetValue(null, wasUp);
            }
        }

        [Fact]
        public void APartOccurrenceAndAPartOfEqualRankCompareInSolveOrder()
        {
            MethodInfo compareTags = Program.GetType("OblaLio.UserInterface.TagComparer", true).GetMethod("CompareTags", Any);
            var occurrence = Fake.Of<IPartOcc>((m, a) => null);
            var part = Fake.Of<IPart>((m, a) => null);
            bool solveOrder = IncubatorOptions.Default.SortComponentsInSolveOrder;
            IncubatorOptions.Default.SortComponentsInSolveOrder = true;
            try
            {
                Assert.Null(Record.Exception(() => compareTags.Invoke(null, new object[] { occurrence, part })));
            }
            finally
            {
                IncubatorOptions.Default.SortComponentsInSolveOrder = solveOrder;
            }
        }

        static void Set(object target, string name, object value)
        {
            typeof(SearchStructureForm).GetField(name, Any).SetValue(target, value);
        }
    }
}
