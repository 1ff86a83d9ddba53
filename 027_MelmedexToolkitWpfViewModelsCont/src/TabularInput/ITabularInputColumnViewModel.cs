namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput
{
    using System.ComponentModel;

    /// <summary>
    /// A column of a tabular input; the view binds its header, property name, read-only state, new-row text and tool tip by name.
    /// </summary>
    public interface ITabularInputColumnViewModel : INotifyPropertyChanged
    {
    }
}
