/*
 * Describes a tree entry that wraps one option as its node and also carries an option list and an
 * expanded state.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionTreeItemViewModel : IBaseOptionListViewModel, IBaseExpandableViewModel
    {
        IOptionBaseViewModel Node { get; set; }
    }
}
