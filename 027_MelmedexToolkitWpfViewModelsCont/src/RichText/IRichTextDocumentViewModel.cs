namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// A rich text document: its blocks in order.
    /// </summary>
    public interface IRichTextDocumentViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IBlockViewModel> Blocks { get; }
    }
}
