// Stand-in for DevComponents.DotNetBar.PopupItem (ribbon suite, no registry serves it): an item that can open its
// sub-items in a popup; raises PopupOpen, PopupShowing and PopupClose as the popup opens and closes.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class PopupItem : ImageItem
    {
        public PopupItem() { }

        public PopupItem(string name, string text) : base(name, text) { }

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupShowing;
        public event EventHandler PopupClose;

        public ePopupAnimation PopupAnimation { get; set; } = ePopupAnimation.ManagerControlled;

        public int PopupWidth { get; set; }

        public ePopupSide PopupSide { get; set; }

        public ePopupType PopupType { get; set; }

        public Point PopupLocation { get; set; }

        /// <summary>The size the popup takes: PopupWidth (or the widest visible sub-item) by the visible sub-items' heights.</summary>
        public Size PopupSize
        {
            get
            {
                int width = PopupWidth, height = 0;
                foreach (BaseItem item in SubItems)
                {
                    if (!item.Visible) continue;
                    item.RecalcSize();
                    if (PopupWidth <= 0) width = Math.Max(width, item.Width);
                    height += item.Height;
                }
                return new Size(width, height);
            }
        }

        internal bool PopupOpened { get; private set; }

        /// <summary>Opens the sub-items' popup unless a PopupOpen handler cancels it.</summary>
        public virtual void Popup(Point p)
        {
            PopupLocation = p;
            var args = new PopupOpenEventArgs();
            OnPopupOpen(args);
            if (args.Cancel) return;
            PopupShowing?.Invoke(this, EventArgs.Empty);
            PopupOpened = true;
            PopupManager.Opened(this);
            Expanded = true;
        }

        protected virtual void OnPopupOpen(PopupOpenEventArgs e)
        {
            PopupOpen?.Invoke(this, e);
        }

        public virtual void Popup(int x, int y) => Popup(new Point(x, y));

        public virtual void ClosePopup()
        {
            if (!PopupOpened) return;
            PopupOpened = false;
            PopupManager.Closed(this);
            Expanded = false;
            PopupClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
