using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    /// <summary>
    /// Contract for a view model whose content scrolls.
    /// </summary>
    public interface IBaseScrollViewModel : INotifyPropertyChanged
    {
    }
}
