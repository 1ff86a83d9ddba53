namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a dropdown option: a button whose context menu holds the choices.
    /// </summary>
    public interface IOptionDropdownViewModel : IOptionBaseViewModel
    {
    }
}
