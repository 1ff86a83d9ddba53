namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a specialized list box option; views pick its template by this type.
    /// </summary>
    public interface IOptionSpecializedListBoxViewModel : IOptionBaseViewModel
    {
    }
}
