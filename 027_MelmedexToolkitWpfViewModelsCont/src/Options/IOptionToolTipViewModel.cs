/*
 * Describes a tooltip's header, footer, text and positioned image, plus a reference to an option.
 * Unlike most option contracts here, it does not itself inherit IOptionBaseViewModel.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionToolTipViewModel : IBaseImageSizeViewModel,
                                               IBaseImageViewModel, 
                                               IBaseAlignableViewModel,
                                               IBasePositionedImageViewModel,
                                               IBaseTextViewModel
    {
        string Header { get; set; }

        string Footer { get; set; }

        IOptionBaseViewModel Option { get; set; }
    }
}
