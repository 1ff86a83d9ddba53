using System;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Class defining a Guide overlay
    /// </summary>
    public class MelmedexControlGuideOverlay : Grid, IDisposable
    {
        private readonly MelmedexControlGuideMask _mask;

        private FrameworkElement _adornedElement;

        private MelmedexControlGuideItemsControl _items;

        private bool _isDisposed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adornedElement">The active guide</param>
        /// <param name="items">List containing the guide items</param>
        /// <param name="captions">List containing the captions</param>
        /// <param name="navigator">Navigator</param>
        public MelmedexControlGuideOverlay(FrameworkElement adornedElement, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> items,
            IEnumerable<IMelmedexControlGuideCaption> captions, IMelmedexControlGuideNavigator navigator)
        {
            var resources = MelmedexControlGuides.GetResources(adornedElement);
            var properties = MelmedexControlGuides.GetTopicProperties(adornedElement);
            _mask = new MelmedexControlGuideMask(adornedElement);
            _items = new MelmedexControlGuideItemsControl(adornedElement, resources, properties, items, captions, navigator);

            // Children added later render on top in a Grid, so the items draw above the mask.
            Children.Add(_mask);
            Children.Add(_items);

            _adornedElement = adornedElement;
            _adornedElement.AddHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefresh));
            // Refresh requests are handled both from the adorned element and from inside the
            // overlay itself.
            AddHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefresh));

            Loaded += OnLoaded;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~MelmedexControlGuideOverlay()
        {
            Dispose(false);
        }

        /// <summary>
        /// Refreshes the view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefresh(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Refreshes the view
        /// </summary>
        internal void Refresh()
        {
            _items.Update();
            _mask.Update();
        }

        /// <summary>
        /// Updates the overlay with a new guide
        /// </summary>
        /// <param name="adornedElement">The active guide</param>
        /// <param name="items">List containing the guide items</param>
        /// <param name="captions">List containing the captions</param>
        /// <param name="navigator">Navigator</param>
        internal void Update(FrameworkElement adornedElement, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> items,
            IEnumerable<IMelmedexControlGuideCaption> captions, IMelmedexControlGuideNavigator navigator)
        {
            var resources = MelmedexControlGuides.GetResources(adornedElement);
            var properties = MelmedexControlGuides.GetTopicProperties(adornedElement);
            // _adornedElement and its refresh handler move to the new element, and the items
            // receive it as well.
            _adornedElement.RemoveHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefresh));
            _adornedElement = adornedElement;
            _adornedElement.AddHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefresh));
            _items.Update(adornedElement, resources, properties, items, captions, navigator);
            _mask.Update();
        }

        /// <summary>
        /// Disposes the closure of the overlay
        /// </summary>
        /// <param name="disposing">True for closing</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (!_isDisposed)
            {
                // Other objects are touched only on an explicit Dispose, since during finalization
                // they may already be finalized.
                if (disposing)
                {
                    // A new delegate for the same method and target compares equal, so this
                    // removes the handler added in the constructor.
                    _adornedElement.RemoveHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefresh));

                    RemoveHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefresh));

                    _items.Dispose();
                }

                // After this, Refresh and Update must not be called, because _items is null.
                _items = null;
                _adornedElement = null;

                _isDisposed = true;
            }
        }

        /// <summary>
        /// Disposes the closure of the overlay
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // This is the overlay's origin in the adorned element's coordinates; (0, 0) means they
            // are aligned and no extra layout pass is run.
            var point = TranslatePoint(new Point(0, 0), _adornedElement);
            if (!point.X.IsEqualTo(0) || !point.Y.IsEqualTo(0))
            {
                // Updates the layout when the overlay is offset from the adorned element
                UpdateLayout();
            }
        }
    }
}
