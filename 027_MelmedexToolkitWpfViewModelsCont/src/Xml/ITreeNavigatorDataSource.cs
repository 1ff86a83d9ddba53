namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;

    /// <summary>
    /// Data source of the tree navigator of an XML panel.
    /// </summary>
    public interface ITreeNavigatorDataSource : ITreeDataSource<ITreeNavigatorLinkNode>
    {
    }
}
