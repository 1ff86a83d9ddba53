/*
 * Extends the radial button so it can open a flyout holding a nested collection of options. It
 * also adds layout flags: orientation (Vertical by default), indentation, whether the flyout stays
 * open, and column scope. All start off or false except orientation. Every property except
 * ShowIndentBar raises change notification through SetProperty.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using OblaLio.ViewModels.Toolkit.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

namespace OblaLio.ViewModels.Toolkit.Radial
{
    internal class MelmedexRadialFlyoutButtonViewModel : MelmedexRadialButtonViewModel,
        IRadialFlyoutButtonViewModel
    {
        #region constructors

        public MelmedexRadialFlyoutButtonViewModel(string commandName) :
            base(commandName)
        {
        }

        #endregion constructors

        #region fields

        private ObservableCollection<IOptionBaseViewModel> _options;
        private bool _staysOpen = false;
        private bool _indented = false;
        /// <summary>
        /// Nested options lay out vertically unless this is changed.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        private bool _columnScope = false;

        #endregion fields

        #region properties

        public bool Indented
        {
            get
            {
                return _indented;
            }
            set
            {
                SetProperty(ref _indented, value);
            }
        }

        /// <summary>
        /// A plain auto-property, so it raises no change notification; bindings see a new value
        /// only when they read it again.
        /// </summary>
        public bool ShowIndentBar { get; set; }

        /// <summary>
        /// Null until assigned. Replacing the collection raises a notification, while adding or
        /// removing items relies on ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get
            {
                return _options;
            }
            set
            {
                SetProperty(ref _options, value);
            }
        }
        public OptionLayoutOrientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                SetProperty(ref _orientation, value);
            }
        }
        public bool StaysOpen
        {
            get
            {
                return _staysOpen;
            }
            set
            {
                SetProperty(ref _staysOpen, value);
            }
        }
        public bool ColumnScope
        {
            get
            {
                return _columnScope;
            }
            set
            {
                SetProperty(ref _columnScope, value);
            }
        }
        #endregion properties
    }
}
