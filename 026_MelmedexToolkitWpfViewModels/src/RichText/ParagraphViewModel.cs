namespace Melmedex.Toolkit.Wpf.ViewModels.RichText
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.RichText;

    /// <summary>
    /// A paragraph of a rich text document.
    /// </summary>
    public class ParagraphViewModel : ViewModelBase, IParagraphViewModel
    {
        private ObservableCollection<IInlineBaseViewModel> _inlines;

        public ObservableCollection<IInlineBaseViewModel> Inlines
        {
            get => _inlines;
            set => SetProperty(ref _inlines, value);
        }
    }
}
