/*
 * Translates the options-layer sort direction to the framework's ListSortDirection for WPF
 * bindings, and back. ListSortDirection has only Ascending and Descending, so the option's None
 * state crosses the binding as null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionSortDirection"/> to <see cref="ListSortDirection"/>.
    /// </summary>
    public class OptionSortDirectionConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OptionSortDirection convertAsSortDirection)
            {
                switch (convertAsSortDirection)
                {
                    case OptionSortDirection.Ascending:
                        return ListSortDirection.Ascending;
                    case OptionSortDirection.Descending:
                        return ListSortDirection.Descending;
                }
            }

            // Reached for OptionSortDirection.None, for any other unlisted member, for null, and
            // for a value of another type.
            return null;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ListSortDirection convertAsToSortDirection)
            {
                switch (convertAsToSortDirection)
                {
                    case ListSortDirection.Ascending:
                        return OptionSortDirection.Ascending;
                    case ListSortDirection.Descending:
                        return OptionSortDirection.Descending;
                }
            }

            // Null, or any value other than the two ListSortDirection members, maps back to None.
            // So None survives a round trip: None becomes null, which becomes None again.
            return OptionSortDirection.None;
        }
    }
}
