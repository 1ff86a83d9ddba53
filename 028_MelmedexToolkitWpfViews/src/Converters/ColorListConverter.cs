/*
 * Turns an observable collection of System.Drawing colors into an observable collection of WPF
 * media colors that stays in step with its source. Convert wraps the input in a private
 * ConvertedColorCollection. That wrapper subscribes to the source's CollectionChanged through a
 * weak event manager and rebuilds its whole content on every change.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.ViewModels;

using Drawing = System.Drawing;
using Media = System.Windows.Media;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Provides conversion from a drawing color collection to a media color collection.
    /// </summary>
    public class ColorListConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is ObservableCollection<Drawing.Color> input)
            {
                return new ConvertedColorCollection(input);
            }

            // Other collection types, such as a plain list of drawing colors, are not converted
            // and give null.
            return null;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private class ConvertedColorCollection : ObservableCollection<Media.Color>
        {
            private readonly ObservableCollection<Drawing.Color> _source;

            public ConvertedColorCollection(ObservableCollection<Drawing.Color> source)
            {
                _source = source;

                // The weak subscription means the source holds no strong reference to this
                // wrapper, so a wrapper dropped by its binding can be collected while the source
                // lives on.
                WeakEventManager<ObservableCollection<Drawing.Color>, NotifyCollectionChangedEventArgs>.AddHandler(_source, nameof(INotifyCollectionChanged.CollectionChanged), SourceCollectionChanged);

                // Fills the wrapper once at construction so it already holds the current colors
                // before any change arrives.
                Update();
            }

            private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                Update();
            }

            private void Update()
            {
                // Rebuilds from scratch instead of applying the change arguments. Even a single
                // add in the source clears and re-adds every color, raising a Reset followed by
                // one Add notification per item.
                Clear();

                foreach (Drawing.Color color in _source)
                {
                    Add(color.FromColor());
                }
            }
        }
    }
}
