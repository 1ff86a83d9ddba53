namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Formats numbers with one .NET format string (for example "N2" or "0.###"): the format provider the
    /// toolkit's numeric controls pass to their converters. Values that are not numbers are formatted as usual.
    /// </summary>
    public class DoubleFormatter : IFormatProvider, ICustomFormatter
    {
        private readonly string _format;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleFormatter"/> class.
        /// </summary>
        /// <param name="format">The format string numbers are formatted with; null or empty for the general format.</param>
        public DoubleFormatter(string format)
        {
            _format = format;
        }

        /// <summary>
        /// Returns this formatter for <see cref="ICustomFormatter"/>, the culture's number format otherwise.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : CultureInfo.CurrentCulture.GetFormat(formatType);
        }

        /// <summary>
        /// Formats <paramref name="arg"/>: a number with the format given in the composite format item, else with
        /// this formatter's format; anything else as it formats itself.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is IFormattable formattable)
            {
                bool isNumber = arg is double || arg is float || arg is decimal || arg is int || arg is long || arg is short;
                return formattable.ToString(string.IsNullOrEmpty(format) && isNumber ? _format : format, CultureInfo.CurrentCulture);
            }

            return arg?.ToString() ?? string.Empty;
        }
    }
}
