using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a standard ToolTip layout that can optionally display iconography and footer content.
    /// </summary>
    public class MelmedexToolTipLayout : MelmedexHeaderedContentControl
    {
        /// <summary>
        /// Default for ImagePosition, so the image docks to the left of the text unless a style or
        /// caller sets another Dock value.
        /// </summary>
        private const Dock DefaultImagePosition = Dock.Left;

        /// <summary>
        /// Default for ImageSize, in device-independent units. ImageSizeConstraint decides whether
        /// it limits the width, the height or both.
        /// </summary>
        private const double DefaultImageSize = 28;

        /// <summary>Identifies the <seealso cref="ContentMargin"/> dependency property.</summary>
        public static readonly DependencyProperty ContentMarginProperty =
            DependencyProperty.Register(
                "ContentMargin", typeof(Thickness), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="Footer"/> dependency property.</summary>
        public static readonly DependencyProperty FooterProperty =
            DependencyProperty.Register(
                "Footer", typeof(object), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null, FooterPropertyChanged));

        /// <summary>Identifies the <see cref="FooterTemplate"/> dependency property.</summary>
        public static readonly DependencyProperty FooterTemplateProperty =
            DependencyProperty.Register(
                "FooterTemplate", typeof(DataTemplate), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="FooterTemplateSelector"/> dependency property.</summary>
        public static readonly DependencyProperty FooterTemplateSelectorProperty =
            DependencyProperty.Register(
                "FooterTemplateSelector", typeof(DataTemplateSelector), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="ImageMargin"/> dependency property.</summary>
        public static readonly DependencyProperty ImageMarginProperty =
            DependencyProperty.Register(
                "ImageMargin", typeof(Thickness), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="ImagePosition"/> dependency property.</summary>
        public static readonly DependencyProperty ImagePositionProperty =
            DependencyProperty.Register(
                "ImagePosition", typeof(Dock), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(DefaultImagePosition));

        /// <summary>Identifies the <seealso cref="ImageSize"/> dependency property.</summary>
        public static readonly DependencyProperty ImageSizeProperty =
            DependencyProperty.Register(
                "ImageSize", typeof(double), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(DefaultImageSize));

        /// <summary>Identifies the <seealso cref="ImageSizeConstraint"/> dependency property.</summary>
        public static readonly DependencyProperty ImageSizeConstraintProperty =
            DependencyProperty.Register(
                "ImageSizeConstraint", typeof(MelmedexImageSizeConstraint), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(MelmedexImageSizeConstraint.WidthAndHeight));

        /// <summary>Identifies the <seealso cref="ImageSource"/> dependency property.</summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(
                "ImageSource", typeof(ImageSource), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// HasImage keeps its base value of false. Its real value comes only from the coerce
        /// callback. That callback runs only when CoerceValue is called, which OnPropertyChanged
        /// does when ImageSource or ImageResourceKey changes. A new input to HasImage therefore
        /// needs its own CoerceValue call there.
        /// </summary>
        private static readonly DependencyPropertyKey HasImagePropertyKey =
            DependencyProperty.RegisterReadOnly(
                "HasImage", typeof(bool), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(false, null, HasImagePropertyCoerceValue));

        /// <summary>Identifies the <see cref="HasImage"/> dependency property.</summary>
        public static readonly DependencyProperty HasImageProperty = HasImagePropertyKey.DependencyProperty;

        /// <summary>Identifies the <see cref="HasFooter"/> dependency property.</summary>
        public static readonly DependencyPropertyKey HasFooterPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "HasFooter", typeof(bool), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(false, null, HasFooterPropertyCoerceValue));

        /// <summary>Identifies the <see cref="ImageResourceKey"/> dependency property.</summary>
        public static readonly DependencyProperty ImageResourceKeyProperty =
            DependencyProperty.Register(
                "ImageResourceKey", typeof(object), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="ImageStretch"/> dependency property.</summary>
        public static readonly DependencyProperty ImageStretchProperty =
            DependencyProperty.Register(
                "ImageStretch", typeof(Stretch), typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(Stretch.Uniform));

        /// <summary>Identifies the <seealso cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(
                "CornerRadius", typeof(CornerRadius), typeof(MelmedexToolTipLayout),
            new FrameworkPropertyMetadata((default(CornerRadius))));

        /// <summary>
        /// Points default style lookup at this type, so the theme style keyed by
        /// MelmedexToolTipLayout applies instead of the one registered for the base class.
        /// </summary>
        static MelmedexToolTipLayout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexToolTipLayout),
                new FrameworkPropertyMetadata(typeof(MelmedexToolTipLayout)));
        }

        /// <summary>
        /// Gets or sets the DataTemplate to use to display the <see cref="Footer"/> property.
        /// It is only used when the <see cref="Footer"/> is not a UIElement.
        /// </summary>
        public DataTemplate FooterTemplate
        {
            get => (DataTemplate)GetValue(FooterTemplateProperty);
            set => SetValue(FooterTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets a template selector to use to select the templates to display the <see cref="Footer"/> property.
        /// </summary>
        public DataTemplateSelector FooterTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(FooterTemplateSelectorProperty);
            set => SetValue(FooterTemplateSelectorProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Melmedex.Toolkit.Wpf.Controls.MelmedexControl"/> border radius.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets a <see cref="MelmedexImageSizeConstraint"/> value to use for the tooltip image.
        /// </summary>
        public MelmedexImageSizeConstraint ImageSizeConstraint
        {
            get => (MelmedexImageSizeConstraint)GetValue(ImageSizeConstraintProperty);
            set => SetValue(ImageSizeConstraintProperty, value);
        }

        /// <summary>
        /// Gets or sets an <see cref="Thickness"/> value to use for the content margin.
        /// </summary>
        public Thickness ContentMargin
        {
            get => (Thickness)GetValue(ContentMarginProperty);
            set => SetValue(ContentMarginProperty, value);
        }

        /// <summary>
        /// Gets or sets the content at the footer of MelmedexToolTip.
        /// </summary>
        public object Footer
        {
            get => GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }

        /// <summary>
        /// Gets or sets an <see cref="Thickness"/> value to use for the image margin.
        /// </summary>
        public Thickness ImageMargin
        {
            get => (Thickness)GetValue(ImageMarginProperty);
            set => SetValue(ImageMarginProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Melmedex.Toolkit.Wpf.Controls.MelmedexImage"/> position within the layout.
        /// </summary>
        public Dock ImagePosition
        {
            get => (Dock)GetValue(ImagePositionProperty);
            set => SetValue(ImagePositionProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="double"/> value to use for the image size. The final size will be
        /// constraint by the <seealso cref="ImageSizeConstraint"/> property.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double ImageSize
        {
            get => (double)GetValue(ImageSizeProperty);
            set => SetValue(ImageSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="ImageSource"/> to display as an image for a tooltip.
        /// </summary>
        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets a resource key pointing to an image for a tooltip.
        /// </summary>
        public object ImageResourceKey
        {
            get => GetValue(ImageResourceKeyProperty);
            set => SetValue(ImageResourceKeyProperty, value);
        }

        /// <summary>
        /// Gets or sets how an image will be resized to fit its allocated space.
        /// </summary>
        public Stretch ImageStretch
        {
            get => (Stretch)GetValue(ImageStretchProperty);
            set => SetValue(ImageStretchProperty, value);
        }

        /// <summary>
        /// Gets a value that indicates whether <see cref="Footer"/> property has been set.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has footer; otherwise, <c>false</c>.
        /// </value>
        public bool HasFooter => (bool)GetValue(HasFooterPropertyKey.DependencyProperty);

        /// <summary>
        /// Gets a value that indicates whether the <see cref="ImageSource"/> or <see cref="ImageResourceKey"/> property have been set.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has image; otherwise, <c>false</c>.
        /// </value>
        public bool HasImage => (bool)GetValue(HasImageProperty);

        /// <summary>
        /// Ignores baseValue and derives the flag from either image input. If the object is not a
        /// MelmedexToolTipLayout, both null-conditional reads give null and the result is false.
        /// </summary>
        private static object HasImagePropertyCoerceValue(DependencyObject dependencyObject, object baseValue)
        {
            var layout = dependencyObject as MelmedexToolTipLayout;
            return layout?.ImageSource != null || layout?.ImageResourceKey != null;
        }

        /// <summary>
        /// Footer has its own change callback, so HasFooter is re-coerced here. The image flag is
        /// re-coerced in OnPropertyChanged instead, because the image properties have no callback.
        /// </summary>
        private static void FooterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(HasFooterPropertyKey.DependencyProperty);
        }

        /// <summary>
        /// Any non-null Footer counts as a footer, whatever it renders. FooterTemplate and
        /// FooterTemplateSelector play no part in the result.
        /// </summary>
        private static object HasFooterPropertyCoerceValue(DependencyObject dependencyObject, object baseValue)
        {
            var layout = dependencyObject as MelmedexToolTipLayout;
            return layout?.Footer != null;
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Re-coerces HasImage before base.OnPropertyChanged runs, so the base handling of this
            // same change already sees the updated flag.
            if (e.Property == ImageResourceKeyProperty || e.Property == ImageSourceProperty)
            {
                CoerceValue(HasImageProperty);
            }

            // If one of these properties have changed, then we want to update the UI to reflect the new state
            if (e.Property == ContentProperty || e.Property == ContentTemplateProperty
                                              || e.Property == ContentTemplateSelectorProperty ||
                                              e.Property == HeaderProperty
                                              || e.Property == HeaderTemplateProperty
                                              || e.Property == HeaderTemplateSelectorProperty ||
                                              e.Property == FooterProperty
                                              || e.Property == FooterTemplateProperty
                                              || e.Property == FooterTemplateSelectorProperty ||
                                              e.Property == ImageSourceProperty
                                              || e.Property == ImageResourceKeyProperty)
            {
                // Each of these properties can change the desired size, so a new measure pass is
                // forced. Otherwise the popup could keep a size computed for the previous content.
                InvalidateMeasure();
            }

            // Keep this call. The base implementation invokes the registered change callbacks,
            // including FooterPropertyChanged. Without it HasFooter would stop updating.
            base.OnPropertyChanged(e);
        }
    }
}
