using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using WinForms = System.Windows.Forms;

using OblaLio.Core;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modules;
using OblaLio.Modules.SpecialResults;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;

using RalvoLio.ViewModels;

using Melmedex.Toolkit.Wpf.ViewModels.Options;


using ApolloAdapter;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using WpfMessageBoxButtons = System.Windows.MessageBoxButton;
using WpfMessageBoxImage = System.Windows.MessageBoxImage;
using WpfMessageBoxResult = System.Windows.MessageBoxResult;
using WinFormsMessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using WinFormsMessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using WinFormsDialogResult = System.Windows.Forms.DialogResult;
using System.Windows.Input;

namespace OblaLio
{
    /// <summary>
    /// Visualization module of Special Results.
    /// </summary>
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        private void specialResultsLICSizeAllToBoundingBoxCommand_Execute(object sender, UICommandEventArgs e)
        {
            var proxies = GetToolProxies(VisualizationToolType.LIC).OfType<ILICToolProxy>().ToList();
            RefitLICToBBox(proxies);
        }

        private void RefitLICToBBox(ICollection<ILICToolProxy> licToolProxies)
        {
            // Does nothing for an empty collection. The body runs at most once because of the
            // return at its end.
            while (licToolProxies.Any())
            {
                // Every proxy is fitted to the same cached total bounding box of the active body
                // manager.
                var boundingBox = SrBodyManagerHelper.ActiveBodyManager.CachedTotalBoundingBox;
                foreach (var licProxy in licToolProxies)
                {
                    // Moves the frame origin to the projection of the box center onto the proxy's
                    // current plane. Orientation is kept, so only the in-plane position changes.
                    var origin = new Plane(licProxy.Frame.Origin, licProxy.Frame.DirX, licProxy.Frame.DirY).ProjectPoint(boundingBox.Center).Point;
                    licProxy.Frame = new Frame(origin, licProxy.Frame.DirX, licProxy.Frame.DirY);
                    // Handles are reset after the frame is replaced and before scaling, so they
                    // follow the new origin.
                    licProxy.HandleGroup.ResetHandles();

                    // The scale is computed from the updated frame, so it fits the box as seen
                    // from the new origin.
                    Tuple<double, double> sizes = SrLICToolHelper.GetScaleFromBoundingBox(licProxy.Frame, boundingBox);
                    licProxy.ScaleX = sizes.Item1;
                    licProxy.ScaleY = sizes.Item2;
                }
                return;
            }
        }

        private void specialResultsDeleteHandleCommand_Execute(object sender, UICommandEventArgs e)
        {
            ISpecialResultsHandleGroup hg = GetHandleHit();
            if (hg != null)
            {
                DeleteHandle(hg);
            }
        }
        private void debugSrSetTestFidelityCommand_Execute(object sender, UICommandEventArgs args)
        {
            ApolloInputManager.Instance.SetTestingResolution();
        }


