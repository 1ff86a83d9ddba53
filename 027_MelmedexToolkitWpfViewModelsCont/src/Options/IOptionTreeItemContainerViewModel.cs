namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a tree item container option; views pick its template by this type.
    /// </summary>
    public interface IOptionTreeItemContainerViewModel : IOptionBaseViewModel
    {
    }
}
