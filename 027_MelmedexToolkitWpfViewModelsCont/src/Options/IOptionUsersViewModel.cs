/*
 * Describes a group of users shown as one option: an observable list of user view models, with
 * alignment, content alignment and orientation.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionUsersViewModel : IOptionBaseViewModel,
                                                   IBaseAutomatableViewModel,
                                                   IBaseAlignableViewModel,
                                                   IBaseAlignableContentViewModel,
                                                   IBaseOrientedViewModel
    {
        ObservableCollection<IOptionUserViewModel> Users { get; set; }

        /// <summary>
        /// Being nullable, AddItemSeparation holds true, false or null, and null is a third, unset
        /// state.
        /// </summary>
        bool? AddItemSeparation { get; set; }
    }
}
