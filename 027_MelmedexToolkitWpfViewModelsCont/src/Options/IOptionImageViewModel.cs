namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a image option; views pick its template by this type.
    /// </summary>
    public interface IOptionImageViewModel : IOptionBaseViewModel
    {
    }
}
