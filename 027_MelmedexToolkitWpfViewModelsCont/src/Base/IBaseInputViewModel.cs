using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// Contract for a view model that takes input.
    /// </summary>
    public interface IBaseInputViewModel : INotifyPropertyChanged
    {
    }
}
