/*
 * Adds nothing to its comment base; it only takes on IOptionFirstCommentViewModel.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionFirstCommentViewModel : OptionBaseCommentViewModel, IOptionFirstCommentViewModel
    {
    }
}
