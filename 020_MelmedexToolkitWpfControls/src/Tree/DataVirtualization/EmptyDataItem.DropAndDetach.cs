namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    internal partial class EmptyDataItem
    {
        // The placeholder accepts no drop (CanDrop, CanDropBefore and CanDropAfter are false) and has no
        // node to detach, so these do nothing.
        public void Drop(IMelmedexVirtualizedDataItem item)
        {
        }

        public void DropBefore(IMelmedexVirtualizedDataItem item)
        {
        }

        public void DropAfter(IMelmedexVirtualizedDataItem item)
        {
        }

        public void Detach()
        {
        }
    }
}
