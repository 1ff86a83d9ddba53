/*
 * Adds checked state, toggle mode and a menu-item treatment to the shared context-menu entry
 * settings.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="IOptionContextMenuItemViewModel"/>.
    /// </summary>
    public class OptionContextMenuItemViewModel : OptionContextMenuBaseViewModel, IOptionContextMenuItemViewModel
    {
        private bool _checked;
        private bool _toggle;
        private OptionMenuItemTreatment _menuItemTreatment;

        /// <summary>
        /// Any assignment to Checked also sets Toggle to true, even Checked = false. An item with
        /// Toggle false becomes a toggle item after that write.
        /// </summary>
        public bool Checked { get => _checked; set { SetProperty(ref _checked, value); Toggle = true; } }
        public bool Toggle { get => _toggle; set => SetProperty(ref _toggle, value); }
        public OptionMenuItemTreatment MenuItemTreatment { get => _menuItemTreatment; set => SetProperty(ref _menuItemTreatment, value); }
    }
}
