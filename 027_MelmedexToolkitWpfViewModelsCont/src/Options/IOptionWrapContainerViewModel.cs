/*
 * Describes a container option that arranges its option list with an orientation and alignment,
 * and adds flags for indenting, an indent bar and column scope.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionWrapContainerViewModel : IOptionBaseViewModel,
                                                     IBaseAutomatableViewModel,
                                                     IBaseAlignableViewModel,
                                                     IBaseOptionListViewModel,
                                                     IBaseOrientedViewModel
    {
        bool Indented { get; set; }

        bool ShowIndentBar { get; set; }

        bool ColumnScope { get; set; }
    }
}
