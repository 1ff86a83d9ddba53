using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// An item of a <see cref="MelmedexGallery"/>: a tab that tells its gallery when the mouse enters or leaves it
    /// and when its text editing starts or ends, and shows whether it is previewed or has its context menu open.
    /// </summary>
    [TemplatePart(Name = "PART_HeaderBorder", Type = typeof(Border))]
    public class MelmedexGalleryItem : MelmedexTabItem
    {
        /// <summary>
        /// Identifies the routed event raised when <see cref="UIElement.IsMouseOver"/> of the item changed.
        /// </summary>
        public static readonly RoutedEvent IsMouseOverChangedEvent =
            EventManager.RegisterRoutedEvent("IsMouseOverChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexGalleryItem));

        /// <summary>
        /// Identifies the routed event raised when <see cref="IsTextEditing"/> changed.
        /// </summary>
        public static readonly RoutedEvent IsTextEditingChangedEvent =
            EventManager.RegisterRoutedEvent("IsTextEditingChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexGalleryItem));

        /// <summary>
        /// Identifies the <see cref="IsPreviewing"/> property.
        /// </summary>
        public static readonly DependencyProperty IsPreviewingProperty =
            DependencyProperty.Register(nameof(IsPreviewing), typeof(bool), typeof(MelmedexGalleryItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsContextMenuOpen"/> property.
        /// </summary>
        public static readonly DependencyProperty IsContextMenuOpenProperty =
            DependencyProperty.Register(nameof(IsContextMenuOpen), typeof(bool), typeof(MelmedexGalleryItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsTextEditing"/> property.
        /// </summary>
        public static readonly DependencyProperty IsTextEditingProperty =
            DependencyProperty.Register(nameof(IsTextEditing), typeof(bool), typeof(MelmedexGalleryItem),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsTextEditingChanged));

        static MelmedexGalleryItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexGalleryItem), new FrameworkPropertyMetadata(typeof(MelmedexGalleryItem)));
        }

        /// <summary>
        /// Gets or sets whether the gallery shows the item as previewed.
        /// </summary>
        public bool IsPreviewing
        {
            get { return (bool)GetValue(IsPreviewingProperty); }
            set { SetValue(IsPreviewingProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the item's context menu is open.
        /// </summary>
        public bool IsContextMenuOpen
        {
            get { return (bool)GetValue(IsContextMenuOpenProperty); }
            set { SetValue(IsContextMenuOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the item's text is being edited.
        /// </summary>
        public bool IsTextEditing
        {
            get { return (bool)GetValue(IsTextEditingProperty); }
            set { SetValue(IsTextEditingProperty, value); }
        }

        /// <summary>
        /// Gets the template's header border (PART_HeaderBorder), null before the template is applied.
        /// </summary>
        public FrameworkElement PartHeaderBorder { get; private set; }

        /// <summary>
        /// Adds a handler of the items' mouse-over changes under <paramref name="element"/>.
        /// </summary>
        public static void AddIsMouseOverChangedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(IsMouseOverChangedEvent, handler);
        }

        /// <summary>
        /// Adds a handler of the items' text editing changes under <paramref name="element"/>.
        /// </summary>
        public static void AddIsTextEditingChangedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(IsTextEditingChangedEvent, handler);
        }

        /// <summary>
        /// Finds the header border part.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PartHeaderBorder = GetTemplateChild("PART_HeaderBorder") as FrameworkElement;
        }

        /// <summary>
        /// Raises <see cref="IsMouseOverChangedEvent"/> when the mouse enters or leaves the item.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsMouseOverProperty)
            {
                RaiseEvent(new RoutedEventArgs(IsMouseOverChangedEvent, this));
            }
        }

        private static void OnIsTextEditingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexGalleryItem)d).RaiseEvent(new RoutedEventArgs(IsTextEditingChangedEvent, d));
        }
    }
}
