using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a selectable item within a <see cref="MelmedexGalleryNavigatorTab"/>.
    /// </summary>
    public class MelmedexGalleryNavigatorItem : MelmedexTabItem
    {
        /// <summary>
        /// Identifies the <see cref="UseAlternateBackgroundChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent UseAlternateBackgroundChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(UseAlternateBackgroundChanged), RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(MelmedexGalleryNavigatorItem));

        /// <summary>
        /// Identifies the <see cref="CanCloseChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent CanCloseChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(CanCloseChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                typeof(MelmedexGalleryNavigatorItem));

        /// <summary>
        /// The key is private so only this class can assign the generated tooltip; callers set
        /// ToolTipContent instead and read the result through GeneratedToolTipProperty.
        /// </summary>
        private static readonly DependencyPropertyKey GeneratedToolTipPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(GeneratedToolTip), typeof(MelmedexToolTip),
                typeof(MelmedexGalleryNavigatorItem), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="GeneratedToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GeneratedToolTipProperty = GeneratedToolTipPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="ToolTipContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolTipContentProperty = DependencyProperty.Register(
            nameof(ToolTipContent), typeof(object), typeof(MelmedexGalleryNavigatorItem),
                    new FrameworkPropertyMetadata(null, ToolTipContentPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="UseAlternateBackgroundForItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UseAlternateBackgroundForItemProperty = DependencyProperty.Register(
            nameof(UseAlternateBackgroundForItem), typeof(bool), typeof(MelmedexGalleryNavigatorItem), 
            new FrameworkPropertyMetadata(false, UseAlternateBackgroundForItemPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="CanCloseForItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanCloseForItemProperty = DependencyProperty.Register(
            nameof(CanCloseForItem), typeof(bool), typeof(MelmedexGalleryNavigatorItem),
            new FrameworkPropertyMetadata(true, CanCloseForItemPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="NavigatorItemTitle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NavigatorItemTitleProperty = DependencyProperty.Register(
            nameof(NavigatorItemTitle), typeof(object), typeof(MelmedexGalleryNavigatorItem),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ItemBottomCorner"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemBottomCornerProperty = DependencyProperty.Register(
            nameof(ItemBottomCorner), typeof(object), typeof(MelmedexGalleryNavigatorItem),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Registering the default style key makes the theme look up a style keyed on this type
        /// rather than inheriting the base tab item's template.
        /// </summary>
        static MelmedexGalleryNavigatorItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexGalleryNavigatorItem),
                new FrameworkPropertyMetadata(typeof(MelmedexGalleryNavigatorItem)));
        }

        /// <summary>
        /// Occurs when the value of the UseAlternateBackground property is changed.
        /// </summary>
        [Category("Gallery Navigator")]
        public event RoutedEventHandler UseAlternateBackgroundChanged
        {
            add => AddHandler(UseAlternateBackgroundChangedEvent, value);
            remove => RemoveHandler(UseAlternateBackgroundChangedEvent, value);
        }

        /// <summary>
        /// Occurs when the value of the CanClose property is changed.
        /// </summary>
        [Category("Gallery Navigator")]
        public event RoutedEventHandler CanCloseChanged
        {
            add => AddHandler(CanCloseChangedEvent, value);
            remove => RemoveHandler(CanCloseChangedEvent, value);
        }

        /// <summary>
        /// Gets or sets a specific title for the item.
        /// </summary>
        public object NavigatorItemTitle
        {
            get => GetValue(NavigatorItemTitleProperty);
            set => SetValue(NavigatorItemTitleProperty, value);
        }

        /// <summary>
        /// Gets or sets content to display in the item bottom corner.
        /// </summary>
        public object ItemBottomCorner
        {
            get => GetValue(ItemBottomCornerProperty);
            set => SetValue(ItemBottomCornerProperty, value);
        }

        /// <summary>
        /// Use an alternate background only for the current item.
        /// </summary>
        public bool UseAlternateBackgroundForItem
        {
            get => (bool) GetValue(UseAlternateBackgroundForItemProperty);
            set => SetValue(UseAlternateBackgroundForItemProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the current item can be closed.
        /// </summary>
        public bool CanCloseForItem
        {
            get => (bool) GetValue(CanCloseForItemProperty);
            set => SetValue(CanCloseForItemProperty, value);
        }

        /// <summary>
        /// Gets or sets the object to display as the tooltip for the item.
        /// </summary>
        public object ToolTipContent
        {
            get => GetValue(ToolTipContentProperty);
            set => SetValue(ToolTipContentProperty, value);
        }

        /// <summary>
        /// Gets the automatically generated <see cref="MelmedexToolTip"/> when the <see cref="ToolTipContent"/> property is not null.
        /// </summary>
        public MelmedexToolTip GeneratedToolTip
        {
            get => (MelmedexToolTip) GetValue(GeneratedToolTipProperty);
            private set => SetValue(GeneratedToolTipPropertyKey, value);
        }

        /// <summary>
        /// A fresh tooltip is built on every change, so the previous instance is dropped rather
        /// than updated; setting the content back to null clears the generated tooltip as well.
        /// </summary>
        private static void ToolTipContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexGalleryNavigatorItem effectiveItem)
            {
                // The check reads the property again rather than e.NewValue, which gives the same
                // result here because the callback runs after the new value is stored.
                if (effectiveItem.ToolTipContent != null)
                {
                    effectiveItem.GeneratedToolTip =
                        new MelmedexToolTip {Content = effectiveItem.ToolTipContent};
                }
                else
                {
                    effectiveItem.GeneratedToolTip = null;
                }
            }
        }

        /// <summary>
        /// The routed event carries no old or new value, so handlers must read
        /// UseAlternateBackgroundForItem themselves; it bubbles, letting a parent navigator tab
        /// listen once for all its items.
        /// </summary>
        private static void UseAlternateBackgroundForItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexGalleryNavigatorItem effectiveItem)
            {
                effectiveItem.RaiseEvent(new RoutedEventArgs(UseAlternateBackgroundChangedEvent));
            }
        }

        /// <summary>
        /// WPF only calls this when the effective value actually changes, so setting the default of
        /// true again raises nothing.
        /// </summary>
        private static void CanCloseForItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexGalleryNavigatorItem effectiveItem)
            {
                effectiveItem.RaiseEvent(new RoutedEventArgs(CanCloseChangedEvent));
            }
        }
    }
}
