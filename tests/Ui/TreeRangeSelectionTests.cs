using System.Collections.Generic;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Without WPF's presentation assemblies (not under Mono): a
    /// Shift-click range in a tree whose source has not loaded a child yet (gives null for its path) still
    /// selects the range (MelmedexTreeNodeSelection.SelectUptoBehavior).
    /// </summary>
    public class TreeRangeSelectionTests
    {
        [Fact]
        public void ARangeSelectionWalksPastANodeTheSourceHasNotLoaded()
        {
            var selection = new MelmedexTreeNodeSelection.SelectUptoBehavior<string>(new Source());

            var result = selection.SelectUpTo(new object[] { "a" }, "b", false, false);

            Assert.Equal(new object[] { "a", "b" }, result);
        }

        /// <summary>Two roots, "a" and "b"; "b" is expanded with one child that is not loaded yet.</summary>
        class Source : IMelmedexVirtualizedDataSource<string>
        {
            readonly string[] roots = { "a", "b" };

            public event MelmedexVirtualizedDataSourceUpdatedEventArgs<string>.TreeSourceUpdatedEventHandler SourceChanged { add { } remove { } }
            public event MelmedexVirtualizedDataSourceRequestScrollEventArgs<string>.RequestScrollEventHandler RequestScroll { add { } remove { } }
            public int GetRootCount() => roots.Length;
            public string GetRoot(int index) => roots[index];
            public int GetChildCount(string node) => node == "b" ? 1 : 0;
            public string GetChild(string node, int index) => null;
            public bool GetExpanded(string node) => node == "b";
            public bool MeetsSearchCriteria(string node, string searchStr) => false;
            public void SetExpanded(string node, bool expanded) { }
            public object GetItem(string node, object existing) => node;
            public bool CanDrop(string target, string item) => false;
            public void Drop(string target, string item) { }
            public bool CanDropBefore(string target, string item) => false;
            public void DropBefore(string target, string item) { }
            public bool CanDropAfter(string target, string item) => false;
            public void DropAfter(string target, string item) { }
            public void Detach(string node) { }
        }
    }
}
