/*
 * Keeps a list of child overlays plus a derived list of those currently visible, and is itself
 * visible only while at least one child is. Adding or removing children moves the subscriptions to
 * their VisibleChanged events, and every collection change or child visibility change calls
 * Refresh to rebuild the active list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Overlay;

namespace OblaLio.ViewModels.Overlay
{
    internal class DesignWindowOverlayViewModel : OverlayBaseViewModel, IDesignWindowOverlayViewModel
    {
        private ObservableCollection<IOverlayBaseViewModel> _activeOverlays;
        public DesignWindowOverlayViewModel()
        {
            Overlays = new ObservableCollection<IOverlayBaseViewModel>();
            Overlays.CollectionChanged += Overlays_CollectionChanged;
        }

        public void Refresh()
        {
            // A new collection is built on each call, so the reference always changes and
            // ActiveOverlays notifies even when its contents are the same. For example, three
            // overlays with one visible give one active item and Visible true, while none visible
            // gives an empty list and Visible false.
            this.ActiveOverlays = new ObservableCollection<IOverlayBaseViewModel>(Overlays.Where(o => o.Visible));
            Visible = ActiveOverlays.Any();
        }

        private void Overlays_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            while (true)
            {
                IEnumerable<IOverlayBaseViewModel> oldItems;
                // An Add change carries no OldItems and a Remove change carries no NewItems, so a
                // null falls back to an empty list and both loops below can run without checks.
                if (e.OldItems != null)
                {
                    oldItems = e.OldItems.Cast<IOverlayBaseViewModel>();
                }
                else
                {
                    oldItems = new List<IOverlayBaseViewModel>();
                }

                IEnumerable<IOverlayBaseViewModel> newItems;
                if (e.NewItems != null)
                {
                    newItems = e.NewItems.Cast<IOverlayBaseViewModel>();
                }
                else
                {
                    newItems = new List<IOverlayBaseViewModel>();
                }

                foreach (IOverlayBaseViewModel oldOverlay in oldItems)
                {
                    // Unhooking removed overlays keeps them from calling Refresh after they have
                    // left the collection.
                    oldOverlay.VisibleChanged -= this.Overlay_VisibleChanged;
                }
                foreach (IOverlayBaseViewModel newOverlay in newItems)
                {
                    newOverlay.VisibleChanged += this.Overlay_VisibleChanged;
                }

                // Refresh runs after the handlers are moved, so the active list and Visible
                // reflect the changed collection.
                Refresh();
                break;
            }
        }

        private void Overlay_VisibleChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        public ObservableCollection<IOverlayBaseViewModel> Overlays { get; private set; }

        public ObservableCollection<IOverlayBaseViewModel> ActiveOverlays
        {
            get => _activeOverlays;
            private set
            {
                if (ReferenceEquals(_activeOverlays, value))
                {
                    return;
                }

                _activeOverlays = value;
                this.Notify("ActiveOverlays");
            }
        }
    }
}
