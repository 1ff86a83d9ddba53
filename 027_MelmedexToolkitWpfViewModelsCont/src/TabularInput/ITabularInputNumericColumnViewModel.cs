namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput
{
    /// <summary>
    /// A column of numbers of a tabular input; the view binds its format, limits, alignment and treatment by name.
    /// </summary>
    public interface ITabularInputNumericColumnViewModel : ITabularInputColumnViewModel
    {
    }
}
