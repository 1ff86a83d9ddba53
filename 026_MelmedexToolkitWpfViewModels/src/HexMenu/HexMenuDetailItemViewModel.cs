/*
 * Extends the base hex menu item with a detail section: a detail option, a title and subtitle, a
 * separate guided-help key and a flag that controls whether the title shows. These fields sit
 * beside the inherited header, state and position, and each setter stores its value through the
 * inherited SetProperty, as the base class does.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.HexMenu
{
    /// <summary>
    /// Provides an implementation of <see cref="IHexMenuDetailItemViewModel"/>.
    /// </summary>
    public class HexMenuDetailItemViewModel : HexMenuBaseItemViewModel, IHexMenuDetailItemViewModel
    {
        #region Fields

        /// <summary>
        /// DetailOption, DetailTitle and DetailSubTitle all start null, so a caller assigns
        /// whichever ones the detail view needs.
        /// </summary>
        IOptionBaseViewModel _detailOption;

        IOptionBaseViewModel _detailTitle;

        IOptionBaseViewModel _detailSubTitle;

        /// <summary>
        /// Kept apart from the inherited GuidedHelpKey, so the detail section can point at
        /// different help than the item itself.
        /// </summary>
        string _detailGuidedHelpKey;

        /// <summary>
        /// Starts true, so the title shows by default; setting it false hides the title without
        /// clearing DetailTitle.
        /// </summary>
        bool _detailTitleVisible = true;
        #endregion

        #region Properties

        /// <inheritdoc/>
        public IOptionBaseViewModel DetailOption
        {
            get
            {
                return _detailOption;
            }

            set
            {
                SetProperty(ref _detailOption, value);
            }
        }

        /// <inheritdoc/>
        public IOptionBaseViewModel DetailTitle
        {
            get
            {
                return _detailTitle;
            }

            set
            {
                SetProperty(ref _detailTitle, value);
            }
        }

        /// <inheritdoc/>
        public IOptionBaseViewModel DetailSubTitle
        {
            get
            {
                return _detailSubTitle;
            }

            set
            {
                SetProperty(ref _detailSubTitle, value);
            }
        }

        /// <inheritdoc/>
        public string DetailGuidedHelpKey
        {
            get
            {
                return _detailGuidedHelpKey;
            }

            set
            {
                SetProperty(ref _detailGuidedHelpKey, value);
            }
        }

        /// <inheritdoc/>
        public bool DetailTitleVisible
        {
            get
            {
                return _detailTitleVisible;
            }

            set
            {
                SetProperty(ref _detailTitleVisible, value);
            }
        }
        #endregion
    }
}
