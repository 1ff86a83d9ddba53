using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Menu option view model.
    /// </summary>
    public class OptionMenuViewModel : OptionBaseViewModel, IOptionMenuViewModel
    {        
    }
}
