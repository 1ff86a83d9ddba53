// Stand-in for DevComponents.AdvTree.ColumnHeaderCollection (tree control of the ribbon suite, no registry serves it):
// the columns of a tree, in order.
using System.Collections;

namespace DevComponents.AdvTree
{
    public class ColumnHeaderCollection : CollectionBase
    {
        public ColumnHeader this[int index] => (ColumnHeader)List[index];

        public int Add(ColumnHeader column) => List.Add(column);

        public void Remove(ColumnHeader column) => List.Remove(column);
    }
}
