namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput
{
    /// <summary>
    /// A column of check boxes of a tabular input.
    /// </summary>
    public interface ITabularInputCheckBoxColumnViewModel : ITabularInputColumnViewModel
    {
    }
}
