using System;
using System.Globalization;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// The collaboration control's multi-binding form of <see cref="ImageCloneConverter"/>: the values are the
    /// reviewer and its image (in that order), the parameter says whether the image is shown in a flyout.
    /// The result is a copy of the image.
    /// </summary>
    public class ReviewerImageCloneConverter : IMultiValueConverter
    {
        /// <summary>
        /// A copy of the second value (the reviewer's image); null when it is missing.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2)
                return null;
            return ImageCloneConverter.Clone(values[1]);
        }

        /// <summary>
        /// A copy does not convert back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