        /// <summary>
        /// Maps a boundary condition type, and optionally one of its properties, to the value info
        /// used for its units. Types not listed return null, so callers must handle a null result.
        /// </summary>
        public static ValueInfo GetValueInfoForBCType(BoundaryConditionType bcType, BcProperty property = BcProperty.Undefined)
        {
            ValueInfo valueInfoToUse = null;
            switch (bcType)
            {
                case BoundaryConditionType.Temperature:
                    valueInfoToUse = TemperatureValueInfo.Instance;
                    break;
                case BoundaryConditionType.Power:
                    valueInfoToUse = PowerValueInfo.Instance;
                    break;
                case BoundaryConditionType.HeatFlux:
                    valueInfoToUse = HeatFluxValueInfo.Instance;
                    break;
                case BoundaryConditionType.Convection:
                    // For convection, an unspecified property falls back to the temperature unit.
                    // Any other property uses the convection unit.
                    if (property == BcProperty.GradientTemperature || property == BcProperty.Undefined)
                        valueInfoToUse = TemperatureValueInfo.Instance;
                    else
                        valueInfoToUse = ConvectionValueInfo.Instance;
                    break;
                case BoundaryConditionType.Radiation:
                    // For radiation, the GradientTemperature and EmbeddingFactor properties use
                    // the temperature unit and ViewFactor uses the emissivity unit. Any other
                    // property, including Undefined, uses the convection unit.
                    if (property == BcProperty.GradientTemperature || property == BcProperty.EmbeddingFactor)
                        valueInfoToUse = TemperatureValueInfo.Instance;
                    else if (property == BcProperty.ViewFactor)
                        valueInfoToUse = EmissivityValueInfo.Instance;
                    else
                        valueInfoToUse = ConvectionValueInfo.Instance;
                    break;
                case BoundaryConditionType.HeatGeneration:
                    valueInfoToUse = ConvectionValueInfo.Instance;
                    break;
                case BoundaryConditionType.AngularVelocity:
                    // RotationCenter is a position, so it is given a length unit across the
                    // rotating and force types.
                    if (property == BcProperty.RotationCenter)
                        valueInfoToUse = LengthValueInfo.Instance;
                    else
                        valueInfoToUse = AngularVelocityValueInfo.Instance;
                    break;
                case BoundaryConditionType.Screw:
                    if (property == BcProperty.RotationCenter)
                        valueInfoToUse = LengthValueInfo.Instance;
                    else
                        valueInfoToUse = AngularVelocityValueInfo.Instance;
                    break;
                case BoundaryConditionType.Velocity:
                    valueInfoToUse = VelocityValueInfo.Instance;
                    break;
                case BoundaryConditionType.Bearing:
                    // For bearings, the Tanget property is a velocity, RotationCenter is a length,
                    // and all other properties are angular velocities.
                    if (property == BcProperty.Tanget)
                        valueInfoToUse = VelocityValueInfo.Instance;
                    else if (property == BcProperty.RotationCenter)
                        valueInfoToUse = LengthValueInfo.Instance;
                    else
                        valueInfoToUse = AngularVelocityValueInfo.Instance;
                    break;
                case BoundaryConditionType.Pressure:
                case BoundaryConditionType.NormalEndloadStress:
                    valueInfoToUse = PressureValueInfo.Instance;
                    break;
                case BoundaryConditionType.DisplacementFixed:
                    valueInfoToUse = LengthValueInfo.Instance;
                    break;
                case BoundaryConditionType.ForceDistributed:
                    valueInfoToUse = ForceValueInfo.Instance;
                    break;
                case BoundaryConditionType.ForceNode:
                    if (property == BcProperty.RotationCenter)
                        valueInfoToUse = LengthValueInfo.Instance;
                    else
                        valueInfoToUse = ForceValueInfo.Instance;
                    break;
                case BoundaryConditionType.ForceGravity:
                case BoundaryConditionType.Debug:
                case BoundaryConditionType.VolumePenaltyFactor:
                case BoundaryConditionType.BulkModulusPenaltyFactor:
                case BoundaryConditionType.MaxVolumeFractionLastLayer:
                    valueInfoToUse = UnitlessDoubleValueInfo.Instance;
                    break;
                case BoundaryConditionType.ForceRotational:
                    valueInfoToUse = AccelerationValueInfo.Instance;
                    break;
                case BoundaryConditionType.MomentDistributed:
                    valueInfoToUse = MomentValueInfo.Instance;
                    break;
                case BoundaryConditionType.MassFlowInlet:
                    valueInfoToUse = MassFlowValueInfo.Instance;
                    break;
                case BoundaryConditionType.FluidMassSource:
                    if (property == BcProperty.RotationCenter)
                        valueInfoToUse = LengthValueInfo.Instance;
                    else
                        valueInfoToUse = SpecialResultsMassValueInfo.Instance;
                    break;
                case BoundaryConditionType.ElectricPotential:
                    valueInfoToUse = ElectricPotentialValueInfo.Instance;
                    break;
                case BoundaryConditionType.ApplyCurrentDensity:
                    valueInfoToUse = CurrentDenistyValueInfo.Instance;
                    break;
                case BoundaryConditionType.ApplyCurrentStrap:
                    valueInfoToUse = ElectricCurrentValueInfo.Instance;
                    break;
                // Magnetic vector potential is mapped to the temperature value info here.
                case BoundaryConditionType.MagneticVectorPotential:
                    valueInfoToUse = TemperatureValueInfo.Instance;
                    break;
            }

            return valueInfoToUse;
        }

        private void SetBoundaryConditionCommandHandlers(BoundaryConditionUICommand boundaryConditionUICommand)
        {
            // Fails early with a null argument. Both the set and update handlers below are built
            // from this command's boundary condition type.
            if (boundaryConditionUICommand == null)
            {
                throw new ArgumentNullException("boundaryConditionUICommand");
            }

            // The set handler is created with SupportType.NONE.
            UICommandHelper.SetCommandHandlers(boundaryConditionUICommand,
                CreateSetBcTypeUIHandler(boundaryConditionUICommand.BoundaryConditionType,
                SupportType.NONE, false),
                CreateBCUpdateHandler(boundaryConditionUICommand.BoundaryConditionType),
                true);
        }

        //----------------------------------------------------------------------

        #region ISpecialResultsModule Members

