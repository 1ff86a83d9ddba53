namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput
{
    /// <summary>
    /// A column of number text boxes of a tabular input.
    /// </summary>
    public interface ITabularInputNumericTextBoxColumnViewModel : ITabularInputNumericColumnViewModel
    {
    }
}
