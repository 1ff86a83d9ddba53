using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Defines the base contract for any inline type of viewmodel.
    /// </summary>
    public interface IInlineBaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets whether the inline is enabled (active).
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets whether the inline is being previewed.
        /// </summary>
        bool Previewing { get; set; }

        /// <summary>
        /// Gets or sets the text displayed in this inline.
        /// </summary>
        string Text { get; set; }
    }
}