        /// <summary>
        /// Gets the current display state of the solver, as controlled by the UI.
        /// </summary>
        public UISolverState CurrentSolverUIState
        {
            get { return solverUIState; }
        }

        /// <summary>
        /// Gets whether the solver is currently running from the UI perspective.
        /// It is possible to have a transient solve running without this being true, for example if a solve is started using the DSReporting API.
        /// </summary>
        public bool IsSolverRunning
        {
            get { return this.CurrentSolverUIState == UISolverState.Running; }
        }

        public void ResetSolverUIState()
        {
            this.solverUIState = UISolverState.Stopped;
        }

        public bool IsInverseSurface()
        {
            // Compares against the render method of the active result proxy. With no proxy the
            // mode is the (averaged) continuous surface, so this returns false.
            return CurrentDisplayMode == (int)OblaLio.ResultsRenderMethod.InverseSurface;
        }

        /// <summary>
        /// Gets the current display mode, can be one of SurfaceDisplayMode defined
        /// </summary>
        public int CurrentDisplayMode
        {
            get
            {
                var proxy = ActiveResultProxy;
                if (proxy != null)
                {
                    return (int)proxy.RenderMethod;
                }
                // Default when no result proxy is active.
                return (int)OblaLio.ResultsRenderMethod.Surface;
            }
        }

        internal ResultDisplay ResultDisp
        {
            get { return this.resultDisp; }
        }

        /// <summary>
        /// Gets the status of the display planes, which determined by the results shown the modified
        /// </summary>
        public bool ResultShown
        {
            get { return ResultDisp.ResultShown; }

        }

        /// <summary>
        /// Gets the status of the Cut Planes display
        /// </summary>
        public bool CutPlaneOn
        {
            get { return ResultDisp.CutPlaneOn; }
        }

        /// <summary>
        /// Streamlines display status
        /// </summary>
        public bool StreamlinesOn
        {
            get { return ResultDisp.StreamlinesOn; }
            set
            {
                // if no change do nothing
                if (ResultDisp.StreamlinesOn == value)
                {
                    return;
                }

                // Turn on/off
                ResultDisp.StreamlinesOn = value;
            }
        }

        /// <summary>
        /// Particles display status
        /// </summary>
        public bool ParticlesOn
        {
            get { return ResultDisp.ParticlesOn; }
            set
            {
                // if no change do nothing
                if (ResultDisp.ParticlesOn == value)
                {
                    return;
                }

                // Turn on/off
                ResultDisp.ParticlesOn = value;
            }
        }

        /// <summary>
        /// Vectors display status
        /// </summary>
        public bool VectorsOn
        {
            get { return ResultDisp.VectorsOn; }
            set
            {
                // if no change do nothing
                if (ResultDisp.VectorsOn == value)
                {
                    return;
                }

                // Turn on/off
                ResultDisp.VectorsOn = value;
            }
        }

        /// <summary>
        /// Deformation display status
        /// </summary>
        public bool DeformationOn
        {
            get { return ResultDisp.DeformationOn; }
            set
            {
                // if no change do nothing
                if (ResultDisp.DeformationOn == value)
                {
                    return;
                }

                // Turn on/off
                ResultDisp.DeformationOn = value;
            }
        }

        public event Action OnDeformationDisplayStateChanged;

        /// <summary>
        /// LIC display status
        /// </summary>
        public bool LICOn
        {
            get { return ResultDisp.LICOn; }
            set
            {
                // if no change do nothing
                if (ResultDisp.LICOn == value)
                {
                    return;
                }

                // Turn on/off
                ResultDisp.LICOn = value;
            }
        }

        /// <summary>
        /// Min/Max display status
        /// </summary>
        public bool ResultsShowMaxMin
        {
            get
            {
                var proxy = ActiveResultProxy;
                // With no active proxy, this reads false and writes are ignored.
                return (proxy == null) ? false : proxy.ShowMaxMin;
            }
            set
            {
                var proxy = ActiveResultProxy;

                // if there is an active proxy, and it's different to the new value, set the new value
                if ((proxy != null) && (proxy.ShowMaxMin != value))
                {
                    proxy.ShowMaxMin = value;
                }
            }
        }

        /// <summary>
        /// Sets whether the result is shown
        /// </summary>
        /// <param name="value"></param>
        public void SetResultShown(bool value)
        {
            // Writes before the result display has been created are ignored.
            if (resultDisp != null)
            {
                resultDisp.ResultShown = value;
            }
        }

