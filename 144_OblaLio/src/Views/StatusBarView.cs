/*
 * Makes status bar controls. Each NewInstance call wraps a new StatusBarControl bound to the
 * shared status view model, resource manager and appearance manager, and applies the theme from
 * ThemeHelper.GetTheme. It returns that status view model through the out parameter.
 */
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Styles.Themes;
using RalvoLio.Controls.Generic;
using RalvoLio.Controls.Status;
using RalvoLio.ViewModels;

namespace OblaLio.Views
{
    internal class StatusBarView : IView
    {
        public Control Control { get; private set; }

        public Control NewInstance(out IBaseViewModel viewModel)
        {
            viewModel = viewModels.Status;

            var newControl = new StyleContainer<StatusBarControl>(viewModels.Status, viewModels.ResourceManager, viewModels.AppearanceManager);
            var themeKey = ThemeHelper.GetTheme();
            MelmedexTheme.SetXmlThemeKey(newControl.Content as System.Windows.FrameworkElement, themeKey);
            return newControl;
        }

        private readonly IViewModelsInstance viewModels;
    }
}
