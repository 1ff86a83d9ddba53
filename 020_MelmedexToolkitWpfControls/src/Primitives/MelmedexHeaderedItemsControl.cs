using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    /// <summary>
    /// Headered items control whose header styling properties are shared with
    /// MelmedexHeaderedContentControl, so a style or inherited value set for one applies to the
    /// other under the same property identity.
    /// </summary>
    public class MelmedexHeaderedItemsControl : System.Windows.Controls.HeaderedItemsControl
    {
        /// <summary>
        /// Identifies the <see cref="HeaderBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderBrushProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderThicknessProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderFontFamily"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontFamilyProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderFontCapitals"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontCapitalsProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSizeProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontWeightProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty;

        /// <summary>
        /// Every header property is taken over with AddOwner rather than registered anew, which
        /// keeps a single dependency property per header setting across both control types.
        /// </summary>
        static MelmedexHeaderedItemsControl()
        {
            // AddOwner returns the same DependencyProperty instance, so this field and the content
            // control's field refer to one property and metadata defaults come from the original
            // registration.
            HeaderBackgroundProperty = MelmedexHeaderedContentControl.HeaderBackgroundProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderBorderBrushProperty = MelmedexHeaderedContentControl.HeaderBorderBrushProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderBorderThicknessProperty = MelmedexHeaderedContentControl.HeaderBorderThicknessProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderForegroundProperty = MelmedexHeaderedContentControl.HeaderForegroundProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderFontFamilyProperty = MelmedexHeaderedContentControl.HeaderFontFamilyProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderFontCapitalsProperty = MelmedexHeaderedContentControl.HeaderFontCapitalsProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderFontSizeProperty = MelmedexHeaderedContentControl.HeaderFontSizeProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderFontWeightProperty = MelmedexHeaderedContentControl.HeaderFontWeightProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            HeaderPaddingProperty = MelmedexHeaderedContentControl.HeaderPaddingProperty.AddOwner(typeof(MelmedexHeaderedItemsControl));
            // Points the default style key at this type so the theme looks up a template for this
            // control and not the base HeaderedItemsControl one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHeaderedItemsControl),
                                 new FrameworkPropertyMetadata(typeof(MelmedexHeaderedItemsControl)));
        }       
        
        /// <summary>
        /// A FontFamily property which specifies the preferred font family to display in the header.
        /// </summary>
        public FontFamily HeaderFontFamily
        {
            // Reading through the content control's field is equivalent to using
            // HeaderFontFamilyProperty here, because AddOwner returned that same property
            // instance.
            get => (FontFamily)GetValue(MelmedexHeaderedContentControl.HeaderFontFamilyProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderFontFamilyProperty, value);
        }

        /// <summary>
        /// A FontCapitals property which specifies the preferred capitals variant to display in the header.
        /// </summary>
        public FontCapitals HeaderFontCapitals
        {
            get => (FontCapitals)GetValue(MelmedexHeaderedContentControl.HeaderFontCapitalsProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderFontCapitalsProperty, value);
        }

        /// <summary>
        /// A double property which specifies the preferred size font to display in the header.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double HeaderFontSize
        {
            // LengthConverter on the property lets markup supply the size as a number or as a
            // value with units.
            get => (double)GetValue(MelmedexHeaderedContentControl.HeaderFontSizeProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderFontSizeProperty, value);
        }

        /// <summary>
        /// A <see cref="Brush"/> property which is used to fill the background of the header of the contol.
        /// </summary>
        public Brush HeaderBackground
        {
            get => (Brush)GetValue(MelmedexHeaderedContentControl.HeaderBackgroundProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderBackgroundProperty, value);
        }

        /// <summary>
        /// The <see cref="Brush"/> that specifies the color of the header border.
        /// </summary>
        public Brush HeaderBorderBrush
        {
            get => (Brush)GetValue(MelmedexHeaderedContentControl.HeaderBorderBrushProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderBorderBrushProperty, value);
        }

        /// <summary>
        /// The <see cref="Thickness"/> that specifies the width between the header border and the content.
        /// </summary>
        public Thickness HeaderBorderThickness
        {
            // Getters cast directly, so the registered value type on the content control must stay
            // Thickness or these casts will throw.
            get => (Thickness)GetValue(MelmedexHeaderedContentControl.HeaderBorderThicknessProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderBorderThicknessProperty, value);
        }

        /// <summary>
        /// The foreground color used in the header of the control.      
        /// </summary>
        public Brush HeaderForeground
        {
            get => (Brush)GetValue(MelmedexHeaderedContentControl.HeaderForegroundProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderForegroundProperty, value);
        }

        /// <summary>
        /// A <see cref="FontWeight"/> property which specifies the degree of font weight to apply to the header content.
        /// </summary>
        public FontWeight HeaderFontWeight
        {
            get => (FontWeight)GetValue(MelmedexHeaderedContentControl.HeaderFontWeightProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderFontWeightProperty, value);
        }

        /// <summary>
        /// A <see cref="Thickness"/> property which specifies the amount of padding between the edges of the control header and its content.
        /// </summary>
        public Thickness HeaderPadding
        {
            get => (Thickness)GetValue(MelmedexHeaderedContentControl.HeaderPaddingProperty);
            set => SetValue(MelmedexHeaderedContentControl.HeaderPaddingProperty, value);
        }
    }
}
