namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput
{
    /// <summary>
    /// A column of text boxes of a tabular input.
    /// </summary>
    public interface ITabularInputTextBoxColumnViewModel : ITabularInputColumnViewModel
    {
    }
}
