using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Defines the contract for a viewmodel operating as a heading inline within a collection of other inlines.
    /// </summary>
    public interface IInlineHeadingViewModel : IInlineTextViewModel, IInlineBaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the HeadingSize.
        /// </summary>
        InlineHeadingSize HeadingSize { get; }
    }
}
