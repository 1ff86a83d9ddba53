using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract shared by every option view model that can stand in an options list.
    /// </summary>
    public interface IOptionBaseViewModel : IBaseViewModel
    {
    }
}
