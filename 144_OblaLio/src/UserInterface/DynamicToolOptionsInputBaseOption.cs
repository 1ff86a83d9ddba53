/*
 * Wraps a DotNetBar InputBase item as an IOption, forwarding Enabled, Visible and Hint to the
 * item. The constructor registers the wrapper in the parent form's Options, keyed by the item.
 * CommandName is always null.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsInputBaseOption<T> : IOption where T : InputBase
    {
        protected T item { get; private set; }

        public DynamicToolOptionsInputBaseOption(DynamicToolOptionsPanelGroupForm parent, T item)
        {
            this.item = item;
            parent.Options.Add(item, this);
        }
        
        public bool Enabled
        {
            get
            {
                return item.Enabled;
            }
            set
            {
                item.Enabled = value;
            }
        }

        public bool Visible
        {
            get { return item.Visible; }
            set { item.Visible = value; }
        }

        public string Hint
        {
            get { return item.Tooltip(); }
            // The setter stores a closure that returns the given string, and the getter calls the
            // item's Tooltip delegate to read it back.
            set { item.Tooltip = () => value; }
        }

        public InputBase Item
        {
            get { return item; }
        }

        public string CommandName
        {
            get { return null; }
        }

        public string OverlayHelpId { get; set; }

        public void Dispose()
        {
            // Only the wrapped item is disposed; the entry added to the parent's Options in the
            // constructor stays in place.
            item.Dispose();
        }

    }
}
