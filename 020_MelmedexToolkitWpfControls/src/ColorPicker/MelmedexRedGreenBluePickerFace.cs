/*
 * Renders one face of an RGB color cube as a bitmap sized to the control. A face definition holds
 * three functions mapping a point in the unit square to red, green and blue bytes, plus
 * GetPosition mapping a color back to a point on that face. The control recomputes its read-only
 * Source whenever its rendered size or FaceDefinition changes, sampling every pixel through those
 * functions; until it has a positive size, Source is null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    public class MelmedexRedGreenBluePickerFace : Control
    {
        private static readonly DependencyPropertyKey SourcePropertyKey;

        public static readonly DependencyProperty SourceProperty;

        public static readonly DependencyProperty FaceDefinitionProperty;

        public MelmedexRedGreenBluePickerFaceDefinition FaceDefinition
        {
            get => (MelmedexRedGreenBluePickerFaceDefinition)GetValue(FaceDefinitionProperty);
            set => SetValue(FaceDefinitionProperty, value);
        }

        public ImageSource Source => (ImageSource)GetValue(SourceProperty);

        static MelmedexRedGreenBluePickerFace()
        {
            SourcePropertyKey = DependencyProperty.RegisterReadOnly(nameof(Source), typeof(ImageSource), typeof(MelmedexRedGreenBluePickerFace), new FrameworkPropertyMetadata(null, null, SourcePropertyCoerceValue));
            SourceProperty = SourcePropertyKey.DependencyProperty;
            FaceDefinitionProperty = DependencyProperty.Register(nameof(FaceDefinition), typeof(MelmedexRedGreenBluePickerFaceDefinition), typeof(MelmedexRedGreenBluePickerFace), new PropertyMetadata(MelmedexRedGreenBluePickerFaceDefinition.Front, FaceDefinitionPropertyChanged));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRedGreenBluePickerFace), new FrameworkPropertyMetadata(typeof(MelmedexRedGreenBluePickerFace)));
        }

        private static void FaceDefinitionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(SourceProperty);
        }

        /// <summary>
        /// Returns null while either side is zero, since the bitmap cannot be built with a zero
        /// dimension. It runs only through CoerceValue, from FaceDefinitionPropertyChanged and
        /// OnPropertyChanged.
        /// </summary>
        private static object SourcePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexRedGreenBluePickerFace face && face.ActualWidth.IsGreaterThan(0.0) && face.ActualHeight.IsGreaterThan(0.0))
            {
                return face.FaceDefinition.GetImage(new Size(face.ActualWidth, face.ActualHeight));
            }

            return null;
        }

        /// <summary>
        /// Every resize re-renders the whole image pixel by pixel.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == ActualWidthProperty || e.Property == ActualHeightProperty)
            {
                CoerceValue(SourceProperty);
            }

            base.OnPropertyChanged(e);
        }
    }

    /// <summary>
    /// A default instance has null functions, which GetImage rejects.
    /// </summary>
    public struct MelmedexRedGreenBluePickerFaceDefinition
    {
        public Func<Point, byte> GetRedComponent { get; set; }

        public Func<Point, byte> GetGreenComponent { get; set; }

        public Func<Point, byte> GetBlueComponent { get; set; }

        public Func<Color, Point> GetPosition { get; set; }

        /// <summary>
        /// Red is fixed at 255, green follows x and blue follows y; GetPosition inverts that, so G
        /// 128 and B 64 map to about (0.50, 0.25).
        /// </summary>
        public static readonly MelmedexRedGreenBluePickerFaceDefinition Top = new MelmedexRedGreenBluePickerFaceDefinition
        {
            GetRedComponent = (Point p) => 255,
            GetGreenComponent = (Point p) => ScaleByte(p.X),
            GetBlueComponent = (Point p) => ScaleByte((double)p.Y),
            GetPosition = (Color c) => new Point(Convert.ToDouble(c.G) / Convert.ToDouble(byte.MaxValue), Convert.ToDouble(c.B) / Convert.ToDouble(byte.MaxValue))
        };

        /// <summary>
        /// Blue is fixed and red grows toward the top. The point (0.5, 0.25) gives R =
        /// round(191.25) = 191 and G = round(127.5) = 128. GetPosition maps R back to 1 − R/255, so
        /// R 255 lands on the top edge.
        /// </summary>
        public static readonly MelmedexRedGreenBluePickerFaceDefinition Front = new MelmedexRedGreenBluePickerFaceDefinition
        {
            GetRedComponent = (Point p) => ScaleByte(1.0 - p.Y),
            GetGreenComponent = (Point p) => ScaleByte(p.X),
            GetBlueComponent = (Point p) => 255,
            GetPosition = (Color c) => new Point(Convert.ToDouble(c.G) / Convert.ToDouble(byte.MaxValue), Convert.ToDouble(255.0 - (double)(int)c.R) / Convert.ToDouble(byte.MaxValue))
        };

        /// <summary>
        /// Green is fixed, red grows toward the top and blue toward the left; GetPosition inverts
        /// both the same way.
        /// </summary>
        public static readonly MelmedexRedGreenBluePickerFaceDefinition Right = new MelmedexRedGreenBluePickerFaceDefinition
        {
            GetRedComponent = (Point p) => ScaleByte(1.0 - p.Y),
            GetGreenComponent = (Point p) => 255,
            GetBlueComponent = (Point p) => ScaleByte(1.0 - p.X),
            GetPosition = (Color c) => new Point(Convert.ToDouble(255.0 - (double)(int)c.B) / Convert.ToDouble(byte.MaxValue), Convert.ToDouble(255.0 - (double)(int)c.R) / Convert.ToDouble(byte.MaxValue))
        };

        /// <summary>
        /// 0.5 × 255 = 127.5, which Math.Round takes to the even 128; ClipToRange bounds the result
        /// to 0..255 before Convert.ToByte, which throws outside that range.
        /// </summary>
        public static byte ScaleByte(double percent)
        {
            return Convert.ToByte(Math.Round(percent * 255.0).ClipToRange(0.0, 255.0));
        }

        /// <summary>
        /// Each pixel is sampled at its top-left corner divided by the exact size, so x never
        /// reaches 1: with width 256 the last column samples 0.996. Convert.ToInt32 rounds
        /// fractional sizes. Three-argument FromArgb gives opaque pixels, and the System.Drawing
        /// bitmap is disposed after conversion.
        /// </summary>
        public static BitmapSource GetImage(Size size, Func<Point, byte> red, Func<Point, byte> green, Func<Point, byte> blue)
        {
            int width = Convert.ToInt32(size.Width);
            int height = Convert.ToInt32(size.Height);
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Point point = new Point((double)x / size.Width, (double)y / size.Height);
                        byte redValue = red(point);
                        byte greenValue = green(point);
                        byte blueValue = blue(point);
                        System.Drawing.Color color = System.Drawing.Color.FromArgb(redValue, greenValue, blueValue);
                        bitmap.SetPixel(x, y, color);
                    }
                }
                return bitmap.ToImageSource();
            }
        }

        /// <summary>
        /// Only the three component functions are checked; GetPosition plays no part in drawing.
        /// </summary>
        public static BitmapSource GetImage(Size size, MelmedexRedGreenBluePickerFaceDefinition definition)
        {
            if (definition.GetRedComponent == null || definition.GetGreenComponent == null || definition.GetBlueComponent == null)
            {
                throw new InvalidOperationException("Incomplete face definition");
            }
            return GetImage(size, definition.GetRedComponent, definition.GetGreenComponent, definition.GetBlueComponent);
        }

        /// <summary>
        /// Being a struct, this definition reaches the static overload as a copy.
        /// </summary>
        public ImageSource GetImage(Size size)
        {
            return GetImage(size, this);
        }
    }
}
