using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// Contract for the look of a title bar button.
    /// </summary>
    public interface IBaseTitleBarButtonAppearanceViewModel : INotifyPropertyChanged
    {
    }
}
