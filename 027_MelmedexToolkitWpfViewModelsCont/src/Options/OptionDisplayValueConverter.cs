namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;

    /// <summary>
    /// Display value converter structure.
    /// </summary>
    public struct OptionDisplayValueConverter
    {
        /// <summary>
        /// Gets or sets function to convert from display value to numeric value.
        /// </summary>
        public Func<string, IFormatProvider, double> FromDisplayString { get; set; }

        /// <summary>
        /// Gets or sets function to convert from numeric value to display value.
        /// </summary>
        public Func<double, IFormatProvider, string> ToDisplayString { get; set; }
    }
}
