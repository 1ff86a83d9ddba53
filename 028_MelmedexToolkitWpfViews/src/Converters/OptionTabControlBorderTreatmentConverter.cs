/*
 * Maps the options-layer tab control border treatment to the toolkit's border treatment for WPF
 * bindings, and back, pairing Windowed, Casing and Content by name. Input that is not one of these
 * three, null included, throws NotImplementedException; there is no fallback.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionTabControlBorderTreatment"/> to <see cref="MelmedexTabControlBorderTreatment"/>.
    /// </summary>
    public class OptionTabControlBorderTreatmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and a boxed enum of a different type both fail this match and reach the throw
            // at the end of the method.
            if (value is OptionTabControlBorderTreatment treatment)
            {
                switch (treatment)
                {
                    case OptionTabControlBorderTreatment.Windowed:
                        return MelmedexTabControlBorderTreatment.Windowed;
                    case OptionTabControlBorderTreatment.Casing:
                        return MelmedexTabControlBorderTreatment.Casing;
                    case OptionTabControlBorderTreatment.Content:
                        return MelmedexTabControlBorderTreatment.Content;
                    default:
                        // An out-of-range value cast to OptionTabControlBorderTreatment passes the
                        // type test but lands here.
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The mapping is symmetric with Convert, so option Content converted and converted
            // back returns Content. Unknown toolkit values throw in the same way.
            if (value is MelmedexTabControlBorderTreatment treatment)
            {
                switch (treatment)
                {
                    case MelmedexTabControlBorderTreatment.Windowed:
                        return OptionTabControlBorderTreatment.Windowed;
                    case MelmedexTabControlBorderTreatment.Casing:
                        return OptionTabControlBorderTreatment.Casing;
                    case MelmedexTabControlBorderTreatment.Content:
                        return OptionTabControlBorderTreatment.Content;
                    default:
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }
    }
}
