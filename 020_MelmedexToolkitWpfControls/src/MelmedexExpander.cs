using Melmedex.Toolkit.Wpf.Guides;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's expander: an <see cref="Expander"/> that also raises routed events as it starts to
    /// expand or collapse and whenever <see cref="Expander.IsExpanded"/> toggles.
    /// </summary>
    public class MelmedexExpander : Expander, IMelmedexControlGuideGeometryProvider
    {
        /// <summary>
        /// Identifies the <see cref="Expanding"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ExpandingEvent =
            EventManager.RegisterRoutedEvent(nameof(Expanding), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexExpander));

        /// <summary>
        /// Identifies the <see cref="Collapsing"/> routed event.
        /// </summary>
        public static readonly RoutedEvent CollapsingEvent =
            EventManager.RegisterRoutedEvent(nameof(Collapsing), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexExpander));

        /// <summary>
        /// Identifies the <see cref="IsExpandedToggled"/> routed event.
        /// </summary>
        public static readonly RoutedEvent IsExpandedToggledEvent =
            EventManager.RegisterRoutedEvent(nameof(IsExpandedToggled), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexExpander));

        static MelmedexExpander()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexExpander), new FrameworkPropertyMetadata(typeof(MelmedexExpander)));
        }

        /// <summary>
        /// Occurs as the expander starts to expand, before <see cref="Expander.Expanded"/>.
        /// </summary>
        public event RoutedEventHandler Expanding
        {
            add { AddHandler(ExpandingEvent, value); }
            remove { RemoveHandler(ExpandingEvent, value); }
        }

        /// <summary>
        /// Occurs as the expander starts to collapse, before <see cref="Expander.Collapsed"/>.
        /// </summary>
        public event RoutedEventHandler Collapsing
        {
            add { AddHandler(CollapsingEvent, value); }
            remove { RemoveHandler(CollapsingEvent, value); }
        }

        /// <summary>
        /// Occurs after the expander expanded or collapsed.
        /// </summary>
        public event RoutedEventHandler IsExpandedToggled
        {
            add { AddHandler(IsExpandedToggledEvent, value); }
            remove { RemoveHandler(IsExpandedToggledEvent, value); }
        }

        /// <summary>
        /// Raises <see cref="Expanding"/>, then <see cref="Expander.Expanded"/>, then <see cref="IsExpandedToggled"/>.
        /// </summary>
        protected override void OnExpanded()
        {
            RaiseEvent(new RoutedEventArgs(ExpandingEvent, this));
            base.OnExpanded();
            RaiseEvent(new RoutedEventArgs(IsExpandedToggledEvent, this));
        }

        /// <summary>
        /// Raises <see cref="Collapsing"/>, then <see cref="Expander.Collapsed"/>, then <see cref="IsExpandedToggled"/>.
        /// </summary>
        protected override void OnCollapsed()
        {
            RaiseEvent(new RoutedEventArgs(CollapsingEvent, this));
            base.OnCollapsed();
            RaiseEvent(new RoutedEventArgs(IsExpandedToggledEvent, this));
        }

        /// <summary>
        /// Gets the outline the control guides draw around the control: its bounds.
        /// </summary>
        public virtual System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            return new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
        }
    }
}
