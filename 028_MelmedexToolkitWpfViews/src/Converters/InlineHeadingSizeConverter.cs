/*
 * Resolves an inline heading size to a font size resource from the running application's
 * resources. Big uses the first heading size key, while Normal and Small share the second.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Styles.ResourceKeys;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Implements the inline header font size converter.
    /// </summary>
    public class InlineHeadingSizeConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is InlineHeadingSize)
                {
                    switch ((InlineHeadingSize)value)
                    {
                        case InlineHeadingSize.Big:
                            // FindResource searches the application's resources, including merged
                            // dictionaries, and throws when the key is absent.
                            return Application.Current.FindResource(LengthKeys.ControlGuideHeading1FontSizeKey);
                        case InlineHeadingSize.Normal:
                        case InlineHeadingSize.Small:
                            return Application.Current.FindResource(LengthKeys.ControlGuideHeading2FontSizeKey);
                    }
                }

                // A value that is not a heading size, or an enum value outside the three cases,
                // returns null.
                return null;
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
                // A missing resource key gives UnsetValue, which the binding treats as no value,
                // so it uses its FallbackValue or the property's default.
                return DependencyProperty.UnsetValue;
            }
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
