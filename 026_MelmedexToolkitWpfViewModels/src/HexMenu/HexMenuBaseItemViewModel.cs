/*
 * Holds the shared display settings of a hex menu item: header, help and automation keys,
 * visibility, enabled flag, content alignment, state, position and tooltip. Each setter passes its
 * backing field by ref to SetProperty from ViewModelBase, so every write goes through that one
 * base method. The class is abstract, so these values are used only through a derived item, such
 * as the detail item.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.HexMenu
{
    /// <summary>
    /// Base view model for the window background HexMenuItem options.
    /// </summary>
    public abstract class HexMenuBaseItemViewModel : ViewModelBase, IHexMenuBaseItemViewModel
    {
        #region Fields

        /// <summary>
        /// Header is null until a caller sets it; nothing here builds a default.
        /// </summary>
        IOptionBaseViewModel _header;

        string _guidedHelpKey;

        string _automationId;

        /// <summary>
        /// Starts true, so a new item is enabled without an explicit assignment, and derived
        /// classes inherit this default.
        /// </summary>
        bool _enabled = true;

        /// <summary>
        /// Also true by default, so an item shows unless a caller hides it.
        /// </summary>
        bool _visible = true;

        /// <summary>
        /// Content is centred on both axes unless a caller changes this field or the vertical one
        /// below it.
        /// </summary>
        OptionHorizontalAlignment _horizontalContentAlignment = OptionHorizontalAlignment.Center;

        OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Center;

        /// <summary>
        /// No initializer, so State starts at its enum's default (zero) value; Position on the next
        /// field does the same.
        /// </summary>
        HexMenuItemState _state;

        HexMenuItemPosition _position;

        /// <summary>
        /// ToolTip stays null until assigned, like Header.
        /// </summary>
        IOptionToolTipViewModel _toolTip;
        #endregion

        #region Properties

        /// <inheritdoc/>
        public IOptionBaseViewModel Header
        {
            get
            {
                return _header;
            }

            set
            {
                // Passing the field by ref lets SetProperty write the backing field itself; every
                // setter in this class uses the same pattern.
                SetProperty(ref _header, value);
            }
        }

        /// <inheritdoc/>
        public string GuidedHelpKey
        {
            get
            {
                return _guidedHelpKey;
            }

            set
            {
                SetProperty(ref _guidedHelpKey, value);
            }
        }

        /// <inheritdoc/>
        public string AutomationId
        {
            get
            {
                return _automationId;
            }

            set
            {
                SetProperty(ref _automationId, value);
            }
        }

        /// <inheritdoc/>
        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                SetProperty(ref _visible, value);
            }
        }

        /// <inheritdoc/>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                SetProperty(ref _enabled, value);
            }
        }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return _horizontalContentAlignment;
            }

            set
            {
                SetProperty(ref _horizontalContentAlignment, value);
            }
        }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get
            {
                return _verticalContentAlignment;
            }

            set
            {
                SetProperty(ref _verticalContentAlignment, value);
            }
        }

        /// <inheritdoc/>
        public virtual HexMenuItemState State
        {
            get
            {
                return _state;
            }

            // State is the only virtual property here, so a derived class can override this setter
            // to react when the state changes, while the other properties cannot be overridden.
            set
            {
                SetProperty(ref _state, value);
            }
        }

        /// <inheritdoc/>
        public HexMenuItemPosition Position
        {
            get
            {
                return _position;
            }

            set
            {
                SetProperty(ref _position, value);
            }
        }

        /// <inheritdoc/>
        public IOptionToolTipViewModel ToolTip
        {
            get
            {
                return _toolTip;
            }

            set
            {
                SetProperty(ref _toolTip, value);
            }
        }
        #endregion
    }
}
