/*
 * Maps OptionTextBoxMode to MelmedexTextBoxMode and back, matching Normal and Multiline by name;
 * any other input throws.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// An option converter for instantiates of <see cref="Controls.Options.OptionTextBox"/> and <see cref="Controls.Options.OptionNumericTextBox"/>.
    /// </summary>
    public class OptionTextBoxModeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or another type falls through to the final throw.
            if (value is OptionTextBoxMode optionMode)
            {
                // Only Normal and Multiline are mapped; any other numeric value hits the throwing
                // discard arm.
                return optionMode switch
                {
                    OptionTextBoxMode.Normal => Wpf.Controls.MelmedexTextBoxMode.Normal,
                    OptionTextBoxMode.Multiline => Wpf.Controls.MelmedexTextBoxMode.Multiline,
                    _ => throw new NotImplementedException(),
                };
            }

            // Reached when value is null or not an OptionTextBoxMode.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same pattern as Convert, in the other direction.
            if (value is Wpf.Controls.MelmedexTextBoxMode optionMode)
            {
                // Keep these arms in step with Convert when either enum gains a member.
                return optionMode switch
                {
                    Wpf.Controls.MelmedexTextBoxMode.Normal => OptionTextBoxMode.Normal,
                    Wpf.Controls.MelmedexTextBoxMode.Multiline => OptionTextBoxMode.Multiline,
                    _ => throw new NotImplementedException(),
                };
            }

            // Reached when value is null or not a MelmedexTextBoxMode.
            throw new NotImplementedException();
        }
    }
}
