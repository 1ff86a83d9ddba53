using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="InlineTextDecoration"/> into <see cref="TextDecorationCollection"/>
    /// </summary>
    public class InlineTextDecorationConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="InlineTextDecoration"/> into a <see cref="TextDecorationCollection"/>.
        /// </summary>
        /// <param name="value">The decoration.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The text decorations.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not an InlineTextDecoration falls through to the null return
            // below, so the target gets no decorations.
            if (value is InlineTextDecoration decoration)
            {
                // Only these four members are mapped; None and any other value fall through to
                // null.
                switch (decoration)
                {
                    case InlineTextDecoration.OverLine:
                        // The shared static collections from TextDecorations are returned, which
                        // lets ConvertBack recognise them by equality.
                        return TextDecorations.OverLine;
                    case InlineTextDecoration.Baseline:
                        return TextDecorations.Baseline;
                    case InlineTextDecoration.Strikethrough:
                        return TextDecorations.Strikethrough;
                    case InlineTextDecoration.Underline:
                        return TextDecorations.Underline;
                }
            }

            // A null TextDecorationCollection means no decoration, which matches
            // InlineTextDecoration.None on the way back.
            return null;
        }

        /// <summary>
        /// Converts a <see cref="TextDecorationCollection"/> into an <see cref="InlineTextDecoration"/>.
        /// </summary>
        /// <param name="value">The text decorations.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The decoration.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a TextDecorationCollection, including null, ends as None.
            if(value is TextDecorationCollection decorations)
            {
                // Each check compares against one shared static collection. A collection that
                // mixes several decorations matches none of them and maps to None.
                if(decorations.Equals(TextDecorations.Baseline))
                {
                    return InlineTextDecoration.Baseline;
                }
                else if (decorations.Equals(TextDecorations.OverLine))
                {
                    return InlineTextDecoration.OverLine;
                }
                else if (decorations.Equals(TextDecorations.Strikethrough))
                {
                    return InlineTextDecoration.Strikethrough;
                }
                else if (decorations.Equals(TextDecorations.Underline))
                {
                    return InlineTextDecoration.Underline;
                }
            }

            // None is the result for null, for unknown input and for combined decorations. This is
            // the reverse of the null that Convert returns.
            return InlineTextDecoration.None;
        }
    }
}