        /// <summary>
        /// Reset the result display object
        /// </summary>
        public void ResetResultDisplay()
        { 
            // Unsubscribes and disposes the old display before replacing it, so stale handlers do
            // not fire and the old display does not stay referenced through events.
            if (this.resultDisp != null)
            {
                this.resultDisp.ResultDisplayChanged -= this.ResultDisplayChanged;
                this.resultDisp.CutPlaneDisplayChanged -= this.CutPlaneDisplayChanged;
                this.resultDisp.StreamlineDisplayChanged -= this.StreamlineDisplayChanged;
                this.resultDisp.ParticleDisplayChanged -= this.ParticleDisplayChanged;
                this.resultDisp.LICDisplayChanged -= this.LICDisplayChanged;
                this.resultDisp.DeformationDisplayChanged -= this.DeformationDisplayChanged;
                this.resultDisp.Dispose();
            }
            
            // The new display is subscribed to the same six handlers the old one was detached
            // from. Keep both lists in step.
            this.resultDisp = new ResultDisplay(this);
            this.resultDisp.ResultDisplayChanged += this.ResultDisplayChanged;
            this.resultDisp.CutPlaneDisplayChanged += this.CutPlaneDisplayChanged;
            this.resultDisp.StreamlineDisplayChanged += this.StreamlineDisplayChanged;
            this.resultDisp.ParticleDisplayChanged += this.ParticleDisplayChanged;
            this.resultDisp.LICDisplayChanged += this.LICDisplayChanged;
            this.resultDisp.DeformationDisplayChanged += this.DeformationDisplayChanged;
        }

        /// <summary>
        /// Turns off all the display bool settings
        /// </summary>
        public void TurnOffAllResultsDisplay()
        {
            // store the current state of the display settings which are about to be turned off
            ResultDisp.TurnOffAllDisplay();
        }

        /// <summary>
        /// Restores all the display bool settings previously stored by TurnOffAllResultsDisplay()
        /// </summary>
        public void RestoreAllResultsDisplay()
        {
            ResultDisp.RestoreDisplayState();
        }

        /// <summary>
        /// Event handler for result display changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResultDisplayChanged(object sender, EventArgs e)
        {
            OnResultsDisplayChanged();
            // Updates the fluid volume even when no window is active.
            SrBodyManagerHelper.UpdateFluidVolume();
        }

        /// <summary>
        /// When result display changed, update ourselves
        /// </summary>
        private void OnResultsDisplayChanged()
        {
            // Without an active window there is no view to update, so nothing is done.
            if (ActiveWindow == null)
            {
                return;
            }

            if (ResultDisp.ResultShown)
            {
                EnsureSrPlaneLocation();
            }
        }

        /// <summary>
        /// Ensures the location of the result plane of the active result proxy
        /// </summary>
        internal void EnsureSrPlaneLocation()
        {
            var proxy = ActiveResultProxy;
            if (proxy == null)
            {
                return;
            }

            proxy.EnsureSrPlaneLocation();
        }

        /// <summary>
        /// Cut planes display changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CutPlaneDisplayChanged(object sender, EventArgs e)
        {
            EnsureSrPlaneLocation();
        }

        /// <summary>
        /// Streamlines display changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StreamlineDisplayChanged(object sender, EventArgs e)
        {
            OnStreamlinesDisplayChange();
        }

        /// <summary>
        /// Update active streamlines if any, and pop up UI panel
        /// </summary>
        private void OnStreamlinesDisplayChange()
        {
            if (ActiveWindow == null)
            {
                return;
            }

            if (ResultDisp.StreamlinesOn)
            {
                // Pops the options panel only the first time streamlines are turned on, and not
                // when the ring control replaces it.
                if (!this.streamlinePanelPoppedOnce && !IncubatorOptions.ShowSrRingControl)
                {
                    this.srViewModel.DisplayOptionsContainer = this.streamlineDispOptions;
                    this.streamlinePanelPoppedOnce = true;
                }
            }
            else if (this.srViewModel.DisplayOptionsContainer == this.streamlineDispOptions)
            {
                this.srViewModel.DisplayOptionsContainer = null;
            }
        }

        /// <summary>
        /// Particles display changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParticleDisplayChanged(object sender, EventArgs e)
        {
            OnParticleDisplayChange();
        }

        /// <summary>
        /// Update particles if any, and pop up UI panel
        /// </summary>
        private void OnParticleDisplayChange()
        {
            if (ActiveWindow == null)
            {
                return;
            }

            if (ResultDisp.ParticlesOn)
            {
                // Same pop-once rule as streamlines, tracked by its own flag.
                if (!this.particlesPanelPoppedOnce && !IncubatorOptions.ShowSrRingControl)
                {
                    this.srViewModel.DisplayOptionsContainer = ParticlesDispOptions;
                    this.particlesPanelPoppedOnce = true;
                }
            }
            else if (this.srViewModel.DisplayOptionsContainer == ParticlesDispOptions)
            {
                this.srViewModel.DisplayOptionsContainer = null;
            }
        }

