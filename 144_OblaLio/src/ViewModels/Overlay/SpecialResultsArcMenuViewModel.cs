/*
 * Builds the radial arc menu for special results. The menu is a ring of toggleable flyout buttons
 * for streamlines, particles, wind, rendering and deformation, with a disabled spacer button at
 * each end. The static constructor registers the command names the buttons use. The instance
 * constructor and the four public setters create flyouts that wrap a caller's option container and
 * store them in fields. Each setter then calls UpdateArcMenu, which rebuilds ArcMenu from whatever
 * flyouts the fields hold at that moment, while each nested flyout type picks its command name
 * from IncubatorOptions.ShowSrRingControl.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;
using OblaLio.ViewModels.Toolkit.Radial;
using System.Windows.Forms;
using RalvoLio.ViewModels.Overlay;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Overlay;
using Binding = System.Windows.Data.Binding;
using System.Windows.Data;
using System.Windows;
using OblaLio.UICommands;


namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// Arc menu view model.
    /// </summary>
    internal class SpecialResultsArcMenuViewModel : OptionBaseViewModel, IArcMenuViewModel
    {
        #region Variables

        private ObservableCollection<IRadialButtonViewModel> _ArcMenu;
        private ObservableCollection<IRadialButtonViewModel> _PieMenu;
        /// <summary>
        /// Each flyout field holds the latest flyout built by its setter and stays null until that
        /// setter runs; UpdateArcMenu copies these references into ArcMenu.
        /// </summary>
        private StreamlinesOptionsFlyout streamlinesFlyout;
        private ParticlesOptionsFlyout particlesFlyout;
        private DeflectionOptionsFlyout deformationFlyout;
        private RenderingOptionsFlyout renderingFlyout;
        #endregion

        #region Properties

        /// <summary>
        /// ArcMenu is replaced as a whole on each rebuild rather than edited in place, so consumers
        /// get a new collection instance through SetProperty instead of item changes on the old
        /// one.
        /// </summary>
        public ObservableCollection<IRadialButtonViewModel> ArcMenu
        {
            get => _ArcMenu;
            set => SetProperty(ref _ArcMenu, value);
        }
        
        public ObservableCollection<IRadialButtonViewModel> PieMenu
        {
            get => _PieMenu;
            set => SetProperty(ref _PieMenu, value);
        }

             #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before the first instance is created or a static member of this class is
        /// used, so these names are registered before UpdateArcMenu refers to them. Creating one of
        /// the nested flyout types directly does not run it.
        /// </summary>
        static SpecialResultsArcMenuViewModel()
        {

            // Each call registers a command under its first argument, the name that button view
            // models pass to their base constructors.
            UICommandHelper.CreateTemporaryCommand("ArcMenuShowHeatmap", "Show Heatmap", null, "Toggle heat map on or off", "SrShowResults");
            UICommandHelper.CreateTemporaryCommand("ArcMenuShowParticles", "Show Particles", null, "Toggle particle on or off", "SR_Particles");
            UICommandHelper.CreateTemporaryCommand("ArcMenuShowStreamlines", "Show Stream Lines", null, "Toggle stream lines on or off", "SR_Streamlines");
            UICommandHelper.CreateTemporaryCommand("ArcMenuRenderingFlyout", "Visualization", null, "Rendering and visualization options for results", "SrShowResults");
            UICommandHelper.CreateTemporaryCommand("ArcMenuResultsShowMinMax", "Show Min/Max", null, "Show minimum and maximum values", null);
            UICommandHelper.CreateTemporaryCommand("ArcMenuStreamlinesFlyout", "Visualization", null, "Wind tunnel result options", "SR_Streamlines");
            UICommandHelper.CreateTemporaryCommand("ArcMenuStreamlinesReverse", "Reverse", null, "Reverse wind tunnel direction", null);
            UICommandHelper.CreateTemporaryCommand("ArcMenuStreamlinesPlay", "Play", null, "Resume the simulation", "SR_StartSolver");
            UICommandHelper.CreateTemporaryCommand("ArcMenuParticlesFlyout", "Visualization", null, "Wind tunnel result options", "SR_Particles");
            UICommandHelper.CreateTemporaryCommand("ArcMenuParticlesReverse", "Reverse", null, "Reverse wind tunnel direction", null);
            UICommandHelper.CreateTemporaryCommand("ArcMenuParticlesPlay", "Play", null, "Resume the simulation", "SR_StartSolver");
            UICommandHelper.CreateTemporaryCommand("ArcMenuParticlesColors", "Colors", null, "Show color gradient", "Placeholder");
            UICommandHelper.CreateTemporaryCommand("ArcMenuParticlesMove", "Move", null, "Move the preview", "MoveTool");
            UICommandHelper.CreateTemporaryCommand("ArcMenuDeflectionFlyout", "Deflection", null, "Options for Deflection preview", "SR_Deformation");
            UICommandHelper.CreateTemporaryCommand("ArcMenuDeflectionPlay", "Play", null, "Resume the simulation", "SR_StartSolver");
            UICommandHelper.CreateTemporaryCommand("ArcMenuDeflectionColors", "Stress heatmap", null, "Visualize stresses", "Placeholder");
            UICommandHelper.CreateTemporaryCommand("ArcMenuDeflectionPlayColors", "Live stress heatmap", null, "Visualize stresses in animation", "Placeholder");
            UICommandHelper.CreateTemporaryCommand("ArcMenuDeflectionReset", "Reset", null, "Reset deflection preview", "SR_ResetSolver");
            UICommandHelper.CreateTemporaryCommand("ArcMenuDeflectionTrueDeformation", "True Deformation", null, null, "SR_Deformation");
            UICommandHelper.CreateTemporaryCommand("ArcMenuShowDeflection", "Show Deflection", null, "Toggle deflection on or off", "SR_Deformation");
            UICommandHelper.CreateTemporaryCommand("ArcMenuWindFlyout", "Wind Tunnel", null, "Rendering and visualization options for wind tunnel", "SR_LIC");
            UICommandHelper.CreateTemporaryCommand("ArcMenuStartSolver", "Start Simulation", null, "Start the simulation and see results", "SR_StartSolver");
            UICommandHelper.CreateTemporaryCommand("ArcMenuResetSolver", "Reset Simulation", null, "Reset and start simulation again from the begining", "SR_ResetSolver");
            UICommandHelper.CreateTemporaryCommand("ArcMenuPlane", "Cutaway Plane", null, "Show results on a cutaway plane", "SR_Plane");
            UICommandHelper.CreateTemporaryCommand("ArcMenuCharts", "Charts", null, "Show charts or simulation results", "SR_LearnGroup");
            // Registered with every argument but the name null; both disabled spacer buttons at
            // the ends of the arc use it.
            UICommandHelper.CreateTemporaryCommand("ArcMenuEmptyCommand", null, null, null, null);
        }  
        #endregion
        /// <summary>
        /// The arc with the streamlines, particles and rendering flyouts holding the given option
        /// containers; a null container leaves its flyout to its setter.
        /// </summary>
        public SpecialResultsArcMenuViewModel(OptionContainerViewModel streamlineDispOptions, OptionContainerViewModel particlesDispOptions, OptionContainerViewModel resultsDispOptions)
        {
            // Each non-null container goes through its setter, and each setter rebuilds the arc,
            // so up to three rebuilds happen here before the final one. The deformation flyout has
            // no parameter here and is filled only by SetDeformationFlyoutOptions.
            if (streamlineDispOptions != null)
                SetStreamlinesFlyoutOptions(streamlineDispOptions);
            if (particlesDispOptions != null)
                SetParticlesFlyoutOptions(particlesDispOptions);
            if (resultsDispOptions != null)
                SetRenderingFlyoutOptions(resultsDispOptions);
            // Guarantees ArcMenu is built even when the caller passes null, null, null and no
            // setter runs.
            UpdateArcMenu();
        }

        #region Functions
        public void SetStreamlinesFlyoutOptions(OptionContainerViewModel streamlineDispOptions)
        {
            // The object initializer runs after the flyout's constructor, so the Options
            // collection set here replaces any empty one the constructor made; the flyout ends up
            // holding exactly one entry, the given container.
            streamlinesFlyout = new StreamlinesOptionsFlyout
            {
                Angle = 30,
                ImageSize = OptionImageSize.Small,
                Toggle = true,
                Options = new ObservableCollection<IOptionBaseViewModel> {streamlineDispOptions}
            };
            UpdateArcMenu();
        }
        public void SetParticlesFlyoutOptions(OptionContainerViewModel particlesDispOptions)
        {
            particlesFlyout = new ParticlesOptionsFlyout
            {
                Angle = 30,
                ImageSize = OptionImageSize.Small,
                Toggle = true,
                Options = new ObservableCollection<IOptionBaseViewModel> { particlesDispOptions }
            };
            UpdateArcMenu();
        }

        /// <summary>
        /// Follows the same pattern as the other setters and is the only path that fills the
        /// deformation slot of the arc.
        /// </summary>
        public void SetDeformationFlyoutOptions(OptionContainerViewModel deforamtionDispOptions)
        {
            deformationFlyout = new DeflectionOptionsFlyout
            {
                Angle = 30,
                ImageSize = OptionImageSize.Small,
                Toggle = true,
                Options = new ObservableCollection<IOptionBaseViewModel> { deforamtionDispOptions }
            };
            UpdateArcMenu();
        }
        public void SetRenderingFlyoutOptions(OptionContainerViewModel resultsDispOptions)
        {
            renderingFlyout = new RenderingOptionsFlyout
            {
                Angle = 30,
                ImageSize = OptionImageSize.Small,
                Toggle = true,
                Options = new ObservableCollection<IOptionBaseViewModel> { resultsDispOptions }
            };
            UpdateArcMenu();
        }       

        /// <summary>
        /// Rebuilds ArcMenu from the current fields in a fixed order: spacer, streamlines,
        /// particles, wind, rendering, deformation, spacer. With all flyouts set, the Angle values
        /// add up to 60 + 5 × 30 + 60 = 270.
        /// </summary>
        private void UpdateArcMenu()
        {
            // The wind flyout is created fresh on every rebuild and receives no caller options, so
            // any state held by the previous wind flyout instance is dropped.
            ArcMenu = new ObservableCollection<IRadialButtonViewModel>
            {
                new MelmedexRadialButtonViewModel("ArcMenuEmptyCommand")
                {
                    // The spacers are disabled buttons bound to the empty command; each takes an
                    // Angle of 60 at one end of the arc and offers no action.
                    Angle = 60,
                    Enabled = false
                },
                streamlinesFlyout,
                particlesFlyout,
                new WindOptionsFlyout
                {
                    Angle = 30,
                    ImageSize = OptionImageSize.Small,
                    Toggle = true
                },
                renderingFlyout,
                deformationFlyout,
                new MelmedexRadialButtonViewModel("ArcMenuEmptyCommand")
                {
                    Angle = 60,
                    Enabled = false
                },
            };
        }

        #endregion

        #region Classes
        /// <summary>
        /// The flyout types differ only in their command name and in whether their constructor
        /// creates an Options collection.
        /// </summary>
        public class RenderingOptionsFlyout : MelmedexRadialFlyoutButtonViewModel
        {
            /// <summary>
            /// A static field initializer reads the flag once, when this nested type is first
            /// initialized. Changing ShowSrRingControl later does not change the command name of
            /// new instances, while the constructor's check below reads the flag again on every
            /// construction.
            /// </summary>
            private static string _commandName = IncubatorOptions.ShowSrRingControl
                ? "SpecialResultsShowResults"
                : "ArcMenuRenderingFlyout";
            public RenderingOptionsFlyout() : base(_commandName)
            {
                Toggle = true;

                // With the ring control enabled, this constructor does not assign Options; the
                // outer setter replaces Options either way.
                if (!IncubatorOptions.ShowSrRingControl)
                {
                    Options = new ObservableCollection<IOptionBaseViewModel>();
                }
            }
        }
        public class StreamlinesOptionsFlyout : MelmedexRadialFlyoutButtonViewModel
        {
            private static string _commandName = IncubatorOptions.ShowSrRingControl
                ? "SpecialResultsShowStreamlines"
                : "ArcMenuStreamlinesFlyout";
            /// <summary>
            /// Unlike the rendering, particles and deflection flyouts, this one creates an empty
            /// Options collection regardless of ShowSrRingControl.
            /// </summary>
            public StreamlinesOptionsFlyout() : base(_commandName)
            {
                Toggle = true;
                Options = new ObservableCollection<IOptionBaseViewModel>();
            }
        }
        public class ParticlesOptionsFlyout : MelmedexRadialFlyoutButtonViewModel
        {
            private static string _commandName = IncubatorOptions.ShowSrRingControl
                ? "SpecialResultsShowParticles"
                : "ArcMenuParticlesFlyout";
            public ParticlesOptionsFlyout() : base(_commandName)
            {
                Toggle = true;

                if (!IncubatorOptions.ShowSrRingControl)
                {
                    Options = new ObservableCollection<IOptionBaseViewModel>();
                }
            }
        }
        public class DeflectionOptionsFlyout : MelmedexRadialFlyoutButtonViewModel
        {
            private static string _commandName = IncubatorOptions.ShowSrRingControl
                ? "SpecialResultsShowDeformation"
                : "ArcMenuDeflectionFlyout";
            public DeflectionOptionsFlyout() : base(_commandName)
            {
                Toggle = true;

                if (!IncubatorOptions.ShowSrRingControl)
                {
                    Options = new ObservableCollection<IOptionBaseViewModel>();
                }
            }
        } 
        
        
        /// <summary>
        /// Private and created only by UpdateArcMenu, with no setter, so it never wraps a caller's
        /// option container and always keeps the empty collection from its constructor.
        /// </summary>
        private class WindOptionsFlyout : MelmedexRadialFlyoutButtonViewModel
        {
            private static string _commandName = IncubatorOptions.ShowSrRingControl
                ? "SpecialResultsShowLIC"
                : "ArcMenuWindFlyout";
            public WindOptionsFlyout() : base(_commandName)
            {
                Toggle = true;
                Options = new ObservableCollection<IOptionBaseViewModel>();
            }
        }
        #endregion
    }
}
