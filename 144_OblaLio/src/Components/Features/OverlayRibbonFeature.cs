/*
 * Registers the overlay ribbon under the name "OverlayRibbon" for both IRibbonViewModel and
 * IXmlRibbon; Initialize does nothing.
 */
using OblaLio.IoC;
using Unity;
using Unity.Lifetime;
using RalvoLio.ViewModels;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Ribbon;

namespace OblaLio.Components.Features
{
	public class OverlayRibbonFeature : IApplicationFeature
	{
		public void Configure(IUnityContainer container)
		{
            // The IRibbonViewModel mapping is a per-container singleton; the IXmlRibbon mapping is
            // given no lifetime manager of its own.
            container.RegisterType<IRibbonViewModel, RibbonViewModel>("OverlayRibbon", new ContainerControlledLifetimeManager())
                .RegisterType<IXmlRibbon, RibbonViewModel>("OverlayRibbon");
        }

        public void Initialize(IUnityContainer container)
        {

        }
    }
}
