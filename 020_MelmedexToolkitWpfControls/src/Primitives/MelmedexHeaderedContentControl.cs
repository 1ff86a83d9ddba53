using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    /// <summary>
    /// Headered content control with the header styling properties the toolkit's headered controls share
    /// (<see cref="MelmedexHeaderedItemsControl"/> takes them over with AddOwner).
    /// </summary>
    public class MelmedexHeaderedContentControl : HeaderedContentControl
    {
        /// <summary>
        /// Identifies the <see cref="HeaderBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register(nameof(HeaderBackground), typeof(Brush), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderBrushProperty =
            DependencyProperty.Register(nameof(HeaderBorderBrush), typeof(Brush), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderThicknessProperty =
            DependencyProperty.Register(nameof(HeaderBorderThickness), typeof(Thickness), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty =
            DependencyProperty.Register(nameof(HeaderForeground), typeof(Brush), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderFontFamily"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontFamilyProperty =
            DependencyProperty.Register(nameof(HeaderFontFamily), typeof(FontFamily), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderFontCapitals"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontCapitalsProperty =
            DependencyProperty.Register(nameof(HeaderFontCapitals), typeof(FontCapitals), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(FontCapitals.Normal, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSizeProperty =
            DependencyProperty.Register(nameof(HeaderFontSize), typeof(double), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontWeightProperty =
            DependencyProperty.Register(nameof(HeaderFontWeight), typeof(FontWeight), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(FontWeights.Normal, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="HeaderPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty =
            DependencyProperty.Register(nameof(HeaderPadding), typeof(Thickness), typeof(MelmedexHeaderedContentControl), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.Inherits));

        static MelmedexHeaderedContentControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHeaderedContentControl),
                new FrameworkPropertyMetadata(typeof(MelmedexHeaderedContentControl)));
        }

        /// <summary>
        /// A <see cref="Brush"/> that fills the background of the header.
        /// </summary>
        public Brush HeaderBackground
        {
            get => (Brush)GetValue(HeaderBackgroundProperty);
            set => SetValue(HeaderBackgroundProperty, value);
        }

        /// <summary>
        /// The <see cref="Brush"/> of the header border.
        /// </summary>
        public Brush HeaderBorderBrush
        {
            get => (Brush)GetValue(HeaderBorderBrushProperty);
            set => SetValue(HeaderBorderBrushProperty, value);
        }

        /// <summary>
        /// The thickness of the header border.
        /// </summary>
        public Thickness HeaderBorderThickness
        {
            get => (Thickness)GetValue(HeaderBorderThicknessProperty);
            set => SetValue(HeaderBorderThicknessProperty, value);
        }

        /// <summary>
        /// The <see cref="Brush"/> of the header text.
        /// </summary>
        public Brush HeaderForeground
        {
            get => (Brush)GetValue(HeaderForegroundProperty);
            set => SetValue(HeaderForegroundProperty, value);
        }

        /// <summary>
        /// The font family of the header.
        /// </summary>
        public FontFamily HeaderFontFamily
        {
            get => (FontFamily)GetValue(HeaderFontFamilyProperty);
            set => SetValue(HeaderFontFamilyProperty, value);
        }

        /// <summary>
        /// The capitals variant of the header font.
        /// </summary>
        public FontCapitals HeaderFontCapitals
        {
            get => (FontCapitals)GetValue(HeaderFontCapitalsProperty);
            set => SetValue(HeaderFontCapitalsProperty, value);
        }

        /// <summary>
        /// The font size of the header.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double HeaderFontSize
        {
            get => (double)GetValue(HeaderFontSizeProperty);
            set => SetValue(HeaderFontSizeProperty, value);
        }

        /// <summary>
        /// The font weight of the header.
        /// </summary>
        public FontWeight HeaderFontWeight
        {
            get => (FontWeight)GetValue(HeaderFontWeightProperty);
            set => SetValue(HeaderFontWeightProperty, value);
        }

        /// <summary>
        /// The padding around the header.
        /// </summary>
        public Thickness HeaderPadding
        {
            get => (Thickness)GetValue(HeaderPaddingProperty);
            set => SetValue(HeaderPaddingProperty, value);
        }
    }
}
