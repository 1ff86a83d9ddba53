// Stand-in for DevComponents.AdvTree.ElementStyleCollection (tree control of the ribbon suite, no registry serves it):
// the styles a tree's nodes and cells may use.
using System.Collections;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class ElementStyleCollection : CollectionBase
    {
        public ElementStyle this[int index] => (ElementStyle)List[index];

        public int Add(ElementStyle style) => List.Add(style);

        public void Remove(ElementStyle style) => List.Remove(style);
    }
}
