/*
 * Maps the options-layer tab control treatment to the toolkit's treatment for WPF bindings, and
 * back. It covers only Control and TabNavigationButtonGroup. Anything else in either direction,
 * null included, throws NotImplementedException instead of picking a default.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionTabControlTreatment"/> to <see cref="MelmedexTabControlTreatment"/>.
    /// </summary>
    public class OptionTabControlTreatmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, values of other types and unlisted members are not converted. The switch
            // default and the final throw both raise the exception.
            if (value is OptionTabControlTreatment treatment)
            {
                switch (treatment)
                {
                    case OptionTabControlTreatment.Control:
                        return MelmedexTabControlTreatment.Control;
                    case OptionTabControlTreatment.TabNavigationButtonGroup:
                        return MelmedexTabControlTreatment.TabNavigationButtonGroup;
                    default:
                        // A new OptionTabControlTreatment member without a case here makes any
                        // binding that carries it throw.
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MelmedexTabControlTreatment treatment)
            {
                // Exact inverse of Convert: toolkit TabNavigationButtonGroup gives option
                // TabNavigationButtonGroup, so values round-trip unchanged.
                switch (treatment)
                {
                    case MelmedexTabControlTreatment.Control:
                        return OptionTabControlTreatment.Control;
                    case MelmedexTabControlTreatment.TabNavigationButtonGroup:
                        return OptionTabControlTreatment.TabNavigationButtonGroup;
                    default:
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }
    }
}
