namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a virtualized tree option, whatever its node type; views pick its template by this type.
    /// </summary>
    public interface IOptionVirtualizedTreeBaseViewModel : IOptionBaseViewModel
    {
    }
}
