/*
 * Maps the options-layer reviewing mode to the toolkit control's reviewing mode for WPF bindings,
 * and back again, member by member. Both directions are lenient: anything they do not recognise,
 * null included, becomes None instead of throwing, so a binding always gets a valid enum value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionReviewingMode"/> to <see cref="MelmedexReviewingMode"/>.
    /// </summary>
    public class OptionReviewingModeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The pattern match fails for null, for boxed values of other enums and for other
            // types. All of these fall through to the None return below.
            if (value is OptionReviewingMode optionReviewingMode)
            {
                switch (optionReviewingMode)
                {
                    case OptionReviewingMode.Error:
                        return MelmedexReviewingMode.Error;
                    case OptionReviewingMode.Warning:
                        return MelmedexReviewingMode.Warning;
                    case OptionReviewingMode.Highlight:
                        return MelmedexReviewingMode.Highlight;
                    // None shares the default label, so a number outside the declared members,
                    // such as a cast integer, also yields MelmedexReviewingMode.None.
                    case OptionReviewingMode.None:
                    default:
                        return MelmedexReviewingMode.None;
                }
            }

            return MelmedexReviewingMode.None;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Mirror of Convert: toolkit Highlight comes back as OptionReviewingMode.Highlight,
            // and null from the target yields OptionReviewingMode.None.
            if (value is MelmedexReviewingMode toolkitReviewingMode)
            {
                switch (toolkitReviewingMode)
                {
                    case MelmedexReviewingMode.Error:
                        return OptionReviewingMode.Error;
                    case MelmedexReviewingMode.Warning:
                        return OptionReviewingMode.Warning;
                    case MelmedexReviewingMode.Highlight:
                        return OptionReviewingMode.Highlight;
                    case MelmedexReviewingMode.None:
                    default:
                        return OptionReviewingMode.None;
                }
            }

            return OptionReviewingMode.None;
        }
    }
}
