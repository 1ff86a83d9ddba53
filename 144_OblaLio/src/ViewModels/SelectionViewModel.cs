/*
 * Observable list of items with one selected item that must be null or a member. Changing the
 * selection notifies the property and raises SelectionChanged.
 */
using RalvoLio.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace OblaLio.ViewModels
{
    class SelectionViewModel<T> : BaseViewModel, ISelectionViewModel<T> where T : class
    {
        readonly ObservableCollection<T> _Items = new ObservableCollection<T>();
        public ObservableCollection<T> Items { get { return _Items; } }

        T _SelectedItem;
        public T SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (!Items.Contains(value) && value != null)
                    throw new ArgumentException("selected item not a member of the collection");

                // With T constrained to class this compares references, so an equal but distinct
                // object still counts as a change.
                if (_SelectedItem != value)
                {
                    _SelectedItem = value;
                    Notify("SelectedItem");
                    if (SelectionChanged != null)
                        SelectionChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// If the selection left the list it is reset to null; when it is already null the reset
        /// changes nothing and raises no events.
        /// </summary>
        void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!Items.Contains(SelectedItem))
                SelectedItem = null;
        }

        public event EventHandler SelectionChanged;
    }
}
