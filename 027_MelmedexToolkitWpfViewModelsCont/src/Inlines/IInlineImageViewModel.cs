using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Defines the contract for the viewmodel which operates an image display in inline content.
    /// </summary>
    public interface IInlineImageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the source to the image to be displayed in this inline.
        /// </summary>
        object Image { get; set; }
    }
}
