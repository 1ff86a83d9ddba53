namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a check box option; views pick its template by this type.
    /// </summary>
    public interface IOptionCheckBoxViewModel : IOptionBaseViewModel
    {
    }
}
