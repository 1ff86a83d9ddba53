using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// This is the OptionTabContainerViewModel class.
    /// Determines properties and methods that handle option base model related to tab container.
    /// </summary>
    public class OptionTabContainerViewModel : OptionBaseViewModel, IOptionTabContainerViewModel
    {
        /// <summary>
        /// var <see cref="Tabs"/>
        /// </summary>
        private ObservableCollection<IOptionTabItemViewModel> _tabs;

        /// <inheritdoc/>
        public ObservableCollection<IOptionTabItemViewModel> Tabs
        {
            // Tabs starts as null, so a caller must assign a collection before adding tabs. The
            // tab item and split button classes differ from this, since their collections start
            // empty.
            get => _tabs;
            // Assigning a new collection raises one notification. Changes inside the collection
            // come from ObservableCollection events, not from this setter.
            set => SetProperty(ref _tabs, value);
        }

        /// <summary>
        /// var <see cref="TabControlTreatment"/>
        /// </summary>
        private OptionTabControlTreatment _tabControlTreatment;

        /// <inheritdoc/>
        public OptionTabControlTreatment TabControlTreatment
        {
            // All three treatment values start at their enum defaults, since no initializer is
            // given.
            get => _tabControlTreatment;
            set => SetProperty(ref _tabControlTreatment, value);
        }

        /// <summary>
        /// var <see cref="TabControlBackgroundTreatment"/>
        /// </summary>
        private OptionTabControlBackgroundTreatment _tabControlBackgroundTreatment;

        /// <inheritdoc/>
        public OptionTabControlBackgroundTreatment TabControlBackgroundTreatment
        {
            get => _tabControlBackgroundTreatment;
            set => SetProperty(ref _tabControlBackgroundTreatment, value);
        }

        /// <summary>
        /// var <see cref="TabControlBorderTreatment"/>
        /// </summary>
        private OptionTabControlBorderTreatment _tabControlBorderTreatment;

        /// <inheritdoc/>
        public OptionTabControlBorderTreatment TabControlBorderTreatment
        {
            get => _tabControlBorderTreatment;
            set => SetProperty(ref _tabControlBorderTreatment, value);
        }

        /// <summary>
        /// var <see cref="HeaderOption"/>
        /// </summary>
        private IOptionBaseViewModel _headerOption;

        /// <inheritdoc/>
        public IOptionBaseViewModel HeaderOption
        {
            // HeaderOption and AfterTabOption each hold a single option and start as null. A null
            // value means no extra option is given for that position.
            get => _headerOption;
            set => SetProperty(ref _headerOption, value);
        }

        /// <summary>
        /// var <see cref="AfterTabOption"/>
        /// </summary>
        private IOptionBaseViewModel _afterTabOption;

        /// <inheritdoc/>
        public IOptionBaseViewModel AfterTabOption
        {
            get => _afterTabOption;
            set => SetProperty(ref _afterTabOption, value);
        }
    }
}
