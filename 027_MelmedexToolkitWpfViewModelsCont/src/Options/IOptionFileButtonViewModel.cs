namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a file open/save button option; views pick its template by this type.
    /// </summary>
    public interface IOptionFileButtonViewModel : IOptionBaseViewModel
    {
    }
}
