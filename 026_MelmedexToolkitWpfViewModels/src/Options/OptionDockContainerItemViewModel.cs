using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing an view model for <see cref="IOptionDockContainerItemViewModel"/>.
    /// </summary>
    /// <seealso cref="OptionBaseViewModel" />
    public class OptionDockContainerItemViewModel : OptionBaseViewModel, IOptionDockContainerItemViewModel
    {
        /// <summary>
        /// Position starts at its enum's default value until a caller sets it.
        /// </summary>
        private OptionLayoutPosition _position;
        /// <summary>
        /// The wrapped option is held here instead of being placed in a plain list, so each child
        /// carries its own docking position.
        /// </summary>
        private IOptionBaseViewModel _option;

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public OptionLayoutPosition Position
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

        /// <summary>
        /// Gets or sets the option.
        /// </summary>
        /// <value>The option.</value>
        public IOptionBaseViewModel Option
        {
            get
            {
                return _option;
            }
            set
            {
                SetProperty(ref _option, value);
            }
        }
    }
}
