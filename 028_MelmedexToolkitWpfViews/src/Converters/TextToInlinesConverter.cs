/*
 * Wraps a string into a collection holding one MelmedexRun for one-way binding to inline content.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Documents;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class TextToInlinesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var inlines = new ObservableCollection<Inline>();
            // Null or non-string values give an empty collection rather than null.
            if (value is string text)
            {
                inlines.Add(new MelmedexRun(text));
            }
            return inlines;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way; any binding that writes back throws.
            throw new NotSupportedException();
        }
    }
}
