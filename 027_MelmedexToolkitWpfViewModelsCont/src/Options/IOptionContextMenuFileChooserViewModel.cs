namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a context menu entry that chooses a file; views pick its template by this type.
    /// </summary>
    public interface IOptionContextMenuFileChooserViewModel : IOptionContextMenuBaseViewModel
    {
    }
}
