/*
 * Holds a color picker's Color, thumb size and a byte Offset as dependency properties, with no
 * code here reacting to their changes. Color defaults to white and binds two-way by default,
 * ThumbSize defaults to 14 and Offset to 255.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    public class MelmedexRedGreenBluePicker : Control
    {
        public static readonly DependencyProperty ColorProperty;

        public static readonly DependencyProperty ThumbSizeProperty;

        public static readonly DependencyProperty OffsetProperty;

        public byte Offset
        {
            get => (byte)GetValue(OffsetProperty);
            set => SetValue(OffsetProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double ThumbSize
        {
            get => (double)GetValue(ThumbSizeProperty);
            set => SetValue(ThumbSizeProperty, value);
        }

        /// <summary>
        /// Overriding the default style key makes WPF pick this control's theme style by its own
        /// type rather than Control's.
        /// </summary>
        static MelmedexRedGreenBluePicker()
        {
            ColorProperty = DependencyProperty.Register(nameof(Color), typeof(Color), typeof(MelmedexRedGreenBluePicker), new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            ThumbSizeProperty = DependencyProperty.Register(nameof(ThumbSize), typeof(double), typeof(MelmedexRedGreenBluePicker), new PropertyMetadata(14.0));
            OffsetProperty = DependencyProperty.Register(nameof(Offset), typeof(byte), typeof(MelmedexRedGreenBluePicker), new PropertyMetadata(byte.MaxValue));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRedGreenBluePicker), new FrameworkPropertyMetadata(typeof(MelmedexRedGreenBluePicker)));
        }
    }
}
