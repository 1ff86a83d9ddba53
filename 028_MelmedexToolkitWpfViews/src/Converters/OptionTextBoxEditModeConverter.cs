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
            if (value is OptionTextBoxEditMode optionMode)
            {
                return optionMode switch
                {
                    OptionTextBoxEditMode.Disabled => Controls.MelmedexTextBoxEditMode.Disabled,
                    OptionTextBoxEditMode.Enabled => Controls.MelmedexTextBoxEditMode.Enabled,
                    OptionTextBoxEditMode.Drop => Controls.MelmedexTextBoxEditMode.Drop,
                    OptionTextBoxEditMode.Undefined => Controls.MelmedexTextBoxEditMode.Undefined,
                    _ => throw new NotImplementedException(),
                };
            }

            // A null value, or one of another type, throws instead of returning
            // DependencyProperty.UnsetValue.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Controls.MelmedexTextBoxEditMode optionMode)
            {
                return optionMode switch
                {
                    Controls.MelmedexTextBoxEditMode.Disabled => OptionTextBoxEditMode.Disabled,
                    Controls.MelmedexTextBoxEditMode.Enabled => OptionTextBoxEditMode.Enabled,
                    Controls.MelmedexTextBoxEditMode.Drop => OptionTextBoxEditMode.Drop,
                    Controls.MelmedexTextBoxEditMode.Undefined => OptionTextBoxEditMode.Undefined,
                    _ => throw new NotImplementedException(),
                };
            }

            throw new NotImplementedException();
        }
    }
}
