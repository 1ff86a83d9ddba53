namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

    /// <summary>
    /// A paragraph of a rich text document: its inlines in order.
    /// </summary>
    public interface IParagraphViewModel : IBlockViewModel
    {
        ObservableCollection<IInlineBaseViewModel> Inlines { get; set; }
    }
}
