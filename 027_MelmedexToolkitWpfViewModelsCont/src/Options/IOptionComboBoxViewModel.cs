namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a combo box option; views pick its template by this type.
    /// </summary>
    public interface IOptionComboBoxViewModel : IOptionBaseViewModel
    {
    }
}
