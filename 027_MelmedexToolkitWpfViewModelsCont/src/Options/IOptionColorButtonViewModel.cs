namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a color button option; views pick its template by this type.
    /// </summary>
    public interface IOptionColorButtonViewModel : IOptionBaseViewModel
    {
    }
}
