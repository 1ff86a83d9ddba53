/*
 * Menu item with two mutually exclusive open states, IsSelected and IsDetailSelected, plus detail
 * content and a sub-header. Each state has a per-instance command binding that toggles it after
 * clearing the other. Each state's change callback also clears the other when it turns on, so
 * direct sets keep the rule too. HasDetailedContent is coerced from DetailedContent, its template
 * and its selector. A change of the menu's DetailItem reaching the item sets IsDetailSelected
 * without raising IsDetailSelectedChanged, while command and direct changes raise it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    public class MelmedexHexagonClusterMenuFlyoutAndDetailItem : MelmedexHexagonClusterMenuItem, IMelmedexHexagonClusterMenuDetailItem
    {
        /// <summary>
        /// A separate RoutedCommand object from MelmedexHexagonClusterMenuDetailItem's same-named
        /// command; bindings match by instance, so that item's command is not handled here, while
        /// MelmedexHexagonClusterMenuDetailSplitButton carries this one.
        /// </summary>
        public static readonly RoutedCommand ToggleIsDetailSelectedCommand = new RoutedCommand("ToggleIsDetailSelected", typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem));
        /// <summary>
        /// Bound in the constructor to ToggleIsSelectedCommandExecuted, which flips IsSelected and
        /// leaves IsDetailSelected false.
        /// </summary>
        public static readonly RoutedCommand ToggleIsSelectedCommand = new RoutedCommand("ToggleIsSelected", typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem));

        /// <summary>
        /// SubHeader Dependency Property
        /// </summary>
        public static readonly DependencyProperty SubHeaderProperty =
            DependencyProperty.Register("SubHeader", typeof(object),
            typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(null));

        /// <summary>
        /// SubHeaderTemplate Dependency Property
        /// </summary>
        public static readonly DependencyProperty SubHeaderTemplateProperty =
            DependencyProperty.Register("SubHeaderTemplate", typeof(DataTemplate),
            typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(null));

        /// <summary>
        /// SubHeaderTemplateSelector Dependency Property
        /// </summary>
        public static readonly DependencyProperty SubHeaderTemplateSelectorProperty =
            DependencyProperty.Register("SubHeaderTemplateSelector", typeof(DataTemplateSelector),
            typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(null));

        /// <summary>
        /// The three detail properties share one callback that re-coerces HasDetailedContent; a
        /// change of DataContext alone does not.
        /// </summary>
        public static readonly DependencyProperty DetailedContentProperty = DependencyProperty.Register("DetailedContent",
            typeof(object), typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(null, DetailedContentPropertyChanged));

        public static readonly DependencyProperty DetailedContentTemplateProperty = DependencyProperty.Register("DetailedContentTemplate",
            typeof(DataTemplate), typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(null, DetailedContentPropertyChanged));

        public static readonly DependencyProperty DetailedContentTemplateSelectorProperty = DependencyProperty.Register("DetailedContentTemplateSelector",
            typeof(DataTemplateSelector), typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(null, DetailedContentPropertyChanged));

        /// <summary>
        /// Coerced on every set, ignoring the incoming value; example: DetailedContent null,
        /// DetailedContentTemplate null and a selector whose SelectTemplate returns null gives
        /// false.
        /// </summary>
        public static readonly DependencyProperty HasDetailedContentProperty = DependencyProperty.Register("HasDetailedContent",
            typeof(bool), typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new FrameworkPropertyMetadata(false, null, HasDetailedContentPropertyCoerceValue));

        public static readonly DependencyProperty IsDetailSelectedProperty = DependencyProperty.Register("IsDetailSelected",
            typeof(bool), typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new PropertyMetadata(false, IsDetailSelectedPropertyChanged));

        /// <summary>
        /// Registered under the same name as the detail item's event but owned by this type, so it
        /// is a distinct RoutedEvent; a handler for one does not receive the other.
        /// </summary>
        public new static readonly RoutedEvent IsDetailSelectedChangedEvent = EventManager.RegisterRoutedEvent("IsDetailSelectedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem));

        /// <summary>
        /// True only during OnPropertyChanged's DetailItem update; while true,
        /// IsDetailSelectedPropertyChanged skips the routed event.
        /// </summary>
        private bool _isUpdatingDetailState;

        static MelmedexHexagonClusterMenuFlyoutAndDetailItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem)));
            // Adds IsSelectedPropertyChanged for this type only; WPF keeps any base changed
            // callback and runs this one as well, and the default stays false.
            IsSelectedProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutAndDetailItem), new FrameworkPropertyMetadata(false, IsSelectedPropertyChanged));
        }

        public MelmedexHexagonClusterMenuFlyoutAndDetailItem()
        {
            CommandBindings.Add(new CommandBinding(ToggleIsDetailSelectedCommand, ToggleIsDetailSelectedCommandExecuted));
            CommandBindings.Add(new CommandBinding(ToggleIsSelectedCommand, ToggleIsSelectedCommandExecuted));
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

        public object SubHeader
        {
            get { return GetValue(SubHeaderProperty); }
            set { SetValue(SubHeaderProperty, value); }
        }

        public DataTemplate SubHeaderTemplate
        {
            get { return (DataTemplate)GetValue(SubHeaderTemplateProperty); }
            set { SetValue(SubHeaderTemplateProperty, value); }
        }

        public DataTemplateSelector SubHeaderTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(SubHeaderTemplateSelectorProperty); }
            set { SetValue(SubHeaderTemplateSelectorProperty, value); }
        }

        private static void DetailedContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(HasDetailedContentProperty);
        }

        private static void IsSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var detailItem = (MelmedexHexagonClusterMenuFlyoutAndDetailItem)d;
            // Only a switch to true clears IsDetailSelected, and that clear runs
            // IsDetailSelectedPropertyChanged with false, which leaves IsSelected alone, so the
            // two callbacks do not feed back into each other.
            if (detailItem.IsSelected)
            {
                d.SetValue(IsDetailSelectedProperty, false);
            }
        }

        /// <summary>
        /// Turning on clears IsSelected, keeping the two states exclusive.
        /// </summary>
        private static void IsDetailSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (MelmedexHexagonClusterMenuFlyoutAndDetailItem)d;

            if ((bool)e.NewValue)
            {
                item.SetValue(IsSelectedProperty, false);
            }
            // Raised on both turning on and turning off, unless the change came from the menu's
            // DetailItem.
            if (!item._isUpdatingDetailState)
            {
                item.RaiseEvent(new RoutedEventArgs(IsDetailSelectedChangedEvent));
            }
        }

        private static object HasDetailedContentPropertyCoerceValue(DependencyObject d, object value)
        {
            var item = (MelmedexHexagonClusterMenuFlyoutAndDetailItem)d;

            if (item.DetailedContent != null)
            {
                return true;
            }

            if (item.DetailedContentTemplate == null && item.DetailedContentTemplateSelector == null)
            {
                return false;
            }

            return (item.DetailedContentTemplate ?? item.DetailedContentTemplateSelector.SelectTemplate(item.DataContext, item)) != null;
        }

        private void ToggleIsSelectedCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Example: IsSelected false and IsDetailSelected true: the detail state is cleared
            // first, raising IsDetailSelectedChanged, then IsSelected becomes true.
            _isUpdatingDetailState = false;
            var isSelected = !IsSelected;
            IsDetailSelected = false;
            IsSelected = isSelected;
        }

        private void ToggleIsDetailSelectedCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Example: IsSelected true and IsDetailSelected false: IsSelected is cleared, then
            // IsDetailSelected becomes true and IsDetailSelectedChanged is raised because the flag
            // was reset.
            _isUpdatingDetailState = false;
            var isDetailSelected = !IsDetailSelected;
            IsSelected = false;
            IsDetailSelected = isDetailSelected;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == MelmedexHexagonClusterMenu.DetailItemProperty)
            {
                _isUpdatingDetailState = true;
                // Setting true here also clears IsSelected through the change callback, even
                // though no IsDetailSelectedChanged is raised; if the value is already equal, no
                // callback runs at all.
                IsDetailSelected = e.NewValue == this;
                _isUpdatingDetailState = false;
            }
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Forwards to FrameworkElement.DataContext for callers that hold the item through the
        /// shared detail-item interface.
        /// </summary>
        object IMelmedexHexagonClusterMenuDetailItem.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }
    }
}
