/*
 * ObservableCollection that can hold back change events: while SupressNotification is true, each
 * CollectionChanged is dropped and remembered, and switching it off raises a single Reset if any
 * were dropped.
 */
using System.Collections.Specialized;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels.Script
{
    public class ObservableCollectionExt<T> : ObservableCollection<T>
    {
        private bool _notificationSupressed;
        private bool _supressNotification;

        public bool SupressNotification
        {
            get
            {
                return _supressNotification;
            }
            set
            {
                // Stored before the Reset is raised, so the override below lets that Reset
                // through.
                _supressNotification = value;
                if (_supressNotification == false && _notificationSupressed)
                {
                    // A Reset rather than replayed changes, since the dropped events are gone;
                    // listeners must reread the whole list.
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    _notificationSupressed = false;
                }
            }

        }
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (SupressNotification == true)
            {
                _notificationSupressed = true;
                return;
            }
            base.OnCollectionChanged(e);
        }
    }
}
