namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput
{
    /// <summary>
    /// A column of numbers with a choice of suffixes of a tabular input.
    /// </summary>
    public interface ITabularInputNumericComboBoxColumnViewModel : ITabularInputNumericColumnViewModel
    {
    }
}
