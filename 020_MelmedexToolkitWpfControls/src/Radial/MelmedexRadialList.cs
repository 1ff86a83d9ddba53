/*
 * Picks the radial list's items panel from Layout and keeps the scroll handler in step with it.
 * Both the constructor and each Layout change run UpdateLayoutBehavior. Scroll installs a
 * MelmedexRadialScrollPanel and subscribes a handler that clears the selection whenever the scroll
 * offset changes. Any other layout unsubscribes that handler, and Fit installs a
 * MelmedexRadialFitPanel.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// A radial custom items list control.
    /// </summary>
    public partial class MelmedexRadialList : MelmedexRadialListBase
    {
        /// <summary>
        /// The layout property
        /// </summary>
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register("Layout",
            typeof(MelmedexRadialListLayout), typeof(MelmedexRadialList),
            new FrameworkPropertyMetadata(MelmedexRadialListLayout.Scroll, LayoutPropertyChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialList"/> class.
        /// </summary>
        public MelmedexRadialList()
        {
            // The change callback does not run for the default Scroll value, so without this call
            // a new list would get neither the scroll panel nor the handler.
            UpdateLayoutBehavior();
        }

        /// <summary>
        /// Gets or sets the layout.
        /// </summary>
        /// <value>
        /// The layout.
        /// </value>
        public MelmedexRadialListLayout Layout
        {
            get { return (MelmedexRadialListLayout) GetValue(LayoutProperty); }
            set { SetValue(LayoutProperty, value); }
        }

        private static void LayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexRadialList) d).UpdateLayoutBehavior();
        }

        private void ScrollOffsetChangedHandler(object sender, RoutedEventArgs a)
        {
            // Any scroll offset change deselects, -1 being the no-selection index. Marking the
            // event handled stops it routing further.
            SelectedIndex = -1;
            a.Handled = true;
        }

        private void UpdateLayoutBehavior()
        {
            if (Layout == MelmedexRadialListLayout.Scroll)
            {
                var factory = new FrameworkElementFactory(typeof (MelmedexRadialScrollPanel));
                ItemsPanel = new ItemsPanelTemplate(factory);

                MelmedexRadialScrollBehavior.AddScrollOffsetChangedHandler(this, ScrollOffsetChangedHandler);
            }
            else
            {
                MelmedexRadialScrollBehavior.RemoveScrollOffsetChangedHandler(this, ScrollOffsetChangedHandler);
            }

            // A layout that is neither Scroll nor Fit leaves ItemsPanel as it was. For example, a
            // switch away from Scroll keeps the scroll panel but loses the deselect handler.
            if (Layout == MelmedexRadialListLayout.Fit)
            {
                var factory = new FrameworkElementFactory(typeof(MelmedexRadialFitPanel));
                ItemsPanel = new ItemsPanelTemplate(factory);   
            }
        }
    }
}
