// Stand-in for DevComponents.DotNetBar.PopupManager (ribbon suite, no registry serves it): the popups that are open;
// CloseAllPopups closes them all.
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    public static class PopupManager
    {
        private static readonly List<PopupItem> open = new List<PopupItem>();

        internal static void Opened(PopupItem item)
        {
            if (!open.Contains(item)) open.Add(item);
        }

        internal static void Closed(PopupItem item) => open.Remove(item);

        public static void CloseAllPopups()
        {
            foreach (PopupItem item in open.ToArray()) item.ClosePopup();
        }

        /// <summary>Closes the open popups of the items the control holds.</summary>
        public static void CloseAllPopups(System.Windows.Forms.Control owner)
        {
            foreach (PopupItem item in open.ToArray())
            {
                if (item.ContainerControl == owner) item.ClosePopup();
            }
        }
    }
}
