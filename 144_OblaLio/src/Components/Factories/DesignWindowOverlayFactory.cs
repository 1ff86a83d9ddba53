/*
 * Builds the design window overlay view model by adding overlay view models in a fixed order: the
 * ribbon registered as "OverlayRibbon", special results, the standard overlay only when
 * command-line overlay mode is on, the minimal view model and the cockpit. Refresh runs once,
 * after the list is complete.
 */
using RalvoLio.ViewModels;
using Unity;
using OblaLio.ViewModels.Overlay;

namespace OblaLio.Components.Factories
{
    internal class DesignWindowOverlayFactory 
    {
        private readonly IViewModelsInstance _viewModels;
        private readonly IRibbonViewModel _ribbon;
        private readonly IUnityContainer _container;
        private readonly ICockpitViewModel _cockpit;

        /// <summary>
        /// The named dependency picks the "OverlayRibbon" registration made in
        /// OverlayRibbonFeature, which is container-controlled, so every factory receives the same
        /// ribbon instance.
        /// </summary>
        public DesignWindowOverlayFactory(IUnityContainer container, IViewModelsInstance viewModels, [Dependency("OverlayRibbon")] IRibbonViewModel ribbon, ICockpitViewModel cockpit)
        {
            _container = container;
            _viewModels = viewModels;
            _ribbon = ribbon;
            _cockpit = cockpit;
        }

		public DesignWindowOverlayViewModel Create()
        {
            var result = new DesignWindowOverlayViewModel();
			result.Overlays.Add(_ribbon);
			result.Overlays.Add(_viewModels.SpecialResults);
			if (CommandLine.Instance.ModeOverlay)
			{
				// Resolved only inside this branch, so no standard overlay is built when the mode
				// is off.
				result.Overlays.Add(_container.Resolve<IOblaLioStandardOverlayViewModel>());
			}
			result.Overlays.Add(_viewModels.Minimal);
			result.Overlays.Add(_cockpit);
			// Called after all additions so it sees the complete overlay list.
			result.Refresh();
            return result;
        }
    }
}
