using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Image = System.Drawing.Image;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal partial class MelmedexOptionGroupViewModel : Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel, OblaLio.UserInterface.IOptionGroup, OblaLio.UserInterface.IDynamicToolOptionsPanelGroup
    {
        /// <summary>
        /// Journal action names are these formats with the option's index appended; for example
        /// index 3 gives "EnterTextAction3". Numeric, string, check and radio text inputs all share
        /// the text format, so two of them with the same index get the same name.
        /// </summary>
        private const string TextInputJournalActionFormat = "EnterTextAction{0}";
        private const string ComboBoxJournalActionFormat = "EnterComboAction{0}";
        private const string IntegerSpinJournalActionFormat = "IntegerSpinInputAction{0}";
        private const string ColorPickJournalActionFormat = "SelectColorAction{0}";
        private const string SliderJournalActionFormat = "SliderAction{0}";

        /// <summary>
        /// The backing expander which supplies header, italization, enabling/disabling
        /// </summary>
        private readonly OptionExpanderViewModel _expander;

        /// <summary>
        /// The contained item for the option
        /// </summary>
        private readonly OptionContainerViewModel _container;

        /// <summary>
        /// The option's expander hint
        /// </summary>
        private string _hint;

        /// <summary>
        /// The arbitrary subitems in this option
        /// </summary>
        private readonly ObservableCollection<OblaLio.UserInterface.IOption> _SubItems;

        /// <summary>
        /// If true, nested controls will be hidden when the parent is disabled.
        /// </summary>
        private readonly bool _hideOnDisabled;

        /// <summary>
        /// An empty group shown as an open expander; its sub-items fill both the expander and the
        /// plain container.
        /// </summary>
        public MelmedexOptionGroupViewModel(bool hideOnDisabled)
        {
            _hideOnDisabled = hideOnDisabled;
            _expander = new OptionExpanderViewModel { Expanded = true, Orientation = OptionLayoutOrientation.Vertical };
            _container = new OptionContainerViewModel { Orientation = OptionLayoutOrientation.Vertical };
            _SubItems = new ObservableCollection<OblaLio.UserInterface.IOption>();
            _SubItems.CollectionChanged += SubItemsCollectionChanged;
            Options = new ObservableCollection<IOptionBaseViewModel> { _expander };
        }

        /// <summary>
        /// Convert from OblaLio option image size to Toolkit option image size.
        /// </summary>
        private OptionImageSize Convert(OblaLio.UserInterface.OptionImageSize value)
        {
            // Unmapped sizes throw ArgumentOutOfRangeException; there is no fallback size.
            switch (value)
            {
                case OblaLio.UserInterface.OptionImageSize.Size16x16: return OptionImageSize.Size16X16;
                case OblaLio.UserInterface.OptionImageSize.Size24x24: return OptionImageSize.Size24X24;
                case OblaLio.UserInterface.OptionImageSize.Size28x28: return OptionImageSize.Size28X28;
                case OblaLio.UserInterface.OptionImageSize.Size32x32: return OptionImageSize.Size32X32;
                default: throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        /// <summary>
        /// Convert from OblaLio group orientation to Toolkit layout orientation
        /// </summary>
        private OptionLayoutOrientation Convert(OblaLio.UserInterface.OptionGroupOrientation value)
        {
            switch (value)
            {
                case OblaLio.UserInterface.OptionGroupOrientation.Horizontal: return OptionLayoutOrientation.Horizontal;
                case OblaLio.UserInterface.OptionGroupOrientation.Vertical: return OptionLayoutOrientation.Vertical;
                default: throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        /// <summary>
        /// Represents the value related to the underlying control has changed
        /// </summary>
        private void OptionValueChanged(object sender, EventArgs e)
        {
            // Re-raised with this group as the sender; the originating option is carried in the
            // event args.
            ValueChanged?.Invoke(this, new OblaLio.UserInterface.InputValueChangedEventArgs(sender));
        }

        private void OptionPreValidate(object sender, OblaLio.UserInterface.PreValidationEventArgs e)
        {
            // The original pre-validation args are passed through inside the new args, next to the
            // originating option.
            PreValidateInput?.Invoke(this, new OblaLio.UserInterface.InputPreValidationEventArgs(sender, e));
        }

        /// <summary>
        /// Represents the value related to the underlying validation has changed
        /// </summary>
        private void OptionValidationChange(object sender, EventArgs e)
        {
            ValidationChanged?.Invoke(this, new OblaLio.UserInterface.InputValueChangedEventArgs(sender));
        }

        /// <summary>
        /// Raised when collection changed, to reflect changes to UI
        /// </summary>
        private void SubItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Detach from the old items first, because both collections are replaced below;
            // otherwise discarded items would keep calling ItemPropertyChanged.
            if (_expander.Options != null)
                foreach (var option in _expander.Options)
                    option.PropertyChanged -= ItemPropertyChanged;

            // Both views are rebuilt from SubItems on every change. Every sub-item must also be an
            // IOptionBaseViewModel, or the cast throws InvalidCastException here while the
            // collection is being filled.
            _expander.Options = new ObservableCollection<IOptionBaseViewModel>(SubItems.Cast<IOptionBaseViewModel>());
            _container.Options = new ObservableCollection<IOptionBaseViewModel>(SubItems.Cast<IOptionBaseViewModel>());
            // Only the container gets a leading horizontal separator. The expander list matches
            // SubItems one-to-one, so the separator never counts toward visibility.
            _container.Options.Insert(0, new OptionSeparatorViewModel { Orientation = OptionLayoutOrientation.Horizontal });

            if (_expander.Options != null)
            {
                foreach (var option in _expander.Options)
                    option.PropertyChanged += ItemPropertyChanged;
                // The group is visible only while at least one child is visible; an empty SubItems
                // hides it.
                Visible = _expander.Options.Any(i => i.Visible);
            }
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matched by the literal property name, so only Visible changes trigger a recount.
            if (e.PropertyName == "Visible")
                Visible = _expander.Options.Any(i => i.Visible);
        }
    }
}
