/*
 * Describes a grid option that lays out its option list in a given number of columns and rows.
 * Both counts are plain ints, and the contract enforces no range on them.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionUniformGridViewModel : IOptionBaseViewModel,
                                                   IBaseAutomatableViewModel,
                                                   IBaseOptionListViewModel
    {
        int ColumnCount { get; set; }

        int RowCount { get; set; }
    }
}
