using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Represents a layout for the content of a MelmedexHexagonClusterMenuFlyoutItem.
    /// </summary>
    /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.Primitives.MelmedexHeaderedContentControl" />
    public class MelmedexHexagonClusterMenuFlyoutLayout
        : MelmedexHeaderedContentControl
    {
        /// <summary>
        /// Identifies the SubHeader dependency property.
        /// </summary>
        public static readonly DependencyProperty SubHeaderProperty;

        /// <summary>
        /// Identifies the SubHeaderTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty SubHeaderTemplateProperty;

        /// <summary>
        /// Identifies the SubHeaderTemplateSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty SubHeaderTemplateSelectorProperty;

        /// <summary>
        /// Identifies the HorizontalScrollPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollPositionProperty;

        /// <summary>
        /// Identifies the VerticalScrollPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollPositionProperty;

        /// <summary>
        /// Identifies the HorizontalScrollBarVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty;

        /// <summary>
        /// Identifies the VerticalScrollBarVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty;

        /// <summary>
        /// Identifies the UseHeaderFontStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty UseHeaderFontStyleProperty;

        /// <summary>
        /// Identifies the ContentMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty;

        /// <summary>
        /// Identifies the HeaderButtonContentMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderButtonContentMarginProperty;

        /// <summary>
        /// Identifies the HeaderButtonImageMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderButtonImageMarginProperty;

        /// <summary>
        /// Identifies the HeaderButtonPadding dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderButtonPaddingProperty;

        /// <summary>
        /// Identifies the HeaderButtonMinHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderButtonMinHeightProperty;

        /// <summary>
        /// Identifies the SubHeaderMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty SubHeaderMarginProperty;

        /// <summary>
        /// Identifies the FlyoutHeaderVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty FlyoutHeaderVisibilityProperty;

        /// <summary>
        /// All properties are registered here, in the static constructor, so the public fields are
        /// set before any instance or XAML reference reads them.
        /// </summary>
        static MelmedexHexagonClusterMenuFlyoutLayout()
        {
            // SubHeader, its template and its selector follow the same trio as Header; a template
            // can pick any of them by name.
            SubHeaderProperty = DependencyProperty.Register("SubHeader", typeof(object), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            SubHeaderTemplateProperty = DependencyProperty.Register("SubHeaderTemplate", typeof(DataTemplate), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            SubHeaderTemplateSelectorProperty = DependencyProperty.Register("SubHeaderTemplateSelector", typeof(DataTemplateSelector), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            // Bottom is the default horizontal scroll position unless a style or local value sets
            // another.
            HorizontalScrollPositionProperty = DependencyProperty.Register("HorizontalScrollPosition", typeof(MelmedexHorizontalScrollPosition), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(MelmedexHorizontalScrollPosition.Bottom));
            // Right is the default vertical scroll position.
            VerticalScrollPositionProperty = DependencyProperty.Register("VerticalScrollPosition", typeof(MelmedexVerticalScrollPosition), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(MelmedexVerticalScrollPosition.Right));
            // Both scroll bars default to Disabled, so content is not scrollable unless a user of
            // the layout turns scrolling on.
            HorizontalScrollBarVisibilityProperty = DependencyProperty.Register("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));
            VerticalScrollBarVisibilityProperty = DependencyProperty.Register("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));
            // Off by default; the template decides what the header font style means when this is
            // true.
            UseHeaderFontStyleProperty = DependencyProperty.Register("UseHeaderFontStyle", typeof(bool), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(false));
            // The margin and size properties below get no usable default here; the default style
            // is expected to set them.
            ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            HeaderButtonContentMarginProperty = DependencyProperty.Register("HeaderButtonContentMargin", typeof(Thickness), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            HeaderButtonImageMarginProperty = DependencyProperty.Register("HeaderButtonImageMargin", typeof(Thickness), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            HeaderButtonPaddingProperty = DependencyProperty.Register("HeaderButtonPadding", typeof(Thickness), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            HeaderButtonMinHeightProperty = DependencyProperty.Register("HeaderButtonMinHeight", typeof(double), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            SubHeaderMarginProperty = DependencyProperty.Register("SubHeaderMargin", typeof(Thickness), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(null));
            // The header shows by default; Collapsed or Hidden hides it while Header keeps its
            // value.
            FlyoutHeaderVisibilityProperty = DependencyProperty.Register("FlyoutHeaderVisibility", typeof(Visibility), typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(Visibility.Visible));
            // Points the default style key at this type, so the theme style for this class is
            // looked up instead of the base control's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutLayout), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuFlyoutLayout)));
        }

        /// <summary>
        /// Gets or sets the visibility of the Header.
        /// </summary>
        public Visibility FlyoutHeaderVisibility
        {
            // The cast holds because the property is registered with type Visibility.
            get { return (Visibility)GetValue(FlyoutHeaderVisibilityProperty); }
            set { SetValue(FlyoutHeaderVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SubHeader margin.
        /// </summary>
        public Thickness SubHeaderMargin
        {
            get { return (Thickness)GetValue(SubHeaderMarginProperty); }
            set { SetValue(SubHeaderMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Header Button padding.
        /// </summary>
        public Thickness HeaderButtonPadding
        {
            get { return (Thickness)GetValue(HeaderButtonPaddingProperty); }
            set { SetValue(HeaderButtonPaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Header Button minimum height.
        /// </summary>
        public double HeaderButtonMinHeight
        {
            // The unboxing cast needs a double in the property value; any other boxed type here
            // throws InvalidCastException.
            get { return (double)GetValue(HeaderButtonMinHeightProperty); }
            set { SetValue(HeaderButtonMinHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the HeaderButtonImage margin.
        /// </summary>
        public Thickness HeaderButtonImageMargin
        {
            get { return (Thickness)GetValue(HeaderButtonImageMarginProperty); }
            set { SetValue(HeaderButtonImageMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the HeaderButtonContent margin.
        /// </summary>
        public Thickness HeaderButtonContentMargin
        {
            get { return (Thickness)GetValue(HeaderButtonContentMarginProperty); }
            set { SetValue(HeaderButtonContentMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Content margin.
        /// </summary>
        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the flag to indicate that the header font style has to be used.
        /// </summary>
        public bool UseHeaderFontStyle
        {
            get { return (bool)GetValue(UseHeaderFontStyleProperty); }
            set { SetValue(UseHeaderFontStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scroll position.
        /// </summary>
        public MelmedexHorizontalScrollPosition HorizontalScrollPosition
        {
            get { return (MelmedexHorizontalScrollPosition)GetValue(HorizontalScrollPositionProperty); }
            set { SetValue(HorizontalScrollPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical scroll position.
        /// </summary>
        public MelmedexVerticalScrollPosition VerticalScrollPosition
        {
            get { return (MelmedexVerticalScrollPosition)GetValue(VerticalScrollPositionProperty); }
            set { SetValue(VerticalScrollPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scroll bar visibility.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical scroll bar visibility.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        #region SubHeader Properties

        /// <summary>
        /// Gets or sets the SubHeader.
        /// </summary>
        public object SubHeader
        {
            // Any object is accepted; the SubHeaderTemplate or SubHeaderTemplateSelector decides
            // how it is drawn.
            get { return (object)GetValue(SubHeaderProperty); }
            set { SetValue(SubHeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SubHeader DataTemplate.
        /// </summary>
        public DataTemplate SubHeaderTemplate
        {
            get { return (DataTemplate)GetValue(SubHeaderTemplateProperty); }
            set { SetValue(SubHeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SubHeader DataTemplateSelector.
        /// </summary>
        public DataTemplateSelector SubHeaderTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(SubHeaderTemplateSelectorProperty); }
            set { SetValue(SubHeaderTemplateSelectorProperty, value); }
        }
        #endregion
    }
}
