/*
 * Headered layout control for a detail panel that adds a second header slot (SubHeader with its
 * template and template selector) and a set of appearance settings: scroll bar position and
 * visibility, margins, paddings, a minimum header button height, a header font switch and the
 * header's visibility. Every property is a plain dependency property with no change or coerce
 * callback, and the class reads none of them itself. They take effect only through a style or
 * template that binds to them. The static constructor points WPF at a style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Only adds properties to its headered base; no layout or input logic is overridden here.
    /// </summary>
    public class MelmedexHexagonClusterMenuDetailLayout : MelmedexHeaderedContentControl
    {
        /// <summary>
        /// SubHeader, SubHeaderTemplate and SubHeaderTemplateSelector follow the usual content,
        /// template and selector trio; all default to null and, unlike the menu items'
        /// DetailedContent trio, feed no derived has-content flag.
        /// </summary>
        public static readonly DependencyProperty SubHeaderProperty =
            DependencyProperty.Register("SubHeader", typeof(object),
            typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// SubHeaderTemplate Dependency Property
        /// </summary>
        public static readonly DependencyProperty SubHeaderTemplateProperty =
            DependencyProperty.Register("SubHeaderTemplate", typeof(DataTemplate),
            typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// SubHeaderTemplateSelector Dependency Property
        /// </summary>
        public static readonly DependencyProperty SubHeaderTemplateSelectorProperty =
            DependencyProperty.Register("SubHeaderTemplateSelector", typeof(DataTemplateSelector),
            typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to Bottom and, like VerticalScrollPosition below (default Right), is not tied
        /// to the matching ScrollBarVisibility property in this class; setting one does not change
        /// the other.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollPositionProperty = DependencyProperty.Register("HorizontalScrollPosition",
            typeof(MelmedexHorizontalScrollPosition), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(MelmedexHorizontalScrollPosition.Bottom));

        public static readonly DependencyProperty VerticalScrollPositionProperty = DependencyProperty.Register("VerticalScrollPosition",
            typeof(MelmedexVerticalScrollPosition), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(MelmedexVerticalScrollPosition.Right));

        /// <summary>
        /// Both scroll bar visibilities default to Disabled; passed to a ScrollViewer, Disabled
        /// gives the content only the viewport's size in that direction and allows no scrolling, so
        /// Auto or Visible must be set for long detail content to scroll.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register("HorizontalScrollBarVisibility",
            typeof(ScrollBarVisibility), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));

        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register("VerticalScrollBarVisibility",
            typeof(ScrollBarVisibility), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));

        /// <summary>
        /// Defaults to false; this switch has no effect in this class unless a template or trigger
        /// reads it.
        /// </summary>
        public static readonly DependencyProperty UseHeaderFontStyleProperty = DependencyProperty.Register("UseHeaderFontStyle",
            typeof(bool), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// ContentMargin, SubHeaderMargin and the HeaderButton properties below hold Thickness and
        /// double values for the template; none has a callback, validation or coercion here, so any
        /// value is stored as given, negative sizes included.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin",
            typeof(Thickness), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty HeaderButtonContentMarginProperty = DependencyProperty.Register("HeaderButtonContentMargin",
            typeof(Thickness), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty HeaderButtonImageMarginProperty = DependencyProperty.Register("HeaderButtonImageMargin",
            typeof(Thickness), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty HeaderButtonPaddingProperty = DependencyProperty.Register("HeaderButtonPadding",
            typeof(Thickness), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Read back as double by its wrapper; it is the only non-Thickness value among the header
        /// button settings.
        /// </summary>
        public static readonly DependencyProperty HeaderButtonMinHeightProperty = DependencyProperty.Register("HeaderButtonMinHeight",
            typeof(double), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SubHeaderMarginProperty = DependencyProperty.Register("SubHeaderMargin",
            typeof(Thickness), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to Visible; as a WPF Visibility, Collapsed removes the element from layout
        /// while Hidden keeps its space, if the template applies it to the header.
        /// </summary>
        public static readonly DependencyProperty DetailHeaderVisibilityProperty = DependencyProperty.Register("DetailHeaderVisibility",
            typeof(Visibility), typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(Visibility.Visible));

        static MelmedexHexagonClusterMenuDetailLayout()
        {
            // Makes WPF look up the default style keyed by this type rather than by the base
            // type's key, so the control's look comes from that style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuDetailLayout), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuDetailLayout)));
        }

        /// <summary>
        /// The CLR wrappers from here down only forward to GetValue and SetValue; XAML and bindings
        /// set the dependency properties directly and skip these setters, so any logic added to a
        /// setter would not run for them.
        /// </summary>
        public Visibility DetailHeaderVisibility
        {
            get
            {
                return (Visibility)GetValue(DetailHeaderVisibilityProperty);
            }
            set
            {
                SetValue(DetailHeaderVisibilityProperty, value);
            }
        }

        public Thickness SubHeaderMargin
        {
            get
            {
                return (Thickness)GetValue(SubHeaderMarginProperty);
            }
            set
            {
                SetValue(SubHeaderMarginProperty, value);
            }
        }

        public Thickness HeaderButtonPadding
        {
            get
            {
                return (Thickness)GetValue(HeaderButtonPaddingProperty);
            }
            set
            {
                SetValue(HeaderButtonPaddingProperty, value);
            }
        }

        public double HeaderButtonMinHeight
        {
            get
            {
                return (double)GetValue(HeaderButtonMinHeightProperty);
            }
            set
            {
                SetValue(HeaderButtonMinHeightProperty, value);
            }
        }

        public Thickness HeaderButtonImageMargin
        {
            get
            {
                return (Thickness)GetValue(HeaderButtonImageMarginProperty);
            }
            set
            {
                SetValue(HeaderButtonImageMarginProperty, value);
            }
        }

        public Thickness HeaderButtonContentMargin
        {
            get
            {
                return (Thickness)GetValue(HeaderButtonContentMarginProperty);
            }
            set
            {
                SetValue(HeaderButtonContentMarginProperty, value);
            }
        }

        public Thickness ContentMargin
        {
            get
            {
                return (Thickness)GetValue(ContentMarginProperty);
            }
            set
            {
                SetValue(ContentMarginProperty, value);
            }
        }

        public bool UseHeaderFontStyle
        {
            get
            {
                return (bool)GetValue(UseHeaderFontStyleProperty);
            }
            set
            {
                SetValue(UseHeaderFontStyleProperty, value);
            }
        }

        public MelmedexHorizontalScrollPosition HorizontalScrollPosition
        {
            get
            {
                return (MelmedexHorizontalScrollPosition)GetValue(HorizontalScrollPositionProperty);
            }
            set
            {
                SetValue(HorizontalScrollPositionProperty, value);
            }
        }

        public MelmedexVerticalScrollPosition VerticalScrollPosition
        {
            get
            {
                return (MelmedexVerticalScrollPosition)GetValue(VerticalScrollPositionProperty);
            }
            set
            {
                SetValue(VerticalScrollPositionProperty, value);
            }
        }

        /// <summary>
        /// Typed as System.Windows.Controls.ScrollBarVisibility so it can be bound straight to a
        /// ScrollViewer's matching property without conversion.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(HorizontalScrollBarVisibilityProperty, value);
            }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(VerticalScrollBarVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Stores any object, UI element or data, unchanged; how it is displayed is decided by
        /// whatever presents it together with SubHeaderTemplate or SubHeaderTemplateSelector.
        /// </summary>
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

        /// <summary>
        /// Nothing in this class calls this selector, unlike DetailedContentTemplateSelector on the
        /// menu items, which their coerce callback invokes.
        /// </summary>
        public DataTemplateSelector SubHeaderTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(SubHeaderTemplateSelectorProperty); }
            set { SetValue(SubHeaderTemplateSelectorProperty, value); }
        }
    }
}
