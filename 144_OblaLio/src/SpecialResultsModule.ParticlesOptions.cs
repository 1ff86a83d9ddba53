/*
 * Builds the particle display option panel and connects its buttons and sliders to the particle
 * tool proxies. InitializeParticlesDisplayOptions registers the command handlers and creates the
 * sliders. It sends each slider's Changed and Changing events to one shared handler, nests the
 * controls into particlesDispOptions, and detaches the handlers when MainForm is disposed. Each
 * slider handler returns early while isProgrammaticChange is set. Otherwise it scales the slider
 * value and writes it to the proxies chosen by GetParticleProxiesToEdit. The effective
 * UpdateAllEmitters flag widens that choice from the selected proxies to every particle proxy and
 * restricts the writes to emitters.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using OblaLio.ViewModels.Toolkit.Options;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio
{
    partial class SpecialResultsModule
    {
        internal void InitializeParticlesDisplayOptions()
        {
            UICommandHelper.SetCommandHandlers(CommandContainer.srParticlesStartAnimationCommand,
                    new UICommandEventHandler(srParticlesStartAnimationCommand_Execute),
                    new EventHandler(srParticlesStartAnimationCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srParticlesDisplayColorCommand,
                    new UICommandEventHandler(srParticlesDisplayColorCommand_Execute),
                    new EventHandler(srParticlesDisplayColorCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srParticlesUseEmitterCommand,
                    new UICommandEventHandler(srParticlesUseEmitterCommand_Execute),
                    new EventHandler(srParticlesUseEmitterCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srParticlesResetEmitterCommand,
                    new UICommandEventHandler(srParticlesResetEmitterCommand_Execute),
                    new EventHandler(srParticlesResetEmitterCommand_Update), true);
            // This command is registered by a string literal instead of a CommandContainer member,
            // and the same string is the id of the first button in particlesButtonOptions.
            UICommandHelper.SetCommandHandlers("SrEditAllEmitters",
                    new UICommandEventHandler(srEditAllEmittersCommand_Execute),
                    new EventHandler(srEditAllEmittersCommand_Update), true);

            // Both the Changed and the Changing event call the same handler, so either one firing
            // updates the proxies. CurrentParticlesDeltaT divides by Maximum, so the initial Value
            // of 5000 gives a DeltaT of 0.5.
            particlesDeltaTSlider = new MelmedexOptionSliderViewModel("SrSliderAction8", new AlwaysActive()) { Maximum = 10000, Value = 5000 };
            particlesDeltaTSlider.ValueChanged += ParticlesDeltaTSliderOnValueChanged;
            particlesDeltaTSlider.ValueChanging += ParticlesDeltaTSliderOnValueChanged;

            // CurrentParticlesSize truncates this value to an int, so the initial 10 sets
            // proxy.Size to 10.
            particlesSizeSlider = new MelmedexOptionSliderViewModel("SrSliderAction9", new AlwaysActive()) { Maximum = 20, Value = 10 };
            particlesSizeSlider.ValueChanged += ParticlesSizeSliderOnValueChanged;
            particlesSizeSlider.ValueChanging += ParticlesSizeSliderOnValueChanged;

            // Value is not set, so the slider starts at its default. CurrentParticlesTransparency
            // inverts the scale: a slider value of 25 gives 1 - 25/100 = 0.75.
            particlesTransparencySlider = new MelmedexOptionSliderViewModel("SrSliderAction10", new AlwaysActive()) { Maximum = 100 };
            particlesTransparencySlider.ValueChanged += ParticlesTransparencySliderOnValueChanged;
            particlesTransparencySlider.ValueChanging += ParticlesTransparencySliderOnValueChanged;

            // The range already matches the 0..1 gate scale, so LowValue and HighValue go to
            // MinGate and MaxGate unchanged.
            particlesFilterSlider = new MelmedexOptionRangeSliderViewModel("SrParticlesFilterSliderAction", new AlwaysActive()) { Minimum = 0.0, Maximum = 1.0, LowValue = 0.0, HighValue = 1.0 };
            particlesFilterSlider.LowValueChanged += ParticlesMinGateSliderOnValueChanged;
            particlesFilterSlider.LowValueChanging += ParticlesMinGateSliderOnValueChanged;
            particlesFilterSlider.HighValueChanged += ParticlesMaxGateSliderOnValueChanged;
            particlesFilterSlider.HighValueChanging += ParticlesMaxGateSliderOnValueChanged;

            // CurrentParticlesEmissionRate maps this slider onto 0..20000, so the initial 1000
            // gives a rate of 20000 * 1000 / 10000 = 2000.
            particlesEmissionRateSlider = new MelmedexOptionSliderViewModel("SrSliderAction13", new AlwaysActive()) { Maximum = 10000, Value = 1000 };
            particlesEmissionRateSlider.ValueChanged += ParticlesEmissionRateSliderOnValueChanged;
            particlesEmissionRateSlider.ValueChanging += ParticlesEmissionRateSliderOnValueChanged;

            // The initial 1000 of 10000 is 10% of MaxEmitterRadius. With a scene diameter of 50,
            // the maximum is 10 and the radius sent is 1.
            particlesEmissionEmitterRadiusSlider = new MelmedexOptionSliderViewModel("SrSliderAction14", new AlwaysActive()) { Maximum = 10000, Value = 1000 };
            particlesEmissionEmitterRadiusSlider.ValueChanged += ParticlesEmissionEmitterRadiusSliderOnValueChanged;
            particlesEmissionEmitterRadiusSlider.ValueChanging += ParticlesEmissionEmitterRadiusSliderOnValueChanged;

            // The reset emitter button starts hidden, although its command handlers are registered
            // above.
            OptionContainerViewModel particlesButtonOptions = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal,
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    new MelmedexOptionButtonViewModel("SrEditAllEmitters", false, true, false),
                    new MelmedexOptionButtonViewModel("SrParticlesStartAnimation", false, true, false),
                    new MelmedexOptionButtonViewModel("SrParticlesDisplayColor", false, true, false),
                    new MelmedexOptionButtonViewModel("SrParticlesUseEmitter", false, true, false),
                    new MelmedexOptionButtonViewModel("SrParticlesResetEmitter", false, true, false) { Visible = false }
                }
            };

            // Each label gets a delegate that returns a resource string, not the string itself.
            var particlesFilterLabel = CreateLabel(delegate ()
            {
                return Properties.Resources.SrParticlesOptionLabelFilter;
            });
            var particlesEmissionRateLabel = CreateLabel(delegate ()
            {
                return Properties.Resources.SrParticlesOptionLabelEmissionRate;
            });
            var particlesEmissionRadiusLabel = CreateLabel(delegate ()
            {
                return Properties.Resources.SrParticlesOptionLabelEmissionRadius;
            });
            var particlesDeltaTLabel = CreateLabel(delegate ()
            {
                return Properties.Resources.SrResultsOptionLabelDeltaT ;
            });
            var particlesSizeLabel = CreateLabel(delegate ()
            {
                return Properties.Resources.SrParticlesOptionLabelSize;
            });
            var particlesTransparencyLabel = CreateLabel(delegate ()
            {
                return Properties.Resources.SrParticlesOptionLabelTransparency;
            });
            // Each row pairs a label with the slider it describes.
            OptionRowContainerViewModel particlesDeltaTRow = new OptionRowContainerViewModel
            {
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    particlesDeltaTLabel,
                    particlesDeltaTSlider
                }
            };
            OptionRowContainerViewModel particlesSizeRow = new OptionRowContainerViewModel
            {
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    particlesSizeLabel,
                    particlesSizeSlider
                }
            };
            OptionRowContainerViewModel particlesTransparencyRow = new OptionRowContainerViewModel
            {
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    particlesTransparencyLabel,
                    particlesTransparencySlider
                }
            };

            // This container holds only the filter range-slider row. The layout below places it in
            // the right column, above the emitter sliders.
            particlesLeftSliderContainer = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Vertical,
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    new OptionRowContainerViewModel
                    {
                        Options = new ObservableCollection<IOptionBaseViewModel> { particlesFilterLabel, particlesFilterSlider }
                    }
                }
            };

            particlesEmitterSliders = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Vertical,
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    new OptionRowContainerViewModel
                    {
                        Options = new ObservableCollection<IOptionBaseViewModel> { particlesEmissionRateLabel, particlesEmissionRateSlider }
                    },
                    new OptionRowContainerViewModel
                    {
                        Options = new ObservableCollection<IOptionBaseViewModel> { particlesEmissionRadiusLabel, particlesEmissionEmitterRadiusSlider }
                    }
                }
            };

            // The layout is one row: a left column (buttons, size, transparency), a two-space
            // label that acts as a spacer, and a right column (filter, emitter sliders, delta T).
            particlesDispOptions = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Vertical,
                Options = new ObservableCollection<IOptionBaseViewModel>
                {
                    new OptionRowContainerViewModel
                    {
                        Options = new ObservableCollection<IOptionBaseViewModel>
                        {
                            new OptionContainerViewModel
                            {
                                Orientation = OptionLayoutOrientation.Vertical,
                                VerticalAlignment = OptionVerticalAlignment.Top,
                                Options = new ObservableCollection<IOptionBaseViewModel>
                                {
                                    particlesButtonOptions, particlesSizeRow, particlesTransparencyRow
                                }
                            },
                            new OptionLabelViewModel { Text = "  " },
                            new OptionContainerViewModel
                            {
                                Orientation = OptionLayoutOrientation.Vertical,
                                VerticalAlignment = OptionVerticalAlignment.Top,
                                Options = new ObservableCollection<IOptionBaseViewModel>
                                {
                                    particlesLeftSliderContainer, particlesEmitterSliders, particlesDeltaTRow
                                }
                            }
                        }
                    }
                }
            };

            // Removes all fourteen slider subscriptions made above, seven Changed and seven
            // Changing, so that the sliders stop calling into this module after the form is gone.
            // The command handlers are not removed here.
            MainForm.Disposed += (object sender, EventArgs args) => {
                particlesDeltaTSlider.ValueChanged -= ParticlesDeltaTSliderOnValueChanged;
                particlesSizeSlider.ValueChanged -= ParticlesSizeSliderOnValueChanged;
                particlesTransparencySlider.ValueChanged -= ParticlesTransparencySliderOnValueChanged;
                particlesFilterSlider.LowValueChanged -= ParticlesMinGateSliderOnValueChanged;
                particlesFilterSlider.HighValueChanged -= ParticlesMaxGateSliderOnValueChanged;
                particlesEmissionRateSlider.ValueChanged -= ParticlesEmissionRateSliderOnValueChanged;
                particlesEmissionEmitterRadiusSlider.ValueChanged -= ParticlesEmissionEmitterRadiusSliderOnValueChanged;

                particlesDeltaTSlider.ValueChanging -= ParticlesDeltaTSliderOnValueChanged;
                particlesSizeSlider.ValueChanging -= ParticlesSizeSliderOnValueChanged;
                particlesTransparencySlider.ValueChanging -= ParticlesTransparencySliderOnValueChanged;
                particlesFilterSlider.LowValueChanging -= ParticlesMinGateSliderOnValueChanged;
                particlesFilterSlider.HighValueChanging -= ParticlesMaxGateSliderOnValueChanged;
                particlesEmissionRateSlider.ValueChanging -= ParticlesEmissionRateSliderOnValueChanged;
                particlesEmissionEmitterRadiusSlider.ValueChanging -= ParticlesEmissionEmitterRadiusSliderOnValueChanged;
            };
        }

        /// <summary>
        /// The getter is true only when the stored flag is set and the active proxy exists and is
        /// an emitter. Activating a non-emitter therefore turns the mode off in effect without
        /// clearing updateAllEmitters, and the mode returns once an emitter is active again.
        /// </summary>
        internal bool UpdateAllEmitters
        {
            get { return ActiveParticleProxy != null && ActiveParticleProxy.IsEmitter && updateAllEmitters; }
            set { updateAllEmitters = value; }
        }
        private void srEditAllEmittersCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The toggle reads the effective getter, not the raw field. When it turns the mode on
            // with an emitter active, every emitter is immediately brought in line with the
            // current slider values.
            UpdateAllEmitters = !UpdateAllEmitters;

            if (UpdateAllEmitters)
                SyncAllParticleEmitters();
        }
        /// <summary>
        /// Active proxies come first, then inactive ones. Callers that need a colour source fall
        /// back to the first entry, so an active proxy is preferred. In all-emitters mode this
        /// returns every particle proxy, including non-emitters, which the per-proxy setters then
        /// skip. Otherwise it returns only the selected ones.
        /// </summary>
        private ICollection<IParticleToolProxy> GetParticleProxiesToEdit()
        {
            var orderedProxies = new List<IParticleToolProxy>();
            var unActiveProxies = new List<IParticleToolProxy>();

            if (UpdateAllEmitters)
            {
                // ToList takes a snapshot, so the loop does not iterate the source collection
                // while the lists are filled.
                foreach (IParticleToolProxy visualizationToolProxy in GetToolProxies(VisualizationToolType.Particle).OfType<IParticleToolProxy>().ToList())
                {
                    if (visualizationToolProxy.IsActive)
                        orderedProxies.Add(visualizationToolProxy);
                    else
                        unActiveProxies.Add(visualizationToolProxy);
                }
                orderedProxies.AddRange(unActiveProxies);
            }
            else
            {
                foreach (IParticleToolProxy visualizationToolProxy in GetSelectedVisToolProxies(VisualizationToolType.Particle).OfType<IParticleToolProxy>().ToList())
                {
                    if (visualizationToolProxy.IsActive)
                        orderedProxies.Add(visualizationToolProxy);
                    else
                        unActiveProxies.Add(visualizationToolProxy);
                }

                //If no particle proxy selected, there should still be an active particle.
                if (!orderedProxies.Any() && ActiveParticleProxy != null)
                    orderedProxies.Add(ActiveParticleProxy);

                // orderedProxies may already hold the ActiveParticleProxy fallback when every
                // selected proxy was inactive. The active one then still leads the list.
                if (unActiveProxies.Any())
                    orderedProxies.AddRange(unActiveProxies);
            }
            // The list is empty when nothing is selected and there is no active proxy; every
            // caller's loop then does nothing.
            return orderedProxies;
        }
        private void srEditAllEmittersCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            // Enabled uses the same condition as the UpdateAllEmitters getter, so the toggle is
            // unavailable whenever it could have no effect.
            cmd.Enabled = ActiveParticleProxy != null && ActiveParticleProxy.IsEmitter;
            cmd.Checked = UpdateAllEmitters;
        }
        /// <summary>
        /// Pushes every current slider value and the colour state onto each proxy to edit. Gates
        /// are not included, because they apply only to non-emitters.
        /// </summary>
        private void SyncAllParticleEmitters()
        {
            IParticleToolProxy originalProxy = ActiveParticleProxy;
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                // With no active proxy, the first listed proxy becomes the colour source. Because
                // active proxies are listed first, it is an active one whenever any exists.
                if (originalProxy == null)
                    originalProxy = visualizationToolProxy;

                SetParticlesDeltaT(visualizationToolProxy);
                SetParticleSize(visualizationToolProxy);
                SetParticleTransparency(visualizationToolProxy);
                SetEmitterEmissionRate(visualizationToolProxy);
                SetEmitterRadius(visualizationToolProxy);
                // isSyncing is true, so active proxies keep their ColorOn and inactive ones copy
                // it from originalProxy.
                SetParticleColorOn(visualizationToolProxy, originalProxy, true);
            }
        }

        private double CurrentParticlesDeltaT
        {
            // The result lies in 0..1 while Value stays within 0..Maximum.
            get { return (particlesDeltaTSlider.Value / particlesDeltaTSlider.Maximum); }
        }
        private void ParticlesDeltaTSliderOnValueChanged(object sender, EventArgs e)
        {
            // While isProgrammaticChange is set, a value that code assigns to the slider is not
            // written back to the proxies.
            if (isProgrammaticChange)
                return;
            SetParticlesDeltaT();
        }
        private void SetParticlesDeltaT()
        {
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                SetParticlesDeltaT(visualizationToolProxy);
            }
        }
        private void SetParticlesDeltaT(IParticleToolProxy proxy)
        {
            // In all-emitters mode the edit list holds every particle proxy, so non-emitters are
            // skipped here to leave them unchanged.
            if (UpdateAllEmitters && !proxy.IsEmitter)
                return;

            proxy.DeltaT = CurrentParticlesDeltaT;           
        }

        private int CurrentParticlesSize
        {
            // The cast truncates toward zero, so 10.7 becomes 10.
            get { return (int)(particlesSizeSlider.Value); }
        }
        private void ParticlesSizeSliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetParticleSize();
        }
        private void SetParticleSize()
        {
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                SetParticleSize(visualizationToolProxy);
            }
        }
        private void SetParticleSize(IParticleToolProxy proxy)
        {
            if (UpdateAllEmitters && !proxy.IsEmitter)
                return;

            proxy.Size = CurrentParticlesSize;
        }

        private double CurrentParticlesTransparency
        {
            // The scale is inverted: a slider at 0 yields 1, and a slider at Maximum yields 0.
            get { return 1 - (particlesTransparencySlider.Value / particlesTransparencySlider.Maximum); }
        }
        private void ParticlesTransparencySliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetParticleTransparency();
        }
        private void SetParticleTransparency()
        {
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                SetParticleTransparency(visualizationToolProxy);
            }
        }
        private void SetParticleTransparency(IParticleToolProxy proxy)
        {
            if (UpdateAllEmitters && !proxy.IsEmitter)
                return;

            proxy.Transparency = CurrentParticlesTransparency;
        }

        private double CurrentParticlesMinGate
        {
            // The low value is used unscaled, since the slider's own range is 0..1.
            get { return particlesFilterSlider.LowValue; }
        }
        private void ParticlesMinGateSliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;

            // Gates go only to the active proxy, not to the edit list, and only when that proxy is
            // not an emitter. UpdateAllEmitters has no influence here.
            var activeParticleProxy = ActiveParticleProxy;
            if (activeParticleProxy != null && !activeParticleProxy.IsEmitter)
                activeParticleProxy.MinGate = CurrentParticlesMinGate;
        }
        private double CurrentParticlesMaxGate
        {
            get { return particlesFilterSlider.HighValue; }
        }
        private void ParticlesMaxGateSliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;

            var activeParticleProxy = ActiveParticleProxy;
            if (activeParticleProxy != null && !activeParticleProxy.IsEmitter)
                activeParticleProxy.MaxGate = CurrentParticlesMaxGate;
        }

        private int CurrentParticlesEmissionRate
        {
            // The int cast truncates, so a slider value of 1 gives 20000 / 10000 = 2.
            get { return (int)(20000 * particlesEmissionRateSlider.Value / particlesEmissionRateSlider.Maximum); }
        }
        /// <summary>
        /// This is the inverse of CurrentParticlesEmissionRate: a rate of 2000 maps back to 2000 *
        /// 10000 / 20000 = 1000.
        /// </summary>
        private double ConvertToParticlesEmissionRateSliderValue(int rate)
        {
            return rate * particlesEmissionRateSlider.Maximum / 20000;
        }
        private void ParticlesEmissionRateSliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetEmitterEmissionRate();
        }
        private void SetEmitterEmissionRate()
        {
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                SetEmitterEmissionRate(visualizationToolProxy);
            }
        }
        private void SetEmitterEmissionRate(IParticleToolProxy proxy)
        {
            // The proxy must be a ParticleToolProxy, because the cast result is used without a
            // null check. A proxy whose IgnoreSliderValueChange is set keeps its current rate.
            var proxyCasted = proxy as ParticleToolProxy;
            if (proxyCasted.IgnoreSliderValueChange)
                return;

            if (UpdateAllEmitters && !proxy.IsEmitter)
                return;

            proxyCasted.SetEmissionRate(CurrentParticlesEmissionRate, true, true);
        }

        private double MaxEmitterRadius
        {
            // Requires an active window and view. The maximum radius is 20% of the scene box
            // diameter, so it changes whenever the scene size changes.
            get { return InteractionWindow.ActiveWindow.ActiveView.SceneBox.Diameter * 0.2; }
        }
        private double CurrentParticlesEmitterRadius
        {
            // For example, a diameter of 50 gives a maximum of 10, and a slider value of 5000 of
            // 10000 gives a radius of 5.
            get { return MaxEmitterRadius * particlesEmissionEmitterRadiusSlider.Value / particlesEmissionEmitterRadiusSlider.Maximum; }
        }
        private double ConvertToParticlesEmitterRadiusSliderValue(double radius)
        {
            // This is the inverse of CurrentParticlesEmitterRadius: a radius of 5 with a maximum
            // of 10 maps to a slider value of 5000.
            return radius * (particlesEmissionEmitterRadiusSlider.Maximum / MaxEmitterRadius);
        }
        private void ParticlesEmissionEmitterRadiusSliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetEmitterRadius();
        }
        private void SetEmitterRadius()
        {
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                SetEmitterRadius(visualizationToolProxy);
            }
        }
        private void SetEmitterRadius(IParticleToolProxy proxy)
        {
            // As in SetEmitterEmissionRate, the proxy must be a ParticleToolProxy, and one that
            // ignores slider changes is left as is.
            var proxyCasted = proxy as ParticleToolProxy;
            if (proxyCasted.IgnoreSliderValueChange)
                return;

            if (UpdateAllEmitters && !proxy.IsEmitter)
                return;

            proxyCasted.SetEmitterRadius(CurrentParticlesEmitterRadius, true, true);
        }

        private void srParticlesStartAnimationCommand_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IVisualizationAnimatable> animations = GetAnimatables(VisualizationToolType.Particle);

            // ParticlesAnimationOn decides the direction, so one button both starts and stops
            // every particle animatable in the active window.
            if (ParticlesAnimationOn)
                StopAnimation(InteractionWindow.ActiveWindow, animations);
            else
                StartAnimation(InteractionWindow.ActiveWindow, animations);
        }
        private void srParticlesStartAnimationCommand_Update(object sender, EventArgs e)
        {
            // Without an active window the command's state is left exactly as it was.
            if (InteractionWindow.ActiveWindow == null)
                return;

            UICommand cmd = (UICommand)sender;

            cmd.Enabled = ParticlesOn;
            cmd.Checked = ParticlesAnimationOn;

            if (!ParticlesAnimationOn)
            {
                // The icon, text and hint are reassigned only when the text differs, so repeated
                // update calls in the same state change nothing.
                if (cmd.Text != Properties.Resources.SrStartAnimation)
                {
                    cmd.ToolkitImageResource = "PlaybackPlayIcon";
                    cmd.Text = Properties.Resources.SrStartAnimation;
                    cmd.Hint = Properties.Resources.SrStartAnimation;
                }
            }
            else if (cmd.Text != Properties.Resources.SrStopAnimation)
            {
                cmd.ToolkitImageResource = "PlaybackPauseIcon";
                cmd.Text = Properties.Resources.SrStopAnimation;
                cmd.Hint = Properties.Resources.SrStopAnimation;
            }
        }

        private void srParticlesDisplayColorCommand_Execute(object sender, UICommandEventArgs e)
        {
            // isSyncing is false, so active proxies flip their ColorOn and inactive proxies copy
            // the source's value.
            SetParticleColorOn(false);
        }
        private void SetParticleColorOn(bool isSyncing)
        {
            // ActiveParticleProxy is captured once before the loop, so every proxy uses the same
            // colour source.
            IParticleToolProxy originalProxy = ActiveParticleProxy;
            foreach (IParticleToolProxy visualizationToolProxy in GetParticleProxiesToEdit())
            {
                if (originalProxy == null)
                    originalProxy = visualizationToolProxy;

                SetParticleColorOn(visualizationToolProxy, originalProxy, isSyncing);
            }
        }
        private void SetParticleColorOn(IParticleToolProxy proxy, IParticleToolProxy activeParticleProxy, bool isSyncing)
        {
            Argument.IsNotNull(nameof(proxy), proxy);
            Argument.IsNotNull(nameof(activeParticleProxy), activeParticleProxy);

            // Active proxies are listed first, so an active source is flipped before the inactive
            // ones copy it. For example, an active proxy with ColorOn false becomes true, and each
            // inactive proxy then also gets true.
            if (proxy.IsActive && !isSyncing)
                proxy.ColorOn = !proxy.ColorOn;
            else if (!proxy.IsActive)
                proxy.ColorOn = activeParticleProxy.ColorOn;
        }
        private void srParticlesDisplayColorCommand_Update(object sender, EventArgs e)
        {
            var activeParticleProxy = ActiveParticleProxy;
            UICommand cmd = (UICommand)sender;

            // The checked state reflects only the active proxy, even when several proxies were
            // edited together.
            cmd.Enabled = activeParticleProxy != null;
            cmd.Checked = activeParticleProxy != null && activeParticleProxy.ColorOn;
        }
    }
}
