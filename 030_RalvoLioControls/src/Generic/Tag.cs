/*
 * Registers attached properties of nine types on Tag: double, bool, int, Rect, ImageSource,
 * Thickness, Brush, CornerRadius and string. These let XAML or code store an extra value of that
 * type on any DependencyObject. Each Get and Set pair reads or writes through GetValue and
 * SetValue on the given object. The getters cast the stored object back to the registered type,
 * and a null object throws before any value is read.
 */
using System.Windows;
using System.Windows.Media;

namespace RalvoLio.Controls.Generic
{
    public class Tag : FrameworkElement
    {
        #region Dependency Properties

        /// <summary>
        /// The default is written as 0.0 because a boxed default must match the registered type,
        /// and an int literal would not match double.
        /// </summary>
        public static readonly DependencyProperty DoubleProperty =
            DependencyProperty.RegisterAttached("Double", typeof(double), typeof(Tag), new PropertyMetadata(0.0));

        public static readonly DependencyProperty BoolProperty =
            DependencyProperty.RegisterAttached("Bool", typeof(bool), typeof(Tag), new PropertyMetadata(false));

        public static readonly DependencyProperty IntProperty =
            DependencyProperty.RegisterAttached("Int", typeof(int), typeof(Tag), new PropertyMetadata(0));

        /// <summary>
        /// new Rect() has zero position and zero size, so an unset Rect reads back as 0,0,0,0
        /// rather than Rect.Empty.
        /// </summary>
        public static readonly DependencyProperty RectProperty =
            DependencyProperty.RegisterAttached("Rect", typeof(Rect), typeof(Tag), new PropertyMetadata(new Rect()));

        /// <summary>
        /// ImageSource and Brush default to null, so their getters return null on objects where
        /// nothing was set.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(Tag), new PropertyMetadata(null));

        public static readonly DependencyProperty ThicknessProperty =
            DependencyProperty.RegisterAttached("Thickness", typeof(Thickness), typeof(Tag), new PropertyMetadata(null));

        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.RegisterAttached("Brush", typeof(Brush), typeof(Tag), new PropertyMetadata(null));

        /// <summary>
        /// All four corners default to zero.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(Tag), new PropertyMetadata(new CornerRadius(0)));

        /// <summary>
        /// Defaults to an empty string, so GetString returns "" rather than null when the property
        /// was never set.
        /// </summary>
        public static readonly DependencyProperty StringProperty =
            DependencyProperty.RegisterAttached("String", typeof(string), typeof(Tag), new PropertyMetadata(string.Empty));

        public static double GetDouble(DependencyObject obj)
        {
            // Unboxes the stored value; on an object where nothing was set, this yields the
            // registered default of 0.0.
            return (double)obj.GetValue(DoubleProperty);
        }

        public static void SetDouble(DependencyObject obj, double value)
        {
            obj.SetValue(DoubleProperty, value);
        }

        public static bool GetBool(DependencyObject obj)
        {
            // Returns false for an object that never had the property set.
            return (bool)obj.GetValue(BoolProperty);
        }

        public static void SetBool(DependencyObject obj, bool value)
        {
            obj.SetValue(BoolProperty, value);
        }

        public static int GetInt(DependencyObject obj)
        {
            return (int)obj.GetValue(IntProperty);
        }

        public static void SetInt(DependencyObject obj, int value)
        {
            obj.SetValue(IntProperty, value);
        }

        public static Rect GetRect(DependencyObject obj)
        {
            return (Rect)obj.GetValue(RectProperty);
        }

        public static void SetRect(DependencyObject obj, Rect value)
        {
            obj.SetValue(RectProperty, value);
        }

        public static ImageSource GetImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageSourceProperty);
        }

        public static void SetImageSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageSourceProperty, value);
        }

        public static Thickness GetThickness(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(ThicknessProperty);
        }

        public static void SetThickness(DependencyObject obj, Thickness value)
        {
            obj.SetValue(ThicknessProperty, value);
        }

        public static Brush GetBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(BrushProperty);
        }

        public static void SetBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(BrushProperty, value);
        }

        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        public static string GetString(DependencyObject obj)
        {
            // The cast passes null through if null was explicitly set; otherwise an unset object
            // gives the empty default.
            return (string)obj.GetValue(StringProperty);
        }

        public static void SetString(DependencyObject obj, string value)
        {
            obj.SetValue(StringProperty, value);
        }

        #endregion
    }
}
