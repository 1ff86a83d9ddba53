/*
 * Maps OptionTextBoxEditMode to MelmedexTextBoxEditMode and back, member by member by name, so the
 * two enums may be numbered differently; any input that is not the expected enum throws.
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
    public class OptionTextBoxEditModeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or any other type skips this block and ends at the throw below.
            if (value is OptionTextBoxEditMode optionMode)
            {
                // Each of the four named members has its own arm; the discard arm throws for a
                // numeric value with no named member, such as one produced by casting an arbitrary
                // integer.
                return optionMode switch
                {
                    OptionTextBoxEditMode.Disabled => Wpf.Controls.MelmedexTextBoxEditMode.Disabled,
                    OptionTextBoxEditMode.Enabled => Wpf.Controls.MelmedexTextBoxEditMode.Enabled,
                    OptionTextBoxEditMode.Drop => Wpf.Controls.MelmedexTextBoxEditMode.Drop,
                    OptionTextBoxEditMode.Undefined => Wpf.Controls.MelmedexTextBoxEditMode.Undefined,
                    _ => throw new NotImplementedException(),
                };
            }

            // Reached when value is null or not an OptionTextBoxEditMode.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same pattern as Convert, with the enum roles swapped.
            if (value is Wpf.Controls.MelmedexTextBoxEditMode optionMode)
            {
                // A member added to either enum needs an arm here and in Convert, or it falls to
                // the throwing discard arm.
                return optionMode switch
                {
                    Wpf.Controls.MelmedexTextBoxEditMode.Disabled => OptionTextBoxEditMode.Disabled,
                    Wpf.Controls.MelmedexTextBoxEditMode.Enabled => OptionTextBoxEditMode.Enabled,
                    Wpf.Controls.MelmedexTextBoxEditMode.Drop => OptionTextBoxEditMode.Drop,
                    Wpf.Controls.MelmedexTextBoxEditMode.Undefined => OptionTextBoxEditMode.Undefined,
                    _ => throw new NotImplementedException(),
                };
            }

            // Reached when value is null or not a MelmedexTextBoxEditMode.
            throw new NotImplementedException();
        }
    }
}
