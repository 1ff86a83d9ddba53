namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of an expander option; views pick its template by this type.
    /// </summary>
    public interface IOptionExpanderViewModel : IOptionBaseViewModel
    {
    }
}
