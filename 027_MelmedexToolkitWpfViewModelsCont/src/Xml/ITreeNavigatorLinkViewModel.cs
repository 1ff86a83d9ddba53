namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Tree item that shows one <see cref="ITreeNavigatorLinkNode"/>.
    /// </summary>
    public interface ITreeNavigatorLinkViewModel : IOptionTreeNodeViewModel
    {
        ITreeNavigatorLinkNode Node { get; set; }
    }
}
