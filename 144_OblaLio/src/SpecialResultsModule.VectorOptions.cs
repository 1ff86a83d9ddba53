/*
 * Connects the special-results option panels to the renderer and to the vector visualization
 * tools, and keeps the commands' checked, enabled and label states in step with that state.
 * Deviation display, percent-voxel and hybrid-renderer settings go straight to the shared
 * SrResult.Instance, which the command update handlers read back to draw their state. Vector-tool
 * sliders feed change handlers that skip work while isProgrammaticChange is set and otherwise
 * write the slider value to each proxy from GetVectorProxiesToEdit. Preset commands look up a
 * culling mode and range by command name in cullingRanges and apply them to the culling slider.
 * InitializeVectorDisplayOptions creates the vector sliders and panel, so it has to run before any
 * handler that reads those slider fields is invoked.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Melmedex.Toolkit.Wpf.ViewModels.Options;
    using RalvoLio.ViewModels;
    using ApolloAdapter;
    using OblaLio.Geometry;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using OblaLio.VisualizationTool;
    using UnitsNet;
    using VectorToolCullingMode = OblaLio.VisualizationTool.VectorToolCullingMode;
    using VectorToolSizingMode = OblaLio.VisualizationTool.VectorToolSizingMode;
    using DisplayColorMode = OblaLio.VisualizationTool.DisplayColorMode;
    using RayCasterMode = OblaLio.VisualizationTool.RayCasterMode;

    /// <summary>
    /// Defines the Melmedex Special Results based module and related OblaLio Commands.
    /// </summary>
    internal partial class SpecialResultsModule : BaseModule, OblaLio.UserInterface.ISpecialResultsModule
    {
        /// <summary>
        /// With on set, clears every visualization tool, forces Apollo-only ray casting on original
        /// facets, switches to the density-difference display mode and seeds PercentVoxel from the
        /// slider. With on cleared, it restores result colouring and the active result's own render
        /// method. Both paths end with a full scene refresh of the active window.
        /// </summary>
        private void EnabledDeviationDisplay(bool on)
        {
            if (on)
            {
                // Runs before the mode switch, so the density-difference view starts with no
                // visualization tool active.
                TurnOffAllVisTools();

                SrResult.Instance.RayCasterMode = RayCasterMode.ApolloOnly;
                UseOriginalFacetsForRendering(true);

                SrResult.Instance.DisplayMode = (int)ApolloAdapter.DisplayMode.DensityDifference;

                // The slider handlers only push a value when the slider moves, so without this
                // copy the renderer would keep whatever percent it held before the mode was
                // enabled.
                SrResult.Instance.PercentVoxel = this.percentVoxelSlider.Value;
            }
            else
            {
                SrResult.Instance.ColorMode = DisplayColorMode.ResultColor;
                // DisplayMode is stored as an int, so the result's render method is cast to match
                // the enum cast used when enabling.
                SrResult.Instance.DisplayMode = (int)ActiveResultProxy.RenderMethod;
            }

            IInteractionWindow activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // If no window is active, nothing is redrawn, but the mode changes above stay on
            // SrResult.Instance.
            activeWindow?.UpdateScenes(UpdateSceneType.Full, false, true);
        }

        /// <summary>
        /// The checked state is derived from SrResult.Instance.DisplayMode rather than stored, so
        /// it stays correct however the mode was changed. The percent slider can only be used while
        /// density difference is shown, and Enabled is written only when it differs from the new
        /// state.
        /// </summary>
        private void densityDifferenceDisplayModeCommand_Update(object sender, EventArgs e)
        {
            UICommand vis = (UICommand)sender;
            vis.Checked = SrResult.Instance.DisplayMode == (int)ApolloAdapter.DisplayMode.DensityDifference;
            if (this.percentVoxelSlider.Enabled != vis.Checked)
            {
                this.percentVoxelSlider.Enabled = vis.Checked;
            }
        }

        /// <summary>
        /// ValueChanged delivers the final value when the user releases the slider.
        /// </summary>
        private void PercentVoxelSliderOnValueChanged(object sender, EventArgs e)
        {
            SrResult.Instance.PercentVoxel = this.percentVoxelSlider.Value;
        }

        /// <summary>
        /// ValueChanging pushes the same value during a drag, so the density-difference view
        /// updates live.
        /// </summary>
        private void PercentVoxelSliderOnValueChanging(object sender, EventArgs e)
        {
            SrResult.Instance.PercentVoxel = this.percentVoxelSlider.Value;
        }

        /// <summary>
        /// Passes true when the ray caster is in any mode other than ApolloOnly and false when it
        /// is ApolloOnly.
        /// </summary>
        private void toggleHybridRendererCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            this.SetHybridRenderer(SrResult.Instance.RayCasterMode != RayCasterMode.ApolloOnly);
        }

        private void toggleHybridRendererCommand_Update(object sender, EventArgs e)
        {
            UICommand vis = (UICommand)sender;
            // The command is both shown and usable only while the experimental-features option is
            // on.
            vis.Visible = vis.Enabled = IncubatorOptions.ApolloExperimentalFeatures;

            // The command caption is the enum name of the current ray caster mode, and it is
            // reassigned only when it differs from the current text.
            string s = SrResult.Instance.RayCasterMode.ToString();
            if (s != vis.Text)
            {
                vis.Text = s;
            }
        }

        /// <summary>
        /// Gets or sets the minimum feature size in meters.
        /// </summary>
        public double? MinFeatureSize
        {
            // Returns null while no window is active or no solution is loaded, whatever value is
            // stored, so callers such as MinFeatureSizeInches see null in those states.
            get
            {
                return InteractionWindow.ActiveWindow == null || SolutionManager.CurrentSolution == null
                    ? null
                    : this.minFeatureSize;
            }

            set
            {
                // Nullable equality treats two nulls as equal, so setting the same value,
                // including null again, skips the legend invalidation.
                if (this.minFeatureSize == value)
                {
                    return;
                }

                this.minFeatureSize = value;
                var window = InteractionWindow.ActiveWindow;

                // Legend needs to be updated when the user toggles units
                window?.ActiveView.InvalidateSizeLegend(true);
            }
        }

        /// <summary>
        /// Gets the minimum feature size in inches.
        /// </summary>
        public double? MinFeatureSizeInches => this.MinFeatureSize == null
                                                 ? (double?)null
                                                 : Length.FromMeters((double)this.MinFeatureSize).Inches;

        /// <summary>
        /// Gets or sets a value indicating whether to show minimum feature size.
        /// </summary>
        public bool ShowMinFeatureSize
        {
            get
            {
                // Reads the persisted user setting directly, so the value lives in
                // UserSettings.Default and this class keeps no copy.
                return UserSettings.Default.ShowApolloMinimumFeatureSize;
            }

            set
            {
                UserSettings.Default.ShowApolloMinimumFeatureSize = value;
            }
        }

        /// <summary>
        /// Rebuilds the solver options container from the current option view models. If the
        /// special-results view was showing the old container, it swaps in the new one; otherwise
        /// it leaves whatever that view was displaying.
        /// </summary>
        internal void UpdateSolverOptions()
        {
            var specialResultsViewM = OblaLio.MainForm.Instance.ViewModels.SpecialResults;

            // This reference comparison has to run before this.solverOptions is replaced below, or
            // it would compare against the new container and always be false.
            bool wasOurContainer = specialResultsViewM.DisplayOptionsContainer != null &&
                              specialResultsViewM.DisplayOptionsContainer == this.solverOptions;

            // Wraps the fidelity option group in its own horizontal row so it sits as one entry in
            // the vertical list.
            var residualNormElementOptions = new OptionContainerViewModel
            {
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal,
                Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                {
                    this.solverFidelityOptionGroup
                }
            };

            // Vertical layout, top to bottom: a row with the transient and time-averaged buttons
            // and the transient options, a row with the hybrid renderer toggle, the fidelity row,
            // then the resolution multiplier.
            this.solverOptions = new OptionContainerViewModel()
            {
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical,
                Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                {
                    new OptionContainerViewModel()
                    {
                        Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal,
                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                        {
                            this.solverTransientButton,
                            this.timeAveragedResultButton,
                            this.solverTransientOptions
                        }
                    },
                    new OptionContainerViewModel()
                    {
                        Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal,
                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                        {
                            this.toggleHybridRendererButton
                        }
                    },
                    residualNormElementOptions,
                    this.resolutionMultiplier,
                }
            };

            // Rebinds only when the old container was on display, so rebuilding never takes the
            // panel over from another container.
            if (wasOurContainer)
            {
                specialResultsViewM.DisplayOptionsContainer = this.solverOptions;
            }
        }

        /// <summary>
        /// Shows the voxel size the input manager currently holds.
        /// </summary>
        private void SetVoxelSizeText()
        {
            this.SetVoxelSizeTextImpl(ApolloInputManager.Instance.VoxelSize);
        }

        /// <summary>
        /// Estimates the voxel size from the fidelity slider setting and the X, Y and Z extents of
        /// the cached total bounding box, narrowed to float for the estimator.
        /// </summary>
        private void SetEstimatedVoxelSizeText()
        {
            var box = SrBodyManagerHelper.ActiveBodyManager.CachedTotalBoundingBox;
            float value = ApolloInputManager.Instance.EstimateVoxelSize(this.GetFidelityValueFromSlider, (float)box.Size.X, (float)box.Size.Y, (float)box.Size.Z);
            this.SetVoxelSizeTextImpl(value);
        }

        /// <summary>
        /// Goes through the MinFeatureSize setter, so a changed value also invalidates the size
        /// legend. If the formatted text is X, the label reads "(X)" and both the slider and label
        /// hints read the voxel-size caption, a colon and X.
        /// </summary>
        private void SetVoxelSizeTextImpl(double value)
        {
            this.MinFeatureSize = value;
            string labelText = FormatMinVoxelSizeText(value);
            this.minFeatureSizeLabel.Value = "(" + labelText + ")";

            this.solverFidelitySlider.Hint = this.minFeatureSizeLabel.Hint = Properties.Resources.SrSolverOptionLabelVoxelSize + ": " + labelText;
        }

        /// <summary>
        /// Formats in the active document's length units and returns an empty string when no window
        /// is active, so the label then shows just "()".
        /// </summary>
        private string FormatMinVoxelSizeText(double value)
        {
            var window = InteractionWindow.ActiveWindow;
            return window == null ? string.Empty : OblaLio.Numeric.LengthValueInfo.Instance.Format(value, ApolloUnits.GetDocUnits(window));
        }

        public OptionContainerViewModel VectorDispOptions
        {
            get { return this.vectorDispOptions; }
        }

        /// <summary>
        /// Gives every key of cullingRanges the same execute and update handlers, which tell the
        /// presets apart by looking up the command name in that dictionary.
        /// </summary>
        private void SetUICommandHandlers()
        {
            foreach (var command in cullingRanges)
            {
                UICommandHelper.SetCommandHandlers(command.Key,
                                                   new UICommandEventHandler(this.srVectorToolTempCommand_Execute),
                                                   new EventHandler(this.srVectorToolTempCommand_Update),
                                                   true);
            }
        }

        /// <summary>
        /// Applies a preset: Item1 is an optional culling mode, and null keeps the proxy's current
        /// mode, while Item2 and Item3 become the culling slider's low and high values. Without an
        /// active proxy, nothing changes.
        /// </summary>
        private void srVectorToolTempCommand_Execute(object sender, UICommandEventArgs e)
        {
            var tempCommand = sender as UICommand;
            var proxy = this.ActiveVectorProxy;
            if (proxy == null)
            {
                return;
            }

            Tuple<VectorToolCullingMode?, double, double> cullingRange;
            if (cullingRanges.TryGetValue(tempCommand.CommandName, out cullingRange))
            {
                if (cullingRange.Item1.HasValue)
                {
                    proxy.CullingMode = cullingRange.Item1.Value;
                    // The hint names magnitude culling only for Magnitude mode and shows the
                    // gradient text for any other mode.
                    vectorCullingSlider.Hint = proxy.CullingMode == VectorToolCullingMode.Magnitude ? Properties.Resources.CullingModeMagnitude : Properties.Resources.CullingModeGradient;
                }

                vectorCullingSlider.SetLowValue(cullingRange.Item2);
                vectorCullingSlider.SetHighValue(cullingRange.Item3);
            }
        }

        /// <summary>
        /// Checks a preset command only when the mode matches, or the preset has no mode, and both
        /// slider ends equal the preset values exactly. For example, a preset of (null, 0, 1) shows
        /// checked in any culling mode while the slider spans 0 to 1.
        /// </summary>
        private void srVectorToolTempCommand_Update(object sender, EventArgs e)
        {
            var tempCommand = sender as UICommand;
            var proxy = this.ActiveVectorProxy;
            if (proxy == null)
            {
                return;
            }

            Tuple<VectorToolCullingMode?, double, double> cullingRange;
            if (cullingRanges.TryGetValue(tempCommand.CommandName, out cullingRange))
            {
                // Comparing the non-nullable mode with the nullable Item1 lifts the comparison,
                // but the HasValue test above already makes a null preset mode match.
                var match = cullingRange.Item1.HasValue == false || proxy.CullingMode == cullingRange.Item1;
                tempCommand.Checked = match && vectorCullingSlider.LowValue == cullingRange.Item2 && vectorCullingSlider.HighValue == cullingRange.Item3;
            }
        }

        /// <summary>
        /// Registers the preset, animation and mode-toggle command handlers, then creates the four
        /// vector sliders and lays out the vector display panel. Each slider listens to both its
        /// Changing and Changed events, so proxies update during a drag as well as on release.
        /// </summary>
        internal void InitializeVectorDisplayOptions()
        {
            this.SetUICommandHandlers();

            UICommandHelper.SetCommandHandlers(CommandContainer.srVectorToolStartAnimationCommand,
                                               new UICommandEventHandler(this.srVectorToolStartAnimationCommand_Execute),
                                               new EventHandler(this.srVectorToolStartAnimationCommand_Update),
                                               hideWhileCommandRunning: true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srVectorToolToggleCullingModeCommand,
                                               new UICommandEventHandler(this.srVectorToolToggleCullingModeCommand_Execute),
                                               new EventHandler(this.srVectorToolToggleCullingModeCommand_Update),
                                               hideWhileCommandRunning: true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srVectorToolToggleSizingModeCommand,

                                               new UICommandEventHandler(this.srVectorToolToggleSizingModeCommand_Execute),
                                               new EventHandler(this.srVectorToolToggleSizingModeCommand_Update),
                                               hideWhileCommandRunning: true);

            // Radius runs from 0 to 1 and starts at 0.15.
            this.vectorRadiusSlider = new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionSliderViewModel("SrVectorRadiusSliderAction", new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
                Value = 0.15
            };
            this.vectorRadiusSlider.ValueChanged += this.VectorRadiusSliderOnValueChanged;
            this.vectorRadiusSlider.ValueChanging += this.VectorRadiusSliderOnValueChanged;

            // Max steps runs from 1 to 64 and starts at 15; the value is truncated to int when
            // read.
            this.vectorMaxStepsSlider = new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionSliderViewModel("SrVectorMaxStepsSliderAction", new AlwaysActive())
            {
                Minimum = 1,
                Maximum = 64,
                Value = 15
            };
            this.vectorMaxStepsSlider.ValueChanged += this.VectorMaxStepsSliderOnValueChanged;
            this.vectorMaxStepsSlider.ValueChanging += this.VectorMaxStepsSliderOnValueChanged;

            // The culling range starts at the full 0 to 1 span, with the magnitude hint to match.
            this.vectorCullingSlider = new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionRangeSliderViewModel("SrVectorCullingSliderAction", new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
                LowValue = 0,
                HighValue = 1,
                Hint = Properties.Resources.CullingModeMagnitude,
            };
            // The low and high ends have separate handlers so each writes only its own proxy
            // property, MinCulling or MaxCulling.
            this.vectorCullingSlider.LowValueChanged += this.VectorMinCullingSliderOnValueChanged;
            this.vectorCullingSlider.LowValueChanging += this.VectorMinCullingSliderOnValueChanged;
            this.vectorCullingSlider.HighValueChanged += this.VectorMaxCullingSliderOnValueChanged;
            this.vectorCullingSlider.HighValueChanging += this.VectorMaxCullingSliderOnValueChanged;

            // Symbol count runs from 1 to 10240 and starts at 1600.
            this.vectorSymbolCountSlider = new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionSliderViewModel("SrVectorSymbolCountSliderAction", new AlwaysActive())
            {
                Minimum = 1,
                Maximum = 10240,
                Value = 1600
            };
            this.vectorSymbolCountSlider.ValueChanged += this.VectorSymbolCountSliderOnValueChanged;
            this.vectorSymbolCountSlider.ValueChanging += this.VectorSymbolCountSliderOnValueChanged;

            // CreateLabel is given a function that returns the resource text rather than the text
            // itself.
            var radiusLabel = CreateLabel(() => { return Properties.Resources.SrVectorToolOptionLabelRadius; });
            var stepsLabel = CreateLabel(() => { return Properties.Resources.SrVectorToolOptionLabelSteps; });
            var cullingLabel = CreateLabel(() => { return Properties.Resources.SrVectorToolOptionLabelCulling; });
            var symbolCountLabel = CreateLabel(() => { return Properties.Resources.SrVectorToolOptionLabelSymbolCount; });

	    // The top button row has the animation toggle followed by five culling preset buttons.
	    var buttons = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>{
		new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionButtonViewModel("SrVectorToolStartAnimation", false, true, false),
		new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionButtonViewModel("SrVectorToolPresentNoCulling", false, true, false),
		new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionButtonViewModel("SrVectorToolPresentGradientCullingLow", false, true, false),
		new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionButtonViewModel("SrVectorToolPresentGradientCullingHigh", false, true, false),
		new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionButtonViewModel("SrVectorToolPresentMagnitudeCullingLow", false, true, false),
		new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionButtonViewModel("SrVectorToolPresentMagnitudeCullingHigh", false, true, false),
	    };

            // Layout: the button row on top, then one row holding two vertical columns (radius and
            // steps, then culling and symbol count), separated by a label of two spaces.
            this.vectorDispOptions = new OptionContainerViewModel
            {
                Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                {
                    new OptionContainerViewModel
                    {
                        Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal,
                        HorizontalAlignment = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionHorizontalAlignment.Stretch,
                        Options = buttons,
                    },
                    new OptionRowContainerViewModel
                    {
                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                        {
                            new OptionContainerViewModel
                            {
                                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical,
                                VerticalAlignment = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionVerticalAlignment.Center,
                                Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                                {
                                    new OptionRowContainerViewModel
                                    {
                                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel> { radiusLabel, this.vectorRadiusSlider },
                                    },
                                    new OptionRowContainerViewModel
                                    {
                                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel> { stepsLabel, this.vectorMaxStepsSlider },
                                    },
                                },
                            },
                            new OptionLabelViewModel { Text = "  " },
                            new OptionContainerViewModel
                            {
                            Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical,
                            VerticalAlignment = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionVerticalAlignment.Center,
                            Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                                {
                                    new OptionRowContainerViewModel
                                    {
                                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel> { cullingLabel, this.vectorCullingSlider },
                                    },
                                    new OptionRowContainerViewModel
                                    {
                                        Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel> { symbolCountLabel, this.vectorSymbolCountSlider },
                                    },
                                },
                            },
                        },
                    }
                }
            };

            // Removes all ten slider subscriptions when the main form is disposed, matching every
            // += above.
            this.MainForm.Disposed += (object sender, EventArgs args) =>
            {
                vectorRadiusSlider.ValueChanged -= this.VectorRadiusSliderOnValueChanged;
                vectorMaxStepsSlider.ValueChanged -= this.VectorMaxStepsSliderOnValueChanged;
                vectorCullingSlider.LowValueChanged -= this.VectorMinCullingSliderOnValueChanged;
                vectorCullingSlider.HighValueChanged -= this.VectorMaxCullingSliderOnValueChanged;
                vectorSymbolCountSlider.ValueChanged -= this.VectorSymbolCountSliderOnValueChanged;
                vectorRadiusSlider.ValueChanging -= this.VectorRadiusSliderOnValueChanged;
                vectorMaxStepsSlider.ValueChanging -= this.VectorMaxStepsSliderOnValueChanged;
                vectorCullingSlider.LowValueChanging -= this.VectorMinCullingSliderOnValueChanged;
                vectorCullingSlider.HighValueChanging -= this.VectorMaxCullingSliderOnValueChanged;
                vectorSymbolCountSlider.ValueChanging -= this.VectorSymbolCountSliderOnValueChanged;
            };
        }

        /// <summary>
        /// Returns every vector proxy when UpdateAllStreamlines is set and otherwise only the
        /// active one, or an empty set when none is active. Cast throws InvalidCastException if a
        /// vector-type proxy does not implement IVectorToolProxy.
        /// </summary>
        private ICollection<IVectorToolProxy> GetVectorProxiesToEdit()
        {
            ICollection<IVectorToolProxy> toReturn = new HashSet<IVectorToolProxy>();
            if (this.UpdateAllStreamlines)
            {
                toReturn = GetToolProxies(VisualizationToolType.Vector).Cast<IVectorToolProxy>().ToList();
            }
            else
            {
                var activeProxy = this.ActiveVectorProxy;
                if (activeProxy != null)
                {
                    toReturn.Add(activeProxy);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// The isProgrammaticChange guard, repeated in each slider handler, stops code-driven
        /// slider updates from being written back to the proxies.
        /// </summary>
        private void VectorRadiusSliderOnValueChanged(object sender, EventArgs e)
        {
            if (this.isProgrammaticChange)
            {
                return;
            }

            this.SetVectorToolRadius();
        }

        private double CurrentVectorToolRadius
        {
            get { return this.vectorRadiusSlider.Value; }
        }

        /// <summary>
        /// Writes the same radius to each proxy chosen by GetVectorProxiesToEdit.
        /// </summary>
        private void SetVectorToolRadius()
        {
            foreach (var proxy in this.GetVectorProxiesToEdit())
            {
                proxy.Radius = this.CurrentVectorToolRadius;
            }
        }

        private void VectorMaxStepsSliderOnValueChanged(object sender, EventArgs e)
        {
            if (this.isProgrammaticChange)
            {
                return;
            }

            this.SetVectorMaxStep();
        }

        private int CurrentVectorMaxSteps
        {
            // The cast truncates, so a slider value of 15.7 gives 15 steps.
            get { return (int)vectorMaxStepsSlider.Value; }
        }

        private void SetVectorMaxStep()
        {
            foreach (var proxy in this.GetVectorProxiesToEdit())
            {
                proxy.MaxSteps = this.CurrentVectorMaxSteps;
            }
        }

        /// <summary>
        /// Handles both HighValueChanging and HighValueChanged on the culling slider.
        /// </summary>
        private void VectorMaxCullingSliderOnValueChanged(object sender, EventArgs e)
        {
            if (this.isProgrammaticChange)
            {
                return;
            }

            this.SetVectorMaxCulling();
        }

        private double CurrentVectorMaxCulling
        {
            get { return vectorCullingSlider.HighValue; }
        }

        /// <summary>
        /// Only the upper culling bound is written here; the lower bound is handled by
        /// SetVectorMinCulling.
        /// </summary>
        private void SetVectorMaxCulling()
        {
            foreach (var proxy in this.GetVectorProxiesToEdit())
            {
                proxy.MaxCulling = this.CurrentVectorMaxCulling;
            }
        }

        /// <summary>
        /// Handles both LowValueChanging and LowValueChanged on the culling slider.
        /// </summary>
        private void VectorMinCullingSliderOnValueChanged(object sender, EventArgs e)
        {
            if (this.isProgrammaticChange)
            {
                return;
            }

            this.SetVectorMinCulling();
        }

        private double CurrentVectorMinCulling
        {
            get { return vectorCullingSlider.LowValue; }
        }

        private void SetVectorMinCulling()
        {
            foreach (var proxy in this.GetVectorProxiesToEdit())
            {
                proxy.MinCulling = this.CurrentVectorMinCulling;
            }
        }

        private void VectorSymbolCountSliderOnValueChanged(object sender, EventArgs e)
        {
            if (this.isProgrammaticChange)
            {
                return;
            }

            this.SetVectorSymbolCount();
        }

        private int CurrentVectorSymbolCount
        {
            // Truncated to int like the step count, within the slider's 1 to 10240 range.
            get { return (int)vectorSymbolCountSlider.Value; }
        }

        /// <summary>
        /// As with the other setters, this writes nothing when no proxy is selected.
        /// </summary>
        private void SetVectorSymbolCount()
        {
            foreach (var proxy in this.GetVectorProxiesToEdit())
            {
                proxy.SymbolCount = (int)this.CurrentVectorSymbolCount;
            }
        }

        /// <summary>
        /// Stops or starts animation for all vector animatables together, depending on whether
        /// vector animation is currently on.
        /// </summary>
        private void srVectorToolStartAnimationCommand_Execute(object sender, UICommandEventArgs e)
        {
            var cmd = (UICommand)sender;

            var animatables = GetAnimatables(VisualizationToolType.Vector);
            if (VectorAnimationOn)
            {
                StopAnimation(InteractionWindow.ActiveWindow, animatables);
            }
            else
            {
                StartAnimation(InteractionWindow.ActiveWindow, animatables);
            }
        }

        /// <summary>
        /// Leaves the command state untouched while no window is active.
        /// </summary>
        private void srVectorToolStartAnimationCommand_Update(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            var vis = (UICommand)sender;
            // The command can be used only while vectors are shown, and it appears checked while
            // they animate.
            vis.Enabled = VectorsOn;

            vis.Checked = VectorAnimationOn;

            if (VectorAnimationOn)
            {
                // The caption doubles as the current-state marker, so the icon, text and hint are
                // reassigned only when the animation state has flipped since the last update.
                if (vis.Text != Properties.Resources.SrStopAnimation)
                {
                    vis.ToolkitImageResource = "PlaybackPauseIcon";
                    vis.Text = Properties.Resources.SrStopAnimation;
                    vis.Hint = Properties.Resources.SrStopAnimation;
                }
            }
            else
            {
                if (vis.Text != Properties.Resources.SrStartAnimation)
                {
                    vis.ToolkitImageResource = "PlaybackPlayIcon";
                    vis.Text = Properties.Resources.SrStartAnimation;
                    vis.Hint = Properties.Resources.SrStartAnimation;
                }
            }
        }

        /// <summary>
        /// Cycles only the active proxy's culling mode, even when UpdateAllStreamlines is set, by
        /// passing its int value through ToggleToNextMode.
        /// </summary>
        private void srVectorToolToggleCullingModeCommand_Execute(object sender, UICommandEventArgs e)
        {
            var activeProxy = this.ActiveVectorProxy;
            if (activeProxy == null)
            {
                return;
            }

            activeProxy.CullingMode = (VectorToolCullingMode)this.ToggleToNextMode<VectorToolCullingMode>((int)activeProxy.CullingMode);
        }

        private void srVectorToolToggleCullingModeCommand_Update(object sender, EventArgs e)
        {
            // The caption is "Culling Mode: " followed by the enum name, or empty when no vector
            // proxy is active.
            UpdateCommandText((UICommand)sender, () =>
            {
                var activeProxy = this.ActiveVectorProxy;
                if (activeProxy == null)
                {
                    return string.Empty;
                }

                return "Culling Mode: " + activeProxy.CullingMode.ToString();
            });
        }

        /// <summary>
        /// Cycles only the active proxy's sizing mode in the same way as the culling toggle.
        /// </summary>
        private void srVectorToolToggleSizingModeCommand_Execute(object sender, UICommandEventArgs e)
        {
            var activeProxy = this.ActiveVectorProxy;
            if (activeProxy == null)
            {
                return;
            }

            activeProxy.SizingMode = (VectorToolSizingMode)this.ToggleToNextMode<VectorToolSizingMode>((int)activeProxy.SizingMode);
        }
    }
}
