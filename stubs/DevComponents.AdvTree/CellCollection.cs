// Stand-in for DevComponents.AdvTree.CellCollection (tree control of the ribbon suite, no registry serves it): the
// cells of a tree node, one a column.
using System.Collections;

namespace DevComponents.AdvTree
{
    public class CellCollection : CollectionBase
    {
        private readonly Node owner;

        internal CellCollection(Node owner)
        {
            this.owner = owner;
        }

        public Cell this[int index]
        {
            get => (Cell)List[index];
            set => List[index] = value;
        }

        public int Add(Cell cell) => List.Add(cell);

        public void Remove(Cell cell) => List.Remove(cell);

        public int IndexOf(Cell cell) => List.IndexOf(cell);

        protected override void OnInsertComplete(int index, object value)
        {
            ((Cell)value).Parent = owner;
            owner.TreeControl?.Invalidate();
        }
    }
}
