/*
 * Builds the application's Unity dependency-injection setup in three steps: obtain a container,
 * register the core services, then create and start the application features. Run() uses the
 * shared root container from ContainerRepository, while Run(container) first makes the supplied
 * container the root one, so on both paths ContainerRepository.RootContainer and the configured
 * container are the same object. Components must be registered before features, because each
 * feature is resolved from the container straight away and its constructor dependencies have to be
 * resolvable at that point.
 */
using System;
using System.Collections.Generic;
using Unity;
using Unity.Lifetime;
using OblaLio.Commands;
using OblaLio.Components;
using OblaLio.Components.Features;
using OblaLio.IoC;
using OblaLio.ViewModels;

namespace OblaLio.Core
{
    public class Bootstrapper
    {
        /// <summary>
        /// Returns the existing shared root container rather than creating a new one; the trace
        /// call only records the startup step.
        /// </summary>
        private IUnityContainer InitializeContainer()
        {
            Program.TraceStartup("Starter.PreInitialize: Unity Container", true);
            return ContainerRepository.RootContainer;
        }

        private void RegisterComponents(IUnityContainer container)
        {
            Program.TraceStartup("Starter.PreInitialize: Register components", true);

            container.RegisterInstance(ContainerRepository.RootContainer);
            

            // Each guarded registration is added only when no default mapping for the interface
            // exists yet, so a mapping placed in the container beforehand, for example by a host
            // that calls Run(container), takes precedence. Registrations with
            // ContainerControlledLifetimeManager yield one shared instance per container, while
            // those without it, like this one, create a new instance on every resolve.
            if (!container.IsRegistered<ICommandLineArgumentProvider>())
            {
                container.RegisterType<ICommandLineArgumentProvider, CommandLineArgumentProvider>();
            }

            if (!container.IsRegistered<IMainForm>())
            {
                container.RegisterType<IMainForm, MainForm>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<Views.IViews>())
            {
                container.RegisterType<Views.IViews, Views.Views>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.Generic.IThreadedUIContext>())
            {
                container.RegisterType<RalvoLio.ViewModels.Generic.IThreadedUIContext, ViewModels.Generic.ThreadedUIContext>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.IAppearanceManagerViewModel>())
            {
                container.RegisterType<RalvoLio.ViewModels.IAppearanceManagerViewModel, AppearanceManagerViewModel>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.IViewModelsInstance>())
            {
                container.RegisterType<RalvoLio.ViewModels.IViewModelsInstance, ViewModelsInstance>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.IStatusBarViewModel>())
            {
                container.RegisterType<RalvoLio.ViewModels.IStatusBarViewModel, StatusBarViewModel>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.IRecentDocumentsViewModel>())
            {
                container.RegisterType<RalvoLio.ViewModels.IRecentDocumentsViewModel, RecentDocumentsViewModel>(new ContainerControlledLifetimeManager());
            }
            
            if (!container.IsRegistered<IRibbonPresentation>())
            {
                container.RegisterType<IRibbonPresentation, OblaLioRibbonPresentation>(new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<IDotNetBarColorGeneratorFactory>())
            {
                container.RegisterType<IDotNetBarColorGeneratorFactory, DotNetBarColorGeneratorFactory>();
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.IRibbonViewModel>())
            {
                container.RegisterType<RalvoLio.ViewModels.IRibbonViewModel, RibbonViewModel>("MinimalRibbon", new ContainerControlledLifetimeManager());
            }

            if (!container.IsRegistered<ViewModels.Ribbon.IXmlRibbon>())
            {
                container.RegisterType<ViewModels.Ribbon.IXmlRibbon, RibbonViewModel>("MinimalRibbon");
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.IOblaLioStandardOverlayViewModel>())
            {
                container.RegisterType<RalvoLio.ViewModels.IOblaLioStandardOverlayViewModel, ViewModels.Overlay.StandardOverlayViewModel>();
            }

            if (!container.IsRegistered<RalvoLio.ViewModels.ICockpitViewModel>())
            {
                container.RegisterType<RalvoLio.ViewModels.ICockpitViewModel, ViewModels.Overlay.CockpitViewModel>(new ContainerControlledLifetimeManager());
            }
            

            // These registrations are unconditional, so they replace any earlier mapping of the
            // same types. They fix each type's lifetime: a single shared instance for
            // RibbonManager, StandardOverlayViewModel, DesignManager and ModuleManager, and a new
            // instance per resolve for the rest.
            container.RegisterType<ApplicationHelper>();
            container.RegisterType<Ribbon.RibbonManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<ViewModels.Overlay.StandardOverlayViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterType<CommandLine>();
            container.RegisterType<MinimalHelper>();
            container.RegisterType<DesignManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IModuleManager, ModuleManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<Thumbnails>();
        }

        /// <summary>
        /// Each feature type is registered as a singleton IApplicationFeature named after its type
        /// and resolved immediately, so the list holds three instances in array order: overlay
        /// ribbon, journal, then user-model module initialization. A distinct name per type keeps
        /// the three mappings from replacing one another under the same interface.
        /// </summary>
        private IList<IApplicationFeature> GetAllFeatures(IUnityContainer container)
        {
            Type[] availableFeatures =
                     {
                         typeof (OverlayRibbonFeature),
                         typeof (JournalFeature),
                         typeof(UserModelModuleInitialization)
                     };

            var fList = new List<IApplicationFeature>();
            foreach (var item in availableFeatures)
            {
                container.RegisterType(typeof(IApplicationFeature), item, item.Name, new ContainerControlledLifetimeManager());
                fList.Add(container.Resolve<IApplicationFeature>(item.Name));
            }

            return fList;
        }

        private void RegisterFeatures(IUnityContainer container)
        {
            List<IApplicationFeature> features = new List<IApplicationFeature>(GetAllFeatures(container));
            // All features are configured before any is initialized, so an Initialize call can
            // rely on registrations that any other feature made in its Configure step.
            features.ForEach(f => f.Configure(container));
            features.ForEach(f => f.Initialize(container));
        }

        public void Run()
        {
            IUnityContainer container =
                InitializeContainer();

            RegisterComponents(container);

            RegisterFeatures(container);
        }

        public void Run(IUnityContainer container)
        {
            // Must be set before registering, because RegisterComponents reads
            // ContainerRepository.RootContainer and registers it as an instance in the container.
            ContainerRepository.RootContainer = container;
            RegisterComponents(container);
            RegisterFeatures(container);
        }
    }
}
