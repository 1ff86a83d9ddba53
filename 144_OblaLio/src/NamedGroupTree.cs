/*
 * Tree control that initializes under its runtime type name and allows multi-range selection.
 */
namespace OblaLio
{
    internal class NamedGroupTree : JournalAdvTree
    {
        public NamedGroupTree()
        {
            this.Initialize(this.GetType().Name);
            this.allowMultiRangeSelect = true;
        }
    }
}