        /// <summary>
        /// LIC display changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LICDisplayChanged(object sender, EventArgs e)
        {
            OnLICDisplayChange();
        }

        /// <summary>
        /// Handles a change of the LIC display
        /// </summary>
        private void OnLICDisplayChange()
        {
        }

        /// <summary>
        /// Deformation display changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeformationDisplayChanged(object sender, EventArgs e)
        {
            OnDeformationDisplayChanged();
        }

        /// <summary>
        /// Update the deformation options panel and field visualization tools, and notify listeners
        /// </summary>
        private void OnDeformationDisplayChanged()
        {
            if (ActiveWindow == null)
            {
                return;
            }

            // Turning deformation off closes the panel only if it shows the deformation options.
            if (!ResultDisp.DeformationOn)
            {
                if (srViewModel.DisplayOptionsContainer == this.deforamtionDispOptions)
                {
                    srViewModel.DisplayOptionsContainer = null;
                }
            }
            else
            {
                // Turning deformation on switches the field visualization tools off.
                TurnOffFieldVisTools();
            }

            // Listeners are notified only when a window is active, because the method returns
            // early otherwise.
            if (this.OnDeformationDisplayStateChanged != null)
            {
                OnDeformationDisplayStateChanged();
            }
        }

        /// <summary>
        /// Returns true if we are currently animating the streamlines
        /// </summary>
        public bool StreamlinesAnimationOn
        {
            get
            {
                // Without this, a hidden streamline display could still count as animating through
                // its proxies.
                if (!ResultDisp.StreamlinesOn)
                    return false;

                // True when any visible streamline proxy is animating.
                return GetToolProxies(VisualizationToolType.Streamline).OfType<StreamlineToolProxy>().Any(h => h.Visible && h.IsAnimating);
            }
        }

        /// <summary>
        /// Returns true if we are currently animating the particles
        /// </summary>
        public bool ParticlesAnimationOn
        {
            get
            {
                var proxy = ActiveParticleProxy;

                return
                    ResultDisp.ParticlesOn
                    &&
                    proxy != null
                    &&
                    (proxy.Visible && proxy.IsAnimating);
            }
        }

        /// <summary>
        /// Returns true if we are currently animating the vectors
        /// </summary>
        public bool VectorAnimationOn
        {
            get
            {
                var proxy = ActiveVectorProxy;

                return
                    ResultDisp.VectorsOn
                    &&
                    proxy != null
                    &&
                    (proxy.Visible && proxy.IsAnimating);
            }
        }

        /// <summary>
        /// Returns true if we are currently animating the LIC
        /// </summary>
        public bool LICAnimationOn
        {
            get
            {
                var proxy = ActiveLICProxy;

                return
                    ResultDisp.LICOn
                    &&
                    proxy != null
                    &&
                    (proxy.Visible && proxy.IsAnimating);
            }
        }

        /// <summary>
        /// Returns true if we are currently animating the surface deformation
        /// </summary>
        public bool DeformationAnimationOn
        {
            get
            {
                var proxy = ActiveSurfaceAnimationProxy;

                return
                    ResultDisp.DeformationOn
                    &&
                    proxy != null
                    &&
                    (proxy.Visible && proxy.IsAnimating);
            }
        }

        /// <summary>
        /// Returns true if we are currently animating any of our results.
        /// </summary>
        public bool AnimationOn
        {
            get
            {
                // if we are not animating, then no Idle handler is needed
                if (!(
                    StreamlinesAnimationOn ||
                    ParticlesAnimationOn ||
                    DeformationAnimationOn))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets whether clipping plane is on or off
        /// </summary>
        public bool IsClippingPlane
        {
            get { return ResultDisp.IsClippingPlane; }
        }

        /// <summary>
        /// Gets the current SR solution manager.  One possible return value is
        /// OblaLio.SpecialResultsFoundation.SrSolutionManager.Manager.
        /// </summary>
        public ISpecialResultsSolutionManager SolutionManager
        {
            get { return SrSolutionManager.Manager; }
        }

        #endregion

        #region Session events

        /// <summary>
        /// Configures the session to listen to the events it needs to process.
        /// </summary>
        /// <param name="session">The session to configure</param>
        private void SetSessionEventHandlers(IApolloSolveSession session)
        {
            // Weak subscriptions, so the session does not keep this module alive. The event names
            // are matched as strings and must equal the session's event names.
            WeakEventManager<IApolloSolveSession, EventArgs>.AddHandler(session, "SolveComplete", Session_SolveComplete);
            WeakEventManager<IApolloSolveSession, EventArgs>.AddHandler(session, "UpdatingInputs", Session_UpdatingInputs);
            WeakEventManager<IApolloSolveSession, EventArgs>.AddHandler(session, "SolveRequestUpdate", Session_SolveRequestUpdate);
            WeakEventManager<IApolloSolveSession, SolveExitedEventArgs>.AddHandler(session, "SolveExited", Session_SolveExited);
            WeakEventManager<IApolloSolveSession, EventArgs>.AddHandler(session, "TopoOptSolverChanged", Session_TopoOptSolverChanged);
        }



        /// <summary>
        /// Gets called before the session is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void CurrentDocument_SessionChanging(object sender, EventArgs args)
        {
            // Runs on the main thread. The Idle handler is removed first, so no idle-time
            // animation runs while the session is torn down. OnSessionChanged puts it back once
            // the new session is set up.
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                UICommandManager.Instance.TakeAwayIdle();
                ResetSolveComplete();
                ResetSolverUIState();
                AnimateSolverPauseButton(false);
                var specialResultsController = CommandContainer.specialResultsSetTimeAveragedResultCommand;
                // The time-averaged result command is hidden, disabled and unchecked until the new
                // solver is known.
                specialResultsController.Enabled = specialResultsController.Visible = false;
                specialResultsController.Checked = false;
            }));

