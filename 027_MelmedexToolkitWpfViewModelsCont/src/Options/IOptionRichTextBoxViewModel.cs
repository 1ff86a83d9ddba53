namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a rich text box option; views pick its template by this type.
    /// </summary>
    public interface IOptionRichTextBoxViewModel : IOptionBaseViewModel
    {
    }
}
