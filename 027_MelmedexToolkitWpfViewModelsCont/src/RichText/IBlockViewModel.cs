namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText
{
    using System.ComponentModel;

    /// <summary>
    /// A block of a rich text document (a paragraph).
    /// </summary>
    public interface IBlockViewModel : INotifyPropertyChanged
    {
    }
}
