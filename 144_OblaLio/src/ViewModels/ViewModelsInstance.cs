using System.Linq;
using RalvoLio.ViewModels;
using OblaLio.ViewModels.Generic;
using OblaLio.ViewModels.Overlay;

namespace OblaLio.ViewModels
{
   using Unity;
   using OblaLio.IoC;

   /// <summary>
   /// It is the root view model for OblaLio
   /// </summary>
   public class ViewModelsInstance : BaseViewModel, IViewModelsInstance
   {
        #region Private Fields

        /// <summary>
        /// The application appearance manager
        /// </summary>
        private IAppearanceManagerViewModel _appearanceManager;

        /// <summary>
        /// The wpf cockpit view model.
        /// </summary>
        ICockpitViewModel _cockpit;

        /// <summary>
        /// Is cockpit enabled
        /// </summary>
        bool _cockpitEnabled;

        /// <summary>
        /// The standard overlay replaced by the cockpit.
        /// </summary>
        IOblaLioStandardOverlayViewModel _ribbon;

        /// <summary>
        /// The place of the standard overlay in the overlays before the cockpit replaced it.
        /// </summary>
        int _ribbonIndex;

        #endregion

        /// <summary>
        /// Gets or sets the application appearance manager.
        /// </summary>
        /// <value>The application appearance manager.</value>
        [Dependency]
        public IAppearanceManagerViewModel AppearanceManager
        {
            get
            {
                return _appearanceManager;
            }
            set
            {
                _appearanceManager = value;

                // The helper is created only on the first assignment. Later assignments keep it
                // bound to the first manager.
                if (CockpitAppearanceHelper == null)
                {
                    CockpitAppearanceHelper = new CockpitAppearanceHelper(this, _appearanceManager);
                }
            }
        }

        /// <summary>
        /// Gets the resources manager view model.
        /// </summary>
        /// <value>The resources manager.</value>
        public IResourceManagerViewModel ResourceManager { get; private set; }

        /// <summary>
        /// Gets the design window overlay view model.
        /// </summary>
        /// <value>The design window overlay.</value>
        public IDesignWindowOverlayViewModel Overlays { get; private set; }

        /// <summary>
        /// Gets the minimal view model.
        /// </summary>
        /// <value>The minimal.</value>
        public IMinimalViewModel Minimal { get; private set; }

        /// <summary>
        /// Gets the status bar view model.
        /// </summary>
        /// <value>The status bar</value>
        public IStatusBarViewModel Status { get; private set; }

        /// <summary>
        /// Gets the special results view model.
        /// </summary>
        /// <value>The special results bar</value>
        public ISpecialResultsViewModel SpecialResults { get; private set; }

        /// <summary>
        /// Gets the cockpit view model.
        /// </summary>
        /// <value>The cockpit instance.</value>
        public ICockpitViewModel Cockpit
        {
            get
            {
                return _cockpit;
            }
            private set
            {
                if (_cockpit != value)
                {
                    _cockpit = value;
                    // Raised only when the reference actually changes.
                    Notify(nameof(Cockpit));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cockpit enabled].
        /// </summary>
        /// <value><c>true</c> if [cockpit enabled]; otherwise, <c>false</c>.</value>
        public bool CockpitEnabled
        {
            get
            {
                return _cockpitEnabled;
            }
            set
            {
                if (_cockpitEnabled != value)
                {
                    _cockpitEnabled = value;
                    // Overlays change before the notification, so listeners already see the added
                    // or removed cockpit.
                    EnableCockpit(value);
                    Notify(nameof(CockpitEnabled));

                }
            }
        }

        void EnableCockpit(bool value)
        {
            // The standard overlay is looked up before any change to the list.
            var ribbon = Overlays.Overlays.FirstOrDefault(i => i is IOblaLioStandardOverlayViewModel);
            if (value && Cockpit == null)
            {
                // Created only when enabling without an existing cockpit. Re-enabling reuses
                // nothing after a disable, because the instance is disposed.
                Cockpit = new CockpitViewModel(Status) { ArcMenu = new SpecialResultsArcMenuViewModel(null, null, null) };
                // Global option; nothing in this class sets it back to false.
                IncubatorOptions.UseWPFToolOptions = true;
                // The cockpit is added before the standard overlay is removed.
                Overlays.Overlays.Add(Cockpit);
                if (ribbon != null)
                {
                    _ribbon = ribbon as IOblaLioStandardOverlayViewModel;
                    _ribbonIndex = Overlays.Overlays.IndexOf(ribbon);
                    Overlays.Overlays.Remove(ribbon);
                }
            }
            else if (!value &&  Cockpit != null)
            {
                // Removed from the overlays before disposal, then nulled, which raises a Cockpit
                // notification.
                Overlays.Overlays.Remove(Cockpit);
                if (ribbon == null && _ribbon != null)
                {
                    Overlays.Overlays.Insert(_ribbonIndex, _ribbon);
                }
                Cockpit.Dispose();
                Cockpit = null;
            }
            // Runs only when a cockpit exists. After the branches above, that means value is true.
            if (Cockpit != null)
            {
                Cockpit.Visible = value;
            }
        }

        private CockpitAppearanceHelper CockpitAppearanceHelper { get; set; }

        private void Instance_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Disposes only if the close has not been cancelled by the time this handler runs.
            if (!e.Cancel)
                Dispose();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first, then every child view model, including the cockpit
            // and the appearance helper.
            base.Dispose(disposing);

            if (disposing)
            {
                Dispose(ResourceManager);
                Dispose(AppearanceManager);
                Dispose(Overlays);
                Dispose(Minimal);
                Dispose(Status);
                Dispose(SpecialResults);
                Dispose(Cockpit);
                Disposable.Dispose(CockpitAppearanceHelper);
            }
        }
    }
}
