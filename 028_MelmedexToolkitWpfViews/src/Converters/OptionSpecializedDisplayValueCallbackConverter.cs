using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting to specialized display value.
    /// </summary>
    public partial class OptionSpecializedDisplayValueCallbackConverter : IValueConverter
    {
        /// <summary>
        /// The callbacks object is supplied through the internal constructor, so instances are
        /// created from within this assembly rather than in XAML.
        /// </summary>
        private readonly OptionSpecializedDisplayValueConverter _callbacks;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionSpecializedDisplayValueCallbackConverter"/> class.
        /// </summary>
        internal OptionSpecializedDisplayValueCallbackConverter(OptionSpecializedDisplayValueConverter callbacks)
        {
            _callbacks = callbacks;
        }
    }
}
