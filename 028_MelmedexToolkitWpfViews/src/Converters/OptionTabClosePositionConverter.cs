/*
 * Converts the options-layer tab close position to the toolkit tab control's close position for
 * WPF bindings, and back. The mapping is one-to-one over None, TabItem, GroupBox and Window.
 * Unlike the reviewing-mode and stretch converters, it has no fallback value: input it cannot map
 * throws NotImplementedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionTabClosePosition"/> to <see cref="MelmedexTabClosePosition"/>.
    /// </summary>
    public class OptionTabClosePositionConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Rule for this direction: only the four listed OptionTabClosePosition members
            // convert. Null, values of another type and unlisted members throw instead of
            // defaulting.
            if(value is OptionTabClosePosition position)
            {
                switch(position)
                {
                    // None is a real member here and maps to toolkit None, so it is not used as a
                    // fallback for unknown input.
                    case OptionTabClosePosition.None:
                        return MelmedexTabClosePosition.None;
                    case OptionTabClosePosition.TabItem:
                        return MelmedexTabClosePosition.TabItem;
                    case OptionTabClosePosition.GroupBox:
                        return MelmedexTabClosePosition.GroupBox;
                    case OptionTabClosePosition.Window:
                        return MelmedexTabClosePosition.Window;
                    // A member added to OptionTabClosePosition without a matching case here ends
                    // up in this throw.
                    default:
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same rule in reverse: every MelmedexTabClosePosition member needs a case, and null
            // or other types throw instead of defaulting.
            if(value is MelmedexTabClosePosition position)
            {
                // Each case is the exact inverse of Convert, so TabItem converts to TabItem and
                // back to TabItem unchanged.
                switch (position)
                {
                    case MelmedexTabClosePosition.None:
                        return OptionTabClosePosition.None;
                    case MelmedexTabClosePosition.TabItem:
                        return OptionTabClosePosition.TabItem;
                    case MelmedexTabClosePosition.GroupBox:
                        return OptionTabClosePosition.GroupBox;
                    case MelmedexTabClosePosition.Window:
                        return OptionTabClosePosition.Window;
                    default:
                        throw new NotImplementedException();
                }
            }

            throw new NotImplementedException();
        }
    }
}
