namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;

    /// <summary>
    /// Display value converter structure.
    /// </summary>
    public struct OptionSpecializedDisplayValueConverter
    {
        /// <summary>
        /// Gets or sets function to convert from display value to object value.
        /// </summary>
        public Func<string, IFormatProvider, object> FromDisplayString { get; set; }

        /// <summary>
        /// Gets or sets function to convert from object value to display value.
        /// </summary>
        public Func<object, IFormatProvider, string> ToDisplayString { get; set; }
    }
}
