namespace Melmedex.Toolkit.Wpf.ViewModels.RichText
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;

    /// <summary>
    /// A rich text document; it starts with no blocks.
    /// </summary>
    public class RichTextDocumentViewModel : ViewModelBase, IRichTextDocumentViewModel
    {
        public ObservableCollection<IBlockViewModel> Blocks { get; } = new ObservableCollection<IBlockViewModel>();
    }
}
