/*
 * Wraps a docking-container tab as a custom window and passes activation, closing and
 * related-window queries to an optional handler. A static property tracks the one active item:
 * setting it to a different item deactivates the old item, activates the new one, then notifies
 * the application. With no handler, closing is always allowed, the related and thumbnail windows
 * are null, and activation clears the main form's active window. Delete removes the item from its
 * bar, then disposes its control and itself.
 */
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class CustomWindowDockItem : DockContainerItem, ICustomWindow, ICustomDockItem
    {
        public CustomWindowDockItem(MainForm mainForm, ICustomWindowHandler handler)
        {
            this.mainForm = mainForm;
            this.handler = handler;
        }

        public static CustomWindowDockItem ActiveDockItem
        {
            get => activeItem;

            set
            {
                // Reassigning the current item returns here, so handlers get no
                // deactivate/activate pair and the application is not notified.
                if (value == activeItem) return;
                if (activeItem != null) activeItem.OnDeactivated();
                activeItem = value;
                if (activeItem != null) activeItem.OnActivated();
                Application.Instance.OnActiveCustomWindowChanged();
            }
        }

        private void OnDeactivated()
        {
            if (handler != null) handler.OnDeactivated(this);
        }

        private void OnActivated()
        {
            // With no handler, the main form is left with no active window.
            if (handler != null)
                handler.OnActivated(this);
            else
                mainForm.ActiveWindow = null;
        }

        public bool OnClosing()
        {
            return handler == null || handler.OnClosing(this);
        }

        public void Activate()
        {
            MainForm.MainFormManager.DockingManager.ActivateDockingContainerTab(this);
        }

        public void Delete()
        {
            // IsDeleted is IsDisposed, so a second call does nothing instead of removing and
            // disposing again.
            if (IsDeleted) return;
            MainForm.MainFormManager.DockingManager.GetBar(this).Items.Remove(this);
            Control.Dispose();
            Dispose();
        }

        public bool IsDeleted => IsDisposed;

        public IInteractionWindow RelatedWindow
        {
            get
            {
                if (handler == null) return null;
                return handler.GetRelatedWindow(this);
            }
        }

        public IInteractionWindow ThumbnailWindow
        {
            get
            {
                if (handler == null) return null;
                return handler.GetThumbnailWindow(this);
            }
        }

        private readonly MainForm mainForm;
        private readonly ICustomWindowHandler handler;
        private static CustomWindowDockItem activeItem;
    }
}
