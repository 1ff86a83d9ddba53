/*
 * Wires the UI commands and option view models of the special-results module for three areas:
 * particle visualization tools, result display toggles and solver settings (transient end time,
 * time stepping, fidelity and resolution multiplier). Each command follows an Execute/Update pair:
 * Execute changes state on the active tool proxy, the solver or ApolloInputManager.Instance, and
 * Update copies that state back into the command's Checked, Visible and Enabled flags. Solver
 * changes reach the current solution by replacing Definition.Settings with a new
 * SrSolutionSettings that copies the fields left unchanged. InitializeSolverOptions creates the
 * view models that the solver handlers use without null checks, so it must run before those
 * handlers fire. It also detaches its event handlers when MainForm is disposed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using ApolloAdapter;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.ViewModels.Overlay;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.SpecialResultsFoundation;
using OblaLio.VisualizationTool;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        #region Event Handlers
        #region Particles
        /// <summary>
        /// Switches particle display between emitter mode and plain particle mode. If there is no
        /// active particle proxy, or no emitter proxy exists, a tool is created with
        /// ParticleToolProxy.GetInitialFrame(). If the active proxy is an emitter and no
        /// non-emitter proxy exists, a tool is created with a null frame. Visibility of every proxy
        /// is then flipped according to the mode that was active before the call.
        /// </summary>
        private void srParticlesUseEmitterCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            var solution = SolutionManager.CurrentSolution;
            if (solution == null)
                return;

            var particleType = VisualizationToolType.Particle;
            var proxies = GetToolProxies(particleType);

            var lastActiveParticleProxy = ActiveParticleProxy;
            // Captured before any tool is created, because this flag decides which kind of proxy
            // is shown and which is hidden after the toggle.
            var wasEmitter = lastActiveParticleProxy != null && lastActiveParticleProxy.IsEmitter;

            // if there are no viz tools then create one
            if (lastActiveParticleProxy == null || !proxies.OfType<IParticleToolProxy>().Any(p => p.IsEmitter))
                CreateToolDataEval(solution, ParticleToolProxy.GetInitialFrame(), Box.Empty, particleType);
            else if (lastActiveParticleProxy.IsEmitter)
            {
                // the active tool is an emitter; if there is no plain particle viz tool yet,
                // create one so that it can take over.
                if (!proxies.OfType<IParticleToolProxy>().Any(p => !p.IsEmitter))
                    CreateToolDataEval(solution, null, Box.Empty, particleType);
            }

            // The list is fetched again so that proxies added by CreateToolDataEval above are
            // included in the visibility pass.
            proxies = GetToolProxies(particleType);
            if (!proxies.Any())
                return;

            var animatables = GetAnimatables(particleType);
            // Animation is stopped around the visibility changes and restarted with the same
            // animatables once all proxies are updated.
            StopAnimation(window, animatables);
            
            // Ensures that only the first proxy of the newly shown kind becomes active. For
            // example, if wasEmitter is true and there are two plain proxies, both become visible,
            // the first becomes active and all emitters are hidden.
            var setActive = false;
            foreach (IParticleToolProxy proxy in proxies)
            {
                // Disposed proxies stay in the list, so they are skipped here and keep their
                // previous Visible and IsActive state.
                if (proxy.IsDisposed) continue;
                // for each emitter eiter hide it or show and set it active because we are changing the mode
                if (proxy.IsEmitter)
                {
                    if (wasEmitter)
                        proxy.Visible = false;
                    else
                    {
                        proxy.Visible = true;
                        if (!setActive)
                        {
                            proxy.IsActive = true;
                            setActive = true;
                        }
                    }
                }
                else
                {
                    // for each particle we need to turn on the viz tool and set it active but 
                    // only if the emitter was previously on.
                    if (wasEmitter)
                    {
                        proxy.Visible = true;
                        if (!setActive)
                        {
                            proxy.IsActive = true;
                            setActive = true;
                        }
                    }
                    else
                        proxy.Visible = false;
                }
            }

            StartAnimation(window, animatables);

            // Let's update the dynamic options
            if (IncubatorOptions.ShowSrRingControl)
            {
                ((SpecialResultsArcMenuViewModel)(object)srViewModel.Cockpit.ArcMenu).SetParticlesFlyoutOptions(ParticlesDispOptions);
            }
            else if (srViewModel.DisplayOptionsContainer != null)
            {
                // Replaces the display options only when a container is already shown, so the
                // panel is not opened just because the mode changed.
                srViewModel.DisplayOptionsContainer = ParticlesDispOptions;
            }
        }

        /// <summary>
        /// Checked reflects whether the active particle proxy is an emitter. The plain-particle
        /// slider container and the emitter sliders are kept mutually exclusive. Each Visible flag
        /// is written only when it differs from the target value.
        /// </summary>
        private void srParticlesUseEmitterCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var particleProxy = ActiveParticleProxy;
            var useEmitter = particleProxy != null && particleProxy.IsEmitter;
            command.Checked = useEmitter;

            // show/hide the options.
            if (particlesLeftSliderContainer.Visible != !useEmitter)
                particlesLeftSliderContainer.Visible = !useEmitter;
            if (particlesEmitterSliders.Visible != useEmitter)
                particlesEmitterSliders.Visible = useEmitter;
        }

        /// <summary>
        /// Resets the emitter on every particle proxy, not only the active one. The casts require
        /// each proxy to be a ParticleToolProxy whose VisTool implements IParticleTool; otherwise
        /// an InvalidCastException is thrown.
        /// </summary>
        private void srParticlesResetEmitterCommand_Execute(object sender, UICommandEventArgs e)
        {
            var proxies = GetToolProxies(VisualizationToolType.Particle);
            foreach (var proxy in proxies)
            {
                ((IParticleTool) ((ParticleToolProxy) proxy).VisTool).ResetEmitter();
            }
        }

        private void srParticlesResetEmitterCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var proxy = ActiveParticleProxy;
            // The reset command is offered only while the active particle proxy is an emitter,
            // matching the emitter sliders shown by srParticlesUseEmitterCommand_Update.
            command.Visible = proxy != null && proxy.IsEmitter;
        }
        #endregion
        #region Display Options
        public ResultsRenderMethod[] RenderingMethods { 
            get { 
                // A new array is built on each read, so callers can change the result without
                // affecting later reads.
                return new[] 
                {
                    ResultsRenderMethod.Volume,
                    ResultsRenderMethod.VoxelIso,
                    ResultsRenderMethod.MaxProjection,
                    ResultsRenderMethod.ClippingPlane,
                    ResultsRenderMethod.Isosurface,
                    ResultsRenderMethod.Vectors
                }; 
            } 
        }

        public ComponentType[] ResultComponents
        {
            get
            {
                // Returns every defined ComponentType value as an array that callers may keep.
                return ((ComponentType[])Enum.GetValues(typeof(ComponentType))).ToArray();
            }
        }

        /// <summary>
        /// Binds the min/max and transient toggle commands to their handlers.
        /// srToggleTransientCommand shares its Execute handler with
        /// specialResultsSetTransientCommand but has its own Update handler.
        /// </summary>
        internal void InitializeResultDisplayOptions()
        {
            UICommandHelper.SetCommandHandlers(
                CommandContainer.srResultsShowMinMaxCommand,
                srResultsShowMinMaxCommand_Execute,
                srResultsShowMinMaxCommand_Update);

            UICommandHelper.SetCommandHandlers(
                CommandContainer.srToggleTransientCommand,
                srToggleTransient_Execute,
                srToggleTransientCommand_Update);
        }

        private void srResultsShowMinMaxCommand_Execute(object sender, UICommandEventArgs e)
        {
            var proxy = ActiveResultProxy;
            if (proxy == null)
                return;

            // Toggles the min/max markers on the active result proxy only. The command does
            // nothing when there is no active result proxy.
            proxy.ShowMaxMin = !proxy.ShowMaxMin;
        }

        private void srResultsShowMinMaxCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var proxy = ActiveResultProxy;
            // Unchecked when there is no active result proxy, so the toggle never shows a stale
            // state.
            command.Checked = proxy != null && proxy.ShowMaxMin;
        }
        #endregion
        #region Solver Options

        public OptionContainerViewModel SolverOptions { get { return solverOptions; } }

        public string VoxelSizeScaleText
        {
            get { return voxelSizeScaleText; }
            private set { voxelSizeScaleText = value; }
        }

        internal void InitializeSolverOptions()
        {
            {
                // The hybrid renderer button is bound by command name, so its view model is
                // created from uc.CommandName after the handlers are attached.
                var uc = UICommandHelper.CreateInvariantCommand("ToggleHybridRenderer", "Uniform", null);
                UICommandHelper.SetCommandHandlers(uc, toggleHybridRendererCommand_Execute, toggleHybridRendererCommand_Update);
                toggleHybridRendererButton = new MelmedexOptionButtonViewModel(uc.CommandName);
            }
            // Solver
            //-------

            UICommandHelper.SetCommandHandlers(
                CommandContainer.specialResultsSetTransientCommand,
                srToggleTransient_Execute,
                specialResultsSetTransientCommand_Update);

            UICommandHelper.SetCommandHandlers(
                CommandContainer.specialResultsSetTimeAveragedResultCommand,
                specialResultsSetTimeAveragedResultCommand_Execute,
                specialResultsSetTimeAveragedResultCommand_Update);

            #region UI elements for transient

            solverTransientButton = new MelmedexOptionButtonViewModel("SpecialResultsSetTransient");
            timeAveragedResultButton = new MelmedexOptionButtonViewModel("SpecialResultsSetTimeAveragedResult");

            solverEndTimeButton = new MelmedexOptionButtonViewModel("SrTransientSolverEndTime");
            UICommandHelper.SetCommandHandlers(
                CommandContainer.srTransientSolverEndTimeCommand,
                srTransientSolverEndTimeCommand_Execute,
                srTransientSolverEndTimeCommand_Update);

            var solverEndTimeUnitLabel = CreateLabel(() => OblaLio.Properties.Resources.SrTransientSolverEndTimeUnit);
            // End-time input for transient solves, with a default of 1. Its value is pushed to the
            // solver only through HandleTransientSolverEndTimeChanged.
            solverEndTime = new MelmedexOptionNumericTextBoxViewModel("SrTextInput0", new AlwaysActive(), "", OblaLio.UserInterface.OptionValueType.FloatingPoint, false, false) { DefaultValue = 1 };
            solverEndTime.ValueChanged += solverEndTime_ValueChanged;

            var autoTimeStepButton = new MelmedexOptionButtonViewModel(CommandContainer.srTransientSolverAutoTimeStepCommand.CommandName);

            // Manual time step, with a default of 0.1. The upper bound is float.MaxValue because
            // the value is cast to float when it is given to the solver.
            manualTimeStep = new MelmedexOptionNumericTextBoxViewModel("TransientSolverTimeStepInput", new AlwaysActive(), OblaLio.Properties.Resources.TimeStepInputLabel, OblaLio.UserInterface.OptionValueType.FloatingPoint, false, false)
            {
                DefaultValue = 0.1,
                MaximumValue = float.MaxValue
            };
            manualTimeStep.ValueChanged += manualTimeStep_ValueChanged;

            UICommandHelper.SetCommandHandlers(
                CommandContainer.srTransientSolverAutoTimeStepCommand,
                srTransientSolverAutoTimeStepCommand_Execute,
                srTransientSolverAutoTimeStepCommand_Update);

            // Layout of the transient options: one row holding the end-time toggle, input and unit
            // label, a spacer label, and a second row holding the auto time step toggle and the
            // manual step input.
            solverTransientOptions = new OptionRowContainerViewModel
            {
                Options =
                {
                    new OptionContainerViewModel
                    {
                        Orientation = OptionLayoutOrientation.Horizontal,
                        Options =
                        {
                            new MelmedexOptionLabelViewModel { Text = " " },
                            solverEndTimeButton,
                            solverEndTime,
                            solverEndTimeUnitLabel,
                        }
                    },
                    new MelmedexOptionLabelViewModel { Text = "   " },
                    new OptionContainerViewModel
                    {
                        Orientation = OptionLayoutOrientation.Horizontal,
                        Options =
                        {
                            autoTimeStepButton,
                            manualTimeStep
                        }
                    }
                }
            };

            #endregion

            #region UI Elements for fidelity
            // Solver Fidelity
            //----------------

            const int maximumFidelityValueBalanceAtCenter = 100;
            // The slider shows fidelity scaled by 100, so a fidelity of 0.25 appears as 25. The
            // slider minimum of 1 corresponds to a fidelity of 0.01, the same floor that
            // LimitFidelityValue applies.
            var fidelityValue = maximumFidelityValueBalanceAtCenter*Fidelity;

            solverFidelitySlider = new MelmedexOptionSliderViewModel("SrSliderAction0", new AlwaysActive())
            {
                Maximum = maximumFidelityValueBalanceAtCenter,
                Minimum = 1,
                Value = fidelityValue
            };
            // ValueChanging only refreshes the estimated voxel size text while the slider is
            // dragged. ValueChanged commits the fidelity.
            solverFidelitySlider.ValueChanging += SolverFidelitySliderOnValueChanging;
            solverFidelitySlider.ValueChanged += SolverFidelitySliderOnValueChanged;

            minFeatureSizeLabel = new MelmedexOptionLabelViewModel();
            minFeatureSizeLabel.Hint = OblaLio.Properties.Resources.SrSolverOptionLabelVoxelSize;

            resolutionMultiplier = new MelmedexOptionNumericTextBoxWithCheckViewModel("SrResolutionMultiplierTextInput", new AlwaysActive(), "SrResolutionMultiplier", OblaLio.UserInterface.OptionValueType.FloatingPoint, true) { DefaultValue = 1, Checked = false };
            // The resolution multiplier input is shown only when IncubatorOptions enables the
            // fidelity multiplier. Its handlers check the same option again.
            resolutionMultiplier.Visible = IncubatorOptions.EnableApolloFidelityMultiplier;

            UICommandHelper.SetCommandHandlers("SrResolutionMultiplier",
                srResolutionMultiplierCommand_Execute,
                srResolutionMultiplierCommand_Update);

            resolutionMultiplier.ValueChanged += resolutionMultiplier_ValueChanged;
            // Subscribes to a singleton event. The singleton would keep this module referenced
            // after the form is gone, which is why this handler is removed in the Disposed
            // callback below.
            ApolloInputManager.Instance.ResolutionMultiplierChanged += ApolloInputManager_ResolutionMultiplierChanged;

            UICommandHelper.SetCommandHandlers(CommandContainer.densityDifferenceDisplayModeCommand, densityDifferenceDisplayModeCommand_Execute, densityDifferenceDisplayModeCommand_Update);
            showDeviationButton = new MelmedexOptionButtonViewModel(CommandContainer.densityDifferenceDisplayModeCommand.CommandName);
            // Slider for the density-difference display, ranging from 0 to 1 and starting at the
            // midpoint 0.5.
            percentVoxelSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel("DensityDifferenceDisplaySliderAction", new AlwaysActive())
            {
                Maximum = 1,
                Minimum = 0,
                Value = 0.5,
            };
            percentVoxelSlider.ValueChanging += PercentVoxelSliderOnValueChanging;
            percentVoxelSlider.ValueChanged += PercentVoxelSliderOnValueChanged;

            var speedLabel = CreateLabel(() => OblaLio.Properties.Resources.SrSolverOptionLabelSpeed);
            var fidelityLabel = CreateLabel(() => OblaLio.Properties.Resources.SrSolverOptionLabelFidelity);

            solverFidelityOptionGroup = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal,
                Options =
                    {
                        speedLabel,
                        solverFidelitySlider,
                        fidelityLabel,
                        showDeviationButton,
                        percentVoxelSlider
                    }
            };

            #endregion

            // Runs only after every view model above exists, because it updates them.
            UpdateSolverOptions();

            // Detaches every handler attached in this method when the main form is disposed. The
            // lambda itself stays on MainForm.Disposed.
            this.MainForm.Disposed += (sender, args) =>
            {
                solverFidelitySlider.ValueChanging -= SolverFidelitySliderOnValueChanging;
                solverFidelitySlider.ValueChanged -= SolverFidelitySliderOnValueChanged;
                solverEndTime.ValueChanged -= solverEndTime_ValueChanged;
                manualTimeStep.ValueChanged -= manualTimeStep_ValueChanged;
                resolutionMultiplier.ValueChanged -= resolutionMultiplier_ValueChanged;
                percentVoxelSlider.ValueChanging -= PercentVoxelSliderOnValueChanging;
                percentVoxelSlider.ValueChanged -= PercentVoxelSliderOnValueChanged;
                ApolloInputManager.Instance.ResolutionMultiplierChanged -= ApolloInputManager_ResolutionMultiplierChanged;
            };
        }

        /// <summary>
        /// Toggles the end-time limit. If the limit is currently disabled, the value in the textbox
        /// is applied. Otherwise ApolloTransientSolver.InfiniteEndTime is applied. Nothing happens
        /// when the solver is not transient.
        /// </summary>
        private void srTransientSolverEndTimeCommand_Execute(object sender, UICommandEventArgs e)
        {
            var solver = Solver as IApolloTransientSolver;
            if (solver == null)
                return;

            if (solver.EndTimeDisabled)
            {
                HandleTransientSolverEndTimeChanged(solverEndTime.Value);
            }
            else
            {
                HandleTransientSolverEndTimeChanged(ApolloTransientSolver.InfiniteEndTime);
                // hack to workaround for HTML controls not updating until something else updates
                var prev = solverEndTime.Value;
                // If SetValue(0) raises ValueChanged, HandleTransientSolverEndTimeChanged rejects
                // 0 through its value > 0 check, so only the restored value can reach the solver.
                solverEndTime.SetValue(0);                
                solverEndTime.SetValue(prev);
            }
        }

        private void srTransientSolverEndTimeCommand_Update(object sender, EventArgs e)
        {
            var command = sender as UICommand;
            // Both Enabled and Visible follow whether the solution allows changing the time
            // integration type. The textbox is editable only while the end-time limit is on.
            command.Enabled = command.Visible = SolutionManager.CanChangeTimeIntegrationType;
            command.Checked = SolverEndTimeEnabled;
            solverEndTime.Enabled = command.Checked;            
        }

        /// <summary>
        /// True only for a transient solver whose end time is not disabled. A non-transient solver
        /// counts as disabled.
        /// </summary>
        private bool SolverEndTimeEnabled
        {
            get
            {
                var solver = Solver as IApolloTransientSolver;
                return solver != null && !solver.EndTimeDisabled;
            }
        }

        /// <summary>
        /// Accepts values strictly between 0 and double.MaxValue, rounded to 7 decimal places (for
        /// example 2.00000000031 becomes 2.0), and writes them to the textbox before applying them.
        /// double.MaxValue is applied without touching the textbox. Zero, negative numbers and NaN
        /// fail both tests and are ignored. The value must still pass the range check in
        /// HandleTransientSolverEndTimeChanged.
        /// </summary>
        public void SetTransientSolverEndTime(double value)
        {
            if (value > 0 && value < double.MaxValue)
            {
                // the change handlers are only triggered when value is enabled so we should never
                // set enabled from here, but just to be safe we will ignore the enabled check.
                // round to get rid of weird floating point errors.
                var time = Math.Round(value, 7);
                solverEndTime.SetValue(time);
                HandleTransientSolverEndTimeChanged(time);
            }
            else if (value == double.MaxValue)            
                HandleTransientSolverEndTimeChanged(double.MaxValue);
        }

        private void solverEndTime_ValueChanged(object sender, EventArgs e)
        {
            // When the end-time limit is off, a textbox edit sends double.MaxValue instead of the
            // typed value.
            HandleTransientSolverEndTimeChanged(SolverEndTimeEnabled ? solverEndTime.Value : double.MaxValue);   
        }

        /// <summary>
        /// Single path through which end times reach the solver and the solution. The value is
        /// written only when it differs from the solver's EndTime and lies in the range (0,
        /// InfiniteEndTime]. The solution settings are then replaced by a new SrSolutionSettings
        /// that copies Fidelity and TimeAveragedResult. SolutionManager.CurrentSolution is
        /// dereferenced without a null check here.
        /// </summary>
        private void HandleTransientSolverEndTimeChanged(double value)
        {
            var solver = Solver as IApolloTransientSolver;
            if (solver != null)
            {
                if (solver.EndTime != value &&
                    value > 0 && value <= ApolloTransientSolver.InfiniteEndTime)
                {
                    solver.EndTime = value;
                    var currentSettings = SolutionManager.CurrentSolution.Settings;
                    if (currentSettings.SolverEndTime != solver.EndTime)
                        SolutionManager.CurrentSolution.Definition.Settings =
                            new SrSolutionSettings
                            { SolverEndTime = solver.EndTime, Fidelity = currentSettings.Fidelity, TimeAveragedResult = currentSettings.TimeAveragedResult};
                }
            }
        }

        /// <summary>
        /// Flips auto time stepping and shows the manual input only when auto stepping is off. When
        /// switching to manual, the textbox value is pushed at once, so the solver uses the step
        /// that is visible.
        /// </summary>
        private void srTransientSolverAutoTimeStepCommand_Execute(object sender, UICommandEventArgs e)
        {
            var solver = Solver as IApolloTransientSolver;
            if (solver == null)
                return;

            solver.AutoTimeStepping = !solver.AutoTimeStepping;
            manualTimeStep.Visible = !solver.AutoTimeStepping;
            if (manualTimeStep.Visible)
                solver.TimeIncrement = (float)manualTimeStep.Value;
        }

        private void srTransientSolverAutoTimeStepCommand_Update(object sender, EventArgs e)
        {
            var command = sender as UICommand;
            var transientSolver = Solver as IApolloTransientSolver;
            // When there is no transient solver or the solution is not thermal, both the command
            // and the manual step input are hidden and nothing else is updated.
            if (transientSolver == null || !SolutionManager.IsThermalSolution())
            {
                command.Visible = false;
                if (manualTimeStep.Visible)
                {
                    manualTimeStep.Visible = false;
                }

                return;
            }

            if (!command.Visible)
            {
                command.Visible = true;
            }

            command.Checked = transientSolver.AutoTimeStepping;

            // Manual step input visibility mirrors the solver's current auto time stepping state,
            // which keeps it correct if the state was changed elsewhere.
            if (manualTimeStep.Visible != !transientSolver.AutoTimeStepping)
                manualTimeStep.Visible = !transientSolver.AutoTimeStepping;
        }

        private void manualTimeStep_ValueChanged(object sender, EventArgs e)
        {
            var solver = Solver as IApolloTransientSolver;
            if (solver == null)
                return;

            // doing this only feels safe if auto time stepping is turned off.
            solver.TimeIncrement = (float)manualTimeStep.Value;
        }

        /// <summary>
        /// Converts the slider value back to a fidelity fraction, so a slider value of 40 out of
        /// 100 gives 0.4.
        /// </summary>
        public float GetFidelityValueFromSlider => (float)(solverFidelitySlider.Value / (solverFidelitySlider.Maximum));

        /// <summary>
        /// Clamps fidelity into the range (0, 1]. Values above 1 become 1, and zero or negative
        /// values become 0.01. For example 1.3 becomes 1, -0.2 becomes 0.01, and 0.005 stays 0.005
        /// because it is above zero.
        /// </summary>
        private float LimitFidelityValue(float fidelity)
        {
            var fidelityValue = fidelity;
            if (fidelityValue > 1)
                fidelityValue = 1;

            if (fidelityValue <= 0)
                fidelityValue = 0.01f;
            return fidelityValue;
        }

        /// <summary>
        /// Inverse of GetFidelityValueFromSlider: a fidelity of 0.4 gives a slider value of 40.
        /// </summary>
        public double ConvertFidelityToSliderValue(float fidelity) { return fidelity * solverFidelitySlider.Maximum; }

        /// <summary>
        /// Stored in the ApolloInputManager singleton, so every reader of the input manager sees
        /// the same fidelity.
        /// </summary>
        public float Fidelity
        {
            get { return ApolloInputManager.Instance.Fidelity; }
            set { ApolloInputManager.Instance.Fidelity = value; }
        }

        /// <summary>
        /// Runs on the main thread. It compares one million times the slider fraction with the
        /// requested value; a slider at 50 gives 500000, and an equal value changes nothing.
        /// Otherwise, unless a journal is running, it sets the testing resolution, reads back the
        /// resulting Fidelity and moves the slider to match. A fidelity of 0 maps to the slider
        /// minimum of 1.
        /// </summary>
        public void SetSolverTestingResolution(uint value)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                if (1000000u * GetFidelityValueFromSlider !=
                    value)
                {
                    if (!OblaLio.UserInterface.Session.Current.IsJournalRunning)
                    {
                        InputManagerHelper.SetTestingResolution(value);
                        var fidelity = Fidelity;
                        solverFidelitySlider.SetValue(fidelity == 0 ? 1.0 : ConvertFidelityToSliderValue(fidelity)); 
                    }
                }
            }));
        }

        /// <summary>
        /// Runs on the main thread. It applies the fidelity first, then moves the slider inside a
        /// SetFlag scope on isProgrammaticChange, the flag that SetSolverFidelity checks. A clamped
        /// value such as 1.5 shows as 100 on the slider.
        /// </summary>
        public void ChangeSolverFidelity(float value)
        {
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                if (Fidelity != value)
                {
                    SetSolverFidelity(value);
                    using (new SetFlag(isProgrammaticChange, true, true))
                    {
                        solverFidelitySlider.SetValue(ConvertFidelityToSliderValue(LimitFidelityValue(value)));                                                                        
                    }
                }
            }));
        }

        private void SolverFidelitySliderOnValueChanging(object sender, EventArgs e)
        {
            SetEstimatedVoxelSizeText();
        }

        private void SolverFidelitySliderOnValueChanged(object sender, EventArgs eventArgs)
        {
            var fidelity = GetFidelityValueFromSlider;
            SetSolverFidelity(fidelity);
            SetVoxelSizeText();
        }

        /// <summary>
        /// Ignored during programmatic slider moves. The value is clamped and applied only when it
        /// differs from the current fidelity and no journal is running. Solution settings are
        /// rebuilt, keeping SolverEndTime and TimeAveragedResult, only when a solution exists and
        /// no solution switch is in progress. The family is then synchronized.
        /// </summary>
        private void SetSolverFidelity(float value)
        {
            if (isProgrammaticChange)
                return;

            value = LimitFidelityValue(value);
            if (Fidelity != value)
            {
                if (!OblaLio.UserInterface.Session.Current.IsJournalRunning)
                {
                    Fidelity = value;
                    if (SolutionManager.CurrentSolution != null && !SolutionManager.IsSwitchingSolution)
                    {
                        var currentSettings = SolutionManager.CurrentSolution.Settings;
                        SolutionManager.CurrentSolution.Definition.Settings =
                            new SrSolutionSettings
                            { Fidelity = value, SolverEndTime = currentSettings.SolverEndTime, TimeAveragedResult = currentSettings.TimeAveragedResult };
                        SpecialResultsLoadCase.SyncFidelityWithFamily(SolutionManager.CurrentSolution);
                    }
                }
            }
        }

        /// <summary>
        /// The transient options row is visible only when the solver implements
        /// IApolloTransientSolver.
        /// </summary>
        private void UpdateTransientSolverOptions(IApolloSolver solver)
        {
            var transientSolver = solver as IApolloTransientSolver;
            solverTransientOptions.Visible = transientSolver != null;
        }

        /// <summary>
        /// Skipped while the command handler below sets the multiplier itself. Otherwise typed
        /// values are applied only when the feature option is on and custom multiplier mode is
        /// active.
        /// </summary>
        private void resolutionMultiplier_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreResolutionMultiplerValueChanged)
                return;
            if (IncubatorOptions.EnableApolloFidelityMultiplier && ApolloInputManager.Instance.IsCustomResolutionMultiplier)
            {
                ResolutionMultiplier = resolutionMultiplier.Value;
            }
        }

        /// <summary>
        /// Toggles custom multiplier mode. Turning it off applies the estimated multiplier, and
        /// turning it on applies the value in the textbox. Both happen inside a SetFlag scope on
        /// ignoreResolutionMultiplerValueChanged, the flag resolutionMultiplier_ValueChanged
        /// checks.
        /// </summary>
        private void srResolutionMultiplierCommand_Execute(object sender, UICommandEventArgs e)
        {
            if( !IncubatorOptions.EnableApolloFidelityMultiplier)
                return;

            ApolloInputManager.Instance.IsCustomResolutionMultiplier = !ApolloInputManager.Instance.IsCustomResolutionMultiplier;

            using (new SetFlag(ignoreResolutionMultiplerValueChanged, true, true))
            {
                if (!ApolloInputManager.Instance.IsCustomResolutionMultiplier)
                {
                    SetEstimatedResolutionMultiplier();
                }
                else
                {
                    ResolutionMultiplier = resolutionMultiplier.Value;
                }
            }
        }

        private void srResolutionMultiplierCommand_Update(object sender, EventArgs e)
        {
            var command = sender as UICommand;
            if (command == null)
                return;
            command.Enabled = IncubatorOptions.EnableApolloFidelityMultiplier;
            // Checked can be true only while the command is enabled, so a disabled feature never
            // shows as checked.
            command.Checked = command.Enabled && ApolloInputManager.Instance.IsCustomResolutionMultiplier;
        }

        /// <summary>
        /// Reads and writes go through InputManagerHelper rather than the textbox, so this is the
        /// applied value.
        /// </summary>
        private double ResolutionMultiplier
        {
            get { return InputManagerHelper.ResolutionMultiplier; }
            set { InputManagerHelper.ResolutionMultiplier = value; }
        }

        /// <summary>
        /// Keeps the textbox in step when the multiplier is changed outside this module.
        /// </summary>
        void ApolloInputManager_ResolutionMultiplierChanged(object sender, EventArgs e)
        {
            this.UpdateResolutionMultiplierValue();
        }

        private void UpdateResolutionMultiplierValue()
        {
            this.resolutionMultiplier.SetValue(ResolutionMultiplier);
        }

        private void densityDifferenceDisplayModeCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Passes true only when the current display mode is not DiffMagnitudeColor. If the
            // mode is already DiffMagnitudeColor, it passes false, so the command toggles the
            // deviation display.
            EnabledDeviationDisplay(SrResult.Instance.DisplayMode != (int)ResultsRenderMethod.DiffMagnitudeColor);
        }

        #endregion
        #endregion
    }
}
