using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option comment viewmodel class.
    /// </summary>
    public class OptionCommentViewModel : OptionBaseCommentViewModel, IOptionCommentViewModel
    {
    }
}
