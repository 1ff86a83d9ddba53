/*
 * Holds WPF helpers for XAML: extension methods that walk the visual tree or test layout
 * containment, plus value and multi-value converters for arithmetic on bound numbers, hexagon
 * geometry, null tests, style merging, rectangle union and equality. Each converter works only on
 * the values one binding hands it and keeps no state between calls, except that IsNullConverter
 * returns its two settable properties. Numeric converters parse with the invariant culture, so a
 * string such as "1.5" reads the same in every locale. The converters that return a computed
 * result throw NotSupportedException from ConvertBack; AddConverter and SubtractConverter invert
 * their arithmetic there instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace RalvoLio
{
    internal static class Extensions
    {
        /// <summary>
        /// Walks up the visual tree and returns the nearest ancestor assignable to T, or null at
        /// the root; the child itself is never tested, so calling it on a T skips that element.
        /// </summary>
        public static T FindParent<T>(this DependencyObject child) where T : class
        {
            if (child == null)
            {
                return null;
            }

            DependencyObject parent = VisualTreeHelper.GetParent(child);
            if (parent == null)
            {
                return null;
            }

            if (parent is T result)
            {
                return result;
            }

            return FindParent<T>(parent);
        }

        /// <summary>
        /// Searches depth-first in child order and returns the first descendant assignable to T,
        /// testing each child before descending into it; the parent itself is not tested, and null
        /// comes back when nothing matches.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent) where T : class
        {
            if (parent == null) { return null; }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (!(child is T typedChild)) { typedChild = child.FindChild<T>(); }

                if (typedChild != null)
                {
                    return typedChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the other element's top-left and bottom-right corners into this element's
        /// coordinates and checks both against the box from zero to ActualWidth and ActualHeight.
        /// TransformToVisual needs the two elements to share a visual ancestor. Only those two
        /// corners are tested, so the result assumes the transform keeps their order.
        /// </summary>
        public static bool Encloses(this FrameworkElement element, FrameworkElement other)
        {
            GeneralTransform transformToOther = other.TransformToVisual(element);
            Point otherTopLeft = transformToOther.Transform(new Point(0, 0));
            Point otherSize = transformToOther.Transform(
                new Point(other.ActualWidth, other.ActualHeight));

            return otherTopLeft.X >= 0 && otherTopLeft.Y >= 0 &&
                    otherSize.X <= element.ActualWidth && otherSize.Y <= element.ActualHeight;
        }
    }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    /// <summary>
    /// Adds the converter parameter to the bound number and subtracts it again on the way back, so
    /// a two-way binding round-trips; a null bound value counts as 0.
    /// </summary>
    public class AddConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double value1 = value == null ? 0.0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double value2 = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);

            return value1 + value2;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double value1 = value == null ? 0.0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double value2 = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);

            return value1 - value2;
        }
    }

    /// <summary>
    /// Mirror of AddConverter: the parameter is subtracted going to the target and added back going
    /// to the source, with a null bound value treated as 0.
    /// </summary>
    public class SubtractConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double value1 = value == null ? 0.0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double value2 = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);

            return value1 - value2;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double value1 = value == null ? 0.0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double value2 = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);

            return value1 + value2;
        }
    }

    /// <summary>
    /// Expects values as the available width, a Thickness whose Left side is used as the margin,
    /// and a maximum point size. It builds six hexagon vertices at 60-degree steps, shifted so the
    /// shape starts at the origin. For width 100, margin 5 and size 10, the radius is (100 - 20) /
    /// 2 = 40, x spans 0 to 80 and y spans 0 to about 69.28.
    /// </summary>
    public class RecumbantPolygonPointsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double actualWidth = System.Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
            // Any value that is not a Thickness gives a margin of 0 rather than failing.
            double margin = values[1] is Thickness thickness ? thickness.Left : 0d;
            double maxPointSize = System.Convert.ToDouble(values[2], CultureInfo.InvariantCulture);

            const double Deg60 = Math.PI / 3;

            double radiusEastOrWest = (actualWidth - (margin * 2 + maxPointSize)) / 2;
            // The vertical half-extent of a hexagon with a vertex pointing east is the radius
            // times sin 60°, about 0.866 of the horizontal one, and is used only to move the top
            // vertices onto y = 0.
            double radiusNorthOrSouth = Math.Sin(Deg60) * radiusEastOrWest;

            double offsetX = radiusEastOrWest;
            double offsetY = radiusNorthOrSouth;

            var points = new PointCollection();
            for (int i = 0; i < 6; i++)
            {
                points.Add(new Point(x: Math.Cos(i * Deg60) * radiusEastOrWest + offsetX,
                    y: Math.Sin(i * Deg60) * radiusEastOrWest + offsetY));
            }

            return points;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The values handed back for both cases can be set from XAML; by default the converter yields
    /// true for null and false otherwise.
    /// </summary>
    public class IsNullConverter : IValueConverter
    {
        public object ReturnValueIfNull { get; set; }
        public object ReturnValueInNotNull { get; set; }

        public IsNullConverter()
        {
            ReturnValueIfNull = true;
            ReturnValueInNotNull = false;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isNull = value == null;

            // An empty string is treated like null, so bound text that has been cleared counts as
            // null too.
            if(value is string)
            {
                isNull = string.IsNullOrEmpty(value as string);
            }

            if (!isNull)
            {
                return ReturnValueInNotNull;
            }
            else
            {
                return ReturnValueIfNull;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Builds a new Style holding the setters and then the triggers of each Style input, in binding
    /// order; inputs that are not a Style, including unset values, are ignored. A later setter for
    /// the same property comes after an earlier one.
    /// </summary>
    public class MergedStylesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var styles = values.Where(v => v is Style).Cast<Style>().ToList();

            var d = new Style();
            foreach (Style style in styles)
            {
                foreach (SetterBase setter in style.Setters)
                {
                    d.Setters.Add(setter);
                }
                foreach (TriggerBase trigger in style.Triggers)
                {
                    d.Triggers.Add(trigger);
                }
            }
            return d;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Unset inputs are skipped before conversion; with none left the result is 0, otherwise the
    /// largest remaining value. A null input converts to 0 and takes part in the comparison.
    /// </summary>
    public class MaxOfDoublesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            IEnumerable<double> doubles = values
                .Where(v => v != DependencyProperty.UnsetValue)
                .Select(v => System.Convert.ToDouble(v, CultureInfo.InvariantCulture));

            if (!doubles.Any())
            {
                return 0d;
            }

            // Starting from double.MinValue means any real input, even a negative one, replaces
            // the seed.
            double max = double.MinValue;
            foreach (var d in doubles)
            {
                max = Math.Max(max, d);
            }

            return max;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Multiplies every set input, so with no set inputs the empty product 1 is returned, and a
    /// single zero makes the result 0.
    /// </summary>
    public class MultiplyDoublesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            IEnumerable<double> doubles = values
                .Where(v => v != DependencyProperty.UnsetValue)
                .Select(v => System.Convert.ToDouble(v, CultureInfo.InvariantCulture));

            double result = 1;
            foreach (var d in doubles)
            {
                result *= d;
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Reads only the first two values as the legs of a right triangle: legs 3 and 4 give 5. A null
    /// or unset entry anywhere in the array returns 0 instead of converting.
    /// </summary>
    public class HypotenuseConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Any(v => v == null || v == DependencyProperty.UnsetValue))
            {
                return 0d;
            }

            var d1 = System.Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
            var d2 = System.Convert.ToDouble(values[1], CultureInfo.InvariantCulture);

            var result = Math.Sqrt((d1 * d1) + (d2 * d2));
            // A NaN leg makes the root NaN, which is reported as 0 so the bound layout value stays
            // a real number.
            if (double.IsNaN(result)) return 0d;

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Returns the smallest Rect covering all Rect inputs, ignoring any other value; with no Rect
    /// inputs the result stays Rect.Empty.
    /// </summary>
    public class EncloseRectsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var rects = values.Where(v => v is Rect).Cast<Rect>();
            var result = Rect.Empty;
            foreach (var rect in rects)
            {
                // Rect is a struct and Union changes the local copy in place; uniting Rect.Empty
                // with the first rectangle yields that rectangle.
                result.Union(rect);
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Returns true only when every value after the first matches the first; a single value or an
    /// empty array gives false.
    /// </summary>
    public class AreAllEqualConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool value;
            if (values.Length > 1)
            {
                // Each later value is compared only to the first, never to its neighbour, so the
                // result is true only when all of them match that first value.
                var first = values.First();

                // Two enumerables are compared item by item unless both are empty; otherwise,
                // including two empty collections, the comparison falls back to object.Equals.
                value = values.Skip(1)
                    .All(v =>
                        v is System.Collections.IEnumerable && first is System.Collections.IEnumerable &&
                        ((v as System.Collections.IEnumerable).Cast<object>().Any() ||
                         (first as System.Collections.IEnumerable).Cast<object>().Any()) ?
                             (v as System.Collections.IEnumerable).Cast<object>().SequenceEqual((first as System.Collections.IEnumerable).Cast<object>()) :
                             object.Equals(v, values.First())
                    );
            }
            else
            {
                value = false;
            }
            return value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>This control supplies image resources as StaticResources where the image resources need to be available at design time.
    /// In designer are all contained child elements treadet as children of this control. This will provid the elements the image resources e.g. Expander. </summary>
    public class ImageResourceScope : UserControl
    {
        /// <summary>Constructor loads the image resources. </summary>
        public ImageResourceScope()
        {
            // If the dictionary cannot be found, the FileNotFoundException is swallowed and the
            // control keeps its default resources, so its children simply miss the image resources
            // instead of failing to construct.
            try
            {
                Resources = new ResourceDictionary() { Source = new Uri("pack://application:,,,/RalvoLio.Styles.Immersive;component/Resources/ImageResources.xaml") };
            }
            catch (System.IO.FileNotFoundException) { }
        }
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
