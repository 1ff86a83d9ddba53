using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// Contract for the look of a button.
    /// </summary>
    public interface IBaseButtonAppearanceViewModel : INotifyPropertyChanged
    {
    }
}