            // Called outside the queued task, so the legend is notified on the calling thread,
            // possibly before the task above has run.
            OnSessionChanging();
        }

        /// <summary>
        /// Handler for the session changing event.
        /// </summary>
        private void OnSessionChanging()
        {
            this.srViewModel.Legend.OnSessionChanging();
        }

        /// <summary>
        /// Occurs after the solver changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void CurrentDocument_SessionChanged(object sender, EventArgs args)
        {
            OnSessionChanged(sender as IApolloDocument);
        }

        /// <summary>
        /// Occurs after the current document has started a new session.
        /// </summary>
        public event EventHandler SessionChanged;

        /// <summary>
        /// Handlers for the SessionChanged event.
        /// </summary>
        private void OnSessionChanged(IApolloDocument document)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                // A null document or solver leaves transientSolver null. The time-averaged command
                // then stays hidden, disabled and unchecked.
                var solver = document?.Solver;
                var transientSolver = solver as IApolloTransientSolver;

                var specialResultsController = CommandContainer.specialResultsSetTimeAveragedResultCommand;
                specialResultsController.Enabled = specialResultsController.Visible = transientSolver != null;
                // The check mirrors the transient solver's own TimeResultFiltering setting.
                specialResultsController.Checked = transientSolver != null && transientSolver.TimeResultFiltering;

                UpdateTransientSolverOptions(solver);
                AnimateSolverPauseButton(false);

                // Old proxies are cleared before the legend and listeners are notified, and are
                // rebuilt only after SessionChanged has been raised.
                ClearSrProxies();
                this.srViewModel.Legend.OnSolverChanged();

                ISpecialResultsLoadCase loadCase;
                ISpecialResultsSolution currentSolution = this.SolutionManager.CurrentSolution;
                // Clears the inflation preview only for a current solution that is a load case
                // registered with the enabled topology optimization.
                if (ApolloTopologyOptimizationInstance.IsEnabled
                    && currentSolution != null
                    && SpecialResultsLoadCase.IsLoadCase(currentSolution.Parent, currentSolution, out loadCase)
                    && ApolloTopologyOptimizationInstance.ContainsSolution(currentSolution))
                {
                    ClearTopoOptInflationPreview();
                }

                this.SessionChanged?.Invoke(this, EventArgs.Empty);

                UpdateProxies();
                // Restores the Idle handler removed in CurrentDocument_SessionChanging.
                UICommandManager.Instance.PutBackIdle();
            }));
        }

        public IApolloSolver Solver
        {
            get { return ApolloDocumentHelper.Solver; }
        }

        public bool SolverPausedOrNotStarted
        {
            get 
            {
                // With no solver this reports false, not "not started".
                if (this.Solver == null) 
                {
                    return false;
                }

                SolverState state = this.Solver.GetSolverState();
                return (state == SolverState.Suspend || state == SolverState.NotStarted);
            }
        }

        /// <summary>
        /// Reset solve complete
        /// </summary>
        public void ResetSolveComplete()
        {
            this.solveComplete = false;
        }

        /// <summary>
        /// Solver complete status
        /// </summary>
        public bool SolveCompleted
        {
            get
            {
                return this.solveComplete;
            }
        }

        /// <summary>
        /// IsSolving is true only when on is set and the solver is not a transient fluid solver.
        /// </summary>
        private void AnimateSolverPauseButton(bool on)
        {
            var transientSolver = Solver as IApolloTransientFluidSolver;
            this.srViewModel.SpecialResultsGlobal.IsSolving = transientSolver == null && on;
        }

        private void Session_SolveExited(object sender, SolveExitedEventArgs e)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {

                // Only NotStarted and Suspend map to a UI state here. Any other solver state
                // leaves solverUIState unchanged.
                switch (ApolloDocumentHelper.Solver.GetSolverState())
                {
                    case SolverState.NotStarted:
                        {
                            this.solverUIState = UISolverState.Stopped;
                            break;
                        }
                    case SolverState.Suspend:
                        {
                            this.solverUIState = UISolverState.Paused;
                            break;
                        }
                    default:
                        break;
                }

                ResetSolveComplete();
                AnimateSolverPauseButton(false);

                // This status message is reported on every solve exit, whatever the exit arguments
                // hold.
                Session.Current.StatusQueue.ReportStatus(Resources.SpecialResultsApolloOutOfMemory);
            }));
        }

        /// <summary>
        /// Occurs when the solve completes.
        /// </summary>
        public event EventHandler SolveComplete;

        private void OnSolveComplete()
        {
            this.SolveComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handle the solver complete event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Session_SolveComplete(object sender, EventArgs args)
        {
            // Runs on the raising thread, not marshalled to the main thread. solveComplete stays
            // true until a session change, a solve exit or an input update resets it.
            AnimateSolverPauseButton(false);
            this.solveComplete = true;
            OnSolveComplete();
        }

        /// <summary>
        /// Occurs when a solve request is unhealthy and prior to an update. Solver inputs must never be updated in a handler for this event.
        /// </summary>
        public event EventHandler SolverUpdatingInputs;

        private void OnSolverUpdatingInputs()
        {
            SolverUpdatingInputs?.Invoke(this.Solver, EventArgs.Empty);
        }

        /// <summary>
        /// Handler for SolveUpdatingInputs event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Session_UpdatingInputs(object sender, EventArgs args)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                ResetSolveComplete();
                // A null solver is treated as NotStarted, so the pause button is not animated.
                SolverState currentState = (this.Solver == null ? SolverState.NotStarted : this.Solver.GetSolverState());
                // Only the first Running update of a topology optimization marks the UI as
                // Running. IsInProgress guards against repeating this on later input updates.
                if (currentState == SolverState.Running
                    && !ApolloTopologyOptimizationInstance.IsInProgress
                    && ApolloTopologyOptimizationInstance.IsEnabled)
                {
                    solverUIState = UISolverState.Running;
                    ApolloTopologyOptimizationInstance.IsInProgress = true;
                }

                AnimateSolverPauseButton(currentState == SolverState.Running);

                // Raised after the state and button updates, on the main thread. Per the event
                // contract, handlers must not change solver inputs.
                OnSolverUpdatingInputs();
            }));
        }

        /// <summary>
        /// Handler for the solveRequestUpdated event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Session_SolveRequestUpdate(object sender, EventArgs args)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                this.srViewModel.Legend.OnSolveRequestUpdate();
            }));
        }

        /// <summary>
        /// Occurs when the TopoOptSolver is changed. Allows us to pass the topoOpt solver to dependent class members.
        /// </summary>
        public event EventHandler TopoSolverChanged;

        private void OnTopoSolverChanged()
        {
            TopoSolverChanged?.Invoke(this.Solver, EventArgs.Empty);
        }

        /// <summary>
        /// Handler for the session's TopoOptSolverChanged event.
        /// Invokes the TopoSolverChanged event on the main thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Session_TopoOptSolverChanged(object sender, EventArgs e)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                this.OnTopoSolverChanged();
            }));
        }

        #endregion Session events

        #region Single operation methods

        private IDictionary<IDocument, SingleOperationStates> DocumentSingleOperations
        {
            get
            {
                // Iterates over a copy, so entries can be removed from the live dictionary without
                // invalidating the enumerator.
                foreach (var operations in new Dictionary<IDocument, SingleOperationStates>(this.documentSingleOperations))
                {
                    // Drops entries whose document is no longer open. Every read of this property
                    // prunes the dictionary first.
                    if (!DocManager.Instance.Documents.Contains(operations.Key))
                        this.documentSingleOperations.Remove(operations);
                }

                return this.documentSingleOperations;
            }
        }

        /// <summary>
        /// If user has requested to automatically show deformation, and this is the first solve after opening the document or creating a new session, show deformation.
        /// Requires solve to have finished and returned a healthy status.
        /// </summary>
        private void AutoSwitchOnDeformation()
        {
            // Acts only once the UI has left Running on a modal solution and deformation is not
            // already shown.
            if (this.solverUIState == UISolverState.Running || !this.SolutionManager.IsModalSolution() || this.ResultDisp.DeformationOn)
                return;

            bool switchOn = false;
            // Assumes the active interaction window is an IHostWindow. The cast throws if it is
            // not.
            var activeDocument = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
            SingleOperationStates operations;

            // The first call for a document records AutoDeformationOn, so deformation is switched
            // on automatically at most once per document entry. A document that has been pruned
            // from the dictionary counts as new again.
            if (!this.DocumentSingleOperations.TryGetValue(activeDocument, out operations))
            {
                switchOn = true;
                this.DocumentSingleOperations.Add(activeDocument, new SingleOperationStates() { AutoDeformationOn = true });
            }
            else
            {
                operations = this.DocumentSingleOperations[activeDocument];
                if (!operations.AutoDeformationOn)
                {
                    switchOn = true;
                    operations.AutoDeformationOn = true;
                }
            }

            if (switchOn)
            {
                // Reuses the command's own execute handler, so the automatic switch behaves the
                // same as the user choosing Show Deformation.
                SpecialResultsShowDeformation_Execute(CommandContainer.specialResultsShowDeformationCommand,
                    UICommandEventArgs.Empty);
            }
        }

        #endregion

        #region Solver events

        /// <summary>
        /// Occurs before the solver state changes.
        /// </summary>
        public event EventHandler<UISolverState> SolverStateChanging;

        private void OnSolverStateChanging(UISolverState newUiState)
        {
            SolverStateChanging?.Invoke(this, newUiState);
        }

        /// <summary>
        /// Occurs after the solver state changes.
        /// </summary>
        public event EventHandler SolverStateChanged;

        private void OnSolverStateChanged()
        {
            // The wait happens only when the UI has already left Running and a solver exists. When
            // the UI state is Running, the command text is updated at once with no wait.
            if (this.solverUIState != UISolverState.Running && this.Solver != null)
            {
                double timeout = 4.0;
                double timeSinceRequest = SwissClock.SecondsTick;

                // Blocks the caller for up to 4 seconds of SwissClock time. It waits while the
                // solver still reports Running, or while topology optimization is enabled and
                // still in progress, so the steps below see a settled solver state.
                while (SwissClock.SecondsTick - timeSinceRequest < timeout &&
                      (ApolloSolver.CurrentSolver.GetSolverState() == SolverState.Running ||
                      (ApolloTopologyOptimizationInstance.IsEnabled && ApolloTopologyOptimizationInstance.IsInProgress)))
                {
                    // Set on every pass while waiting, then cleared after the loop, whether the
                    // wait ended on a state change or on the timeout.
                    this.isWaitingForSolverStop = true;
                    this.Wait();
                }

                this.isWaitingForSolverStop = false;
            }

            // Keeps the topology optimization progress flag in step with the UI state. A Paused or
            // Stopped UI clears it, and Running sets it.
            if (ApolloTopologyOptimizationInstance.IsEnabled)
                ApolloTopologyOptimizationInstance.IsInProgress = IsSolverRunning;

            var specialResultsController = CommandContainer.specialResultsStartSolveCommand;
            // While the solver is running, one command both shows and hints "pause". In every
            // other state it shows "start".
            specialResultsController.Text = this.solverUIState == UISolverState.Running ? Resources.SrPauseSolver : Resources.SrStartSolver;
            specialResultsController.Hint = this.solverUIState == UISolverState.Running ? Resources.SrPauseSolver : Resources.SrStartSolver;

            // Switch on deformation automatically after a modal or transient solve completes.
            this.AutoSwitchOnDeformation();

            // The pause button is only re-evaluated here for solvers that are not transient fluid
            // solvers. AnimateSolverPauseButton forces IsSolving to false for transient fluid
            // solvers in any case.
            if (!(Solver is IApolloTransientFluidSolver))
            {
                var state = this.Solver == null ? SolverState.NotStarted : this.Solver.GetSolverState();
                AnimateSolverPauseButton(state == SolverState.Running);
            }

            if (!this.SolutionManager.IsFluidSolution())
            {
                SrBodyManagerHelper.UpdateFluidVolume();
            }

            // Hides a visible inflation preview once a topology optimization solve is running.
            if (this.solverUIState == UISolverState.Running &&
                ApolloTopologyOptimizationInstance.IsEnabled &&
                this.IsTopoOptInflationPreviewVisible())
            {
                this.ShowTopoOptInflationPreview(false);
            }

            // Listeners are raised last, so they see the updated command text, deformation state
            // and preview visibility.
            if (SolverStateChanged != null)
                SolverStateChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
