/*
 * Hex-cluster menu item that can show an extra detail panel: DetailedContent, or its template or
 * template selector, supplies what is shown, HasDetailedContent is coerced from those three, and
 * IsDetailSelected marks the panel as open. IsDetailSelected changes by two routes. The
 * per-instance binding of ToggleIsDetailSelectedCommand flips it and announces the change with the
 * bubbling IsDetailSelectedChanged event. A change of the menu's DetailItem value that reaches the
 * item sets it quietly, with _isUpdatingDetailState holding the event back. Any change of
 * IsDetailSelected clears IsSelected.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// XAML child content of this element is assigned to DetailedContent, which in turn recomputes
    /// HasDetailedContent.
    /// </summary>
    [ContentProperty("DetailedContent")]
    public class MelmedexHexagonClusterMenuDetailItem : MelmedexHexagonClusterMenuItem, IMelmedexHexagonClusterMenuDetailItem
    {
        /// <summary>
        /// One shared command object for all instances; MelmedexHexagonClusterMenuDetailButton
        /// takes it as its default Command, and each item's own CommandBinding handles it when it
        /// routes up from such a button inside the item.
        /// </summary>
        public static readonly RoutedCommand ToggleIsDetailSelectedCommand = new RoutedCommand("ToggleIsDetailSelected", typeof(MelmedexHexagonClusterMenuDetailItem));
        public static readonly DependencyProperty DetailedContentProperty = DependencyProperty.Register("DetailedContent",
            typeof(object), typeof(MelmedexHexagonClusterMenuDetailItem), new PropertyMetadata(null, DetailedContentPropertyChanged));

        public static readonly DependencyProperty DetailedContentTemplateProperty = DependencyProperty.Register("DetailedContentTemplate",
            typeof(DataTemplate), typeof(MelmedexHexagonClusterMenuDetailItem), new PropertyMetadata(null, DetailedContentPropertyChanged));

        public static readonly DependencyProperty DetailedContentTemplateSelectorProperty = DependencyProperty.Register("DetailedContentTemplateSelector",
            typeof(DataTemplateSelector), typeof(MelmedexHexagonClusterMenuDetailItem), new PropertyMetadata(null, DetailedContentPropertyChanged));

        /// <summary>
        /// The coerce callback ignores the incoming value and recomputes it, so setting
        /// HasDetailedContent directly has no lasting effect.
        /// </summary>
        public static readonly DependencyProperty HasDetailedContentProperty = DependencyProperty.Register("HasDetailedContent",
            typeof(bool), typeof(MelmedexHexagonClusterMenuDetailItem), new FrameworkPropertyMetadata(false, null, HasDetailedContentPropertyCoerceValue));

        public static readonly DependencyProperty IsDetailSelectedProperty = DependencyProperty.Register("IsDetailSelected",
            typeof(bool), typeof(MelmedexHexagonClusterMenuDetailItem), new PropertyMetadata(false, IsDetailSelectedPropertyChanged));

        public new static readonly RoutedEvent IsDetailSelectedChangedEvent = EventManager.RegisterRoutedEvent("IsDetailSelectedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexHexagonClusterMenuDetailItem));
       
        /// <summary>
        /// True only while OnPropertyChanged applies a DetailItem change, so
        /// IsDetailSelectedPropertyChanged can tell that change apart and skip raising the event.
        /// </summary>
        private bool _isUpdatingDetailState;

        static MelmedexHexagonClusterMenuDetailItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuDetailItem), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuDetailItem)));
        }

        public MelmedexHexagonClusterMenuDetailItem()
        {
            CommandBindings.Add(new CommandBinding(ToggleIsDetailSelectedCommand, ToggleIsDetailSelectedCommandExecuted));
        }

        public bool IsDetailSelected
        {
            get { return (bool)GetValue(IsDetailSelectedProperty); }
            set { SetValue(IsDetailSelectedProperty, value); }
        }

        public bool HasDetailedContent
        {
            get { return (bool)GetValue(HasDetailedContentProperty); }
            set { SetValue(HasDetailedContentProperty, value); }
        }

        public object DetailedContent
        {
            get { return GetValue(DetailedContentProperty); }
            set { SetValue(DetailedContentProperty, value); }
        }

        public DataTemplate DetailedContentTemplate
        {
            get { return (DataTemplate)GetValue(DetailedContentTemplateProperty); }
            set { SetValue(DetailedContentTemplateProperty, value); }
        }

        public DataTemplateSelector DetailedContentTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(DetailedContentTemplateSelectorProperty); }
            set { SetValue(DetailedContentTemplateSelectorProperty, value); }
        }

        private static void DetailedContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-evaluates HasDetailedContent whenever DetailedContent, its template or its
            // selector changes; a change of DataContext alone does not trigger it, although a
            // selector is given DataContext.
            d.CoerceValue(HasDetailedContentProperty);
        }

        private static void IsDetailSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (MelmedexHexagonClusterMenuDetailItem)d;

            // Runs on every change, to true or to false, so any detail toggle leaves IsSelected
            // false at that moment.
            item.SetValue(IsSelectedProperty, false);
            if (!item._isUpdatingDetailState)
            {
                item.RaiseEvent(new RoutedEventArgs(IsDetailSelectedChangedEvent));
            }
        }

        private static object HasDetailedContentPropertyCoerceValue(DependencyObject d, object value)
        {
            var item = (MelmedexHexagonClusterMenuDetailItem)d;

            if (item.DetailedContent != null)
            {
                return true;
            }

            if (item.DetailedContentTemplate == null && item.DetailedContentTemplateSelector == null)
            {
                return false;
            }

            // Example: DetailedContent null, no template, and a selector whose SelectTemplate
            // returns null gives false; a non-null DetailedContentTemplate gives true without
            // calling the selector.
            return (item.DetailedContentTemplate ?? item.DetailedContentTemplateSelector.SelectTemplate(item.DataContext, item)) != null;
        }

        private void ToggleIsDetailSelectedCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Reset so the assignment below raises IsDetailSelectedChanged; example:
            // IsDetailSelected false becomes true and IsSelected ends false.
            _isUpdatingDetailState = false;
            var isDetailSelected = !IsDetailSelected;
            IsSelected = false;
            IsDetailSelected = isDetailSelected;
        }

        /// <summary>
        /// DetailItemProperty is owned by MelmedexHexagonClusterMenu; this reacts when its value
        /// reaches this item, e.g. by inheritance.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == MelmedexHexagonClusterMenu.DetailItemProperty)
            {
                // Sets IsDetailSelected to whether the menu's DetailItem is now this item, with
                // the flag set so no IsDetailSelectedChanged is sent; the IsSelected reset in the
                // callback still happens.
                _isUpdatingDetailState = true;
                IsDetailSelected = e.NewValue == this;
                _isUpdatingDetailState = false;
            }
            // Called for every property so the framework's normal change handling still runs.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Forwards to FrameworkElement.DataContext, so code holding the interface reads and sets
        /// the same value that bindings see.
        /// </summary>
        object IMelmedexHexagonClusterMenuDetailItem.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }
    }
}
