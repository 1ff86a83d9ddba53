/*
 * Groups two child options, named persistent and expandable, with an Expanded flag that starts
 * false. The three properties are stored independently through SetProperty. Nothing here shows,
 * hides or resets either option when Expanded or the options change, so that behavior belongs to
 * whatever consumes these options.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option rolling over 2 options: one persistent and one expandable.
    /// </summary>
    public class OptionRolloverContainerViewModel : OptionBaseViewModel, IOptionRolloverContainerViewModel
    {
        private IOptionBaseViewModel _persistentOption;
        /// <inheritdoc/>
        public IOptionBaseViewModel PersistentOption
        {
            get { return _persistentOption; }
            set { SetProperty(ref _persistentOption, value); }
        }

        private IOptionBaseViewModel _expandableOption;
        /// <inheritdoc/>
        public IOptionBaseViewModel ExpandableOption
        {
            get { return _expandableOption; }
            set { SetProperty(ref _expandableOption, value); }
        }


        private bool _expanded;
        /// <inheritdoc/>
        public bool Expanded
        {
            get { return _expanded; }
            set { SetProperty(ref _expanded, value); }
        }
    }
}
