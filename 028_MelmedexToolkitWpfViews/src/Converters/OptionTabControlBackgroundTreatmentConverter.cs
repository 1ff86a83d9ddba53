/*
 * Maps the options-layer tab control background treatment to the toolkit's background treatment
 * for WPF bindings, and back. Windowed, Casing and Content map member to member. There is no
 * default in either direction: anything else throws NotImplementedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionTabControlBackgroundTreatment"/> to <see cref="MelmedexTabControlBackgroundTreatment"/>.
    /// </summary>
    public class OptionTabControlBackgroundTreatmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, a value of another type, or a member outside the three listed (such as a cast
            // out-of-range integer) is not mapped. It throws, either from the switch default or
            // from the final throw.
            if (value is OptionTabControlBackgroundTreatment treatment)
            {
                switch (treatment)
                {
                    case OptionTabControlBackgroundTreatment.Windowed:
                        return MelmedexTabControlBackgroundTreatment.Windowed;
                    case OptionTabControlBackgroundTreatment.Casing:
                        return MelmedexTabControlBackgroundTreatment.Casing;
                    case OptionTabControlBackgroundTreatment.Content:
                        return MelmedexTabControlBackgroundTreatment.Content;
                    default:
                        // A member added to OptionTabControlBackgroundTreatment needs a case here
                        // and in ConvertBack, or binding that member will throw.
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Inverse of Convert: toolkit Casing comes back as option Casing. Null or unknown
            // input throws in the same way.
            if (value is MelmedexTabControlBackgroundTreatment treatment)
            {
                switch (treatment)
                {
                    case MelmedexTabControlBackgroundTreatment.Windowed:
                        return OptionTabControlBackgroundTreatment.Windowed;
                    case MelmedexTabControlBackgroundTreatment.Casing:
                        return OptionTabControlBackgroundTreatment.Casing;
                    case MelmedexTabControlBackgroundTreatment.Content:
                        return OptionTabControlBackgroundTreatment.Content;
                    default:
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }
    }
}
