/*
 * Static factory that builds toolkit view models and returns them through their interfaces. The
 * tool options factory and the bracket HUD factory both set the process-wide UseToolkitToolOptions
 * flag to true before constructing, so calling either one turns that option on.
 */
using RalvoLio.ViewModels;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;
using DevComponents.DotNetBar;
using Unity;
using OblaLio.IoC;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.ViewModels.Toolkit.Radial;
using OblaLio.ViewModels.Overlay;
using System.Windows;

namespace OblaLio.ViewModels.Toolkit
{
    public static class MelmedexViewModelApi
    {
        public static IOptionButtonViewModel CreateButtonViewModel(string commandName, bool showText = false, bool showImage = true) => new MelmedexOptionButtonViewModel(commandName, showText, showImage, false);
        public static IRadialButtonViewModel CreateRadialButtonViewModel(string commandName) => new MelmedexRadialButtonViewModel(commandName);
        public static IRadialFlyoutButtonViewModel CreateRadialFlyoutButtonViewModel(string commandName) => new MelmedexRadialFlyoutButtonViewModel(commandName);
        public static IOptionContainerViewModel CreateToolGuidesViewModel() => new ToolGuidesViewModel(true);
        public static IOptionContainerViewModel CreateToolOptionsViewModel()
        {
            IncubatorOptions.UseToolkitToolOptions = true;
            return new OptionsPanelViewModel();
        }
        public static IRadialMenuViewModel CreateViewControlsViewModel() => new VccMenuViewModel(); 
        public static IBracketHudViewModel CreateBracketHudViewModel() 
        {
            IncubatorOptions.UseToolkitToolOptions = true;
            // The bracket HUD is a CockpitViewModel whose status bar is resolved from the root
            // container. Its constructor also calls CreateToolOptionsViewModel and hooks
            // MainForm.Instance events, so the main form must already exist.
            return new CockpitViewModel(ContainerRepository.RootContainer.Resolve<IStatusBarViewModel>());
        }
        /// <summary>
        /// The dictionary is read from the shared ResourceManagerViewModel instance on every
        /// access.
        /// </summary>
        public static ResourceDictionary Resources => ResourceManagerViewModel.Instance.Resources;
    }
}
