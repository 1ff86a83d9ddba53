/*
 * Builds the deformation and LIC option panels of the special results module and wires their
 * commands and sliders. It also holds the WPF option setup that runs every per-feature
 * initializer. Each command has an Execute handler that toggles a property on the active surface
 * animation proxy or on LIC proxies, and an Update handler that copies that state back into the
 * command's Checked, Text, Visible or Enabled. The sliders push their values to the active surface
 * animation proxy unless isProgrammaticChange is set. Event subscriptions made here are removed
 * when MainForm is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ApolloAdapter;
using Microsoft.Scripting.Utils;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using OblaLio.ViewModels.Overlay;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using RalvoLio.ViewModels;
using LICToolTracingMode = OblaLio.VisualizationTool.LICToolTracingMode;
using LICToolOrientationMode = OblaLio.VisualizationTool.LICToolOrientationMode;

namespace OblaLio
{
	internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
	{
		#region Deformation Display Options
		/// <summary>
		/// Registers the deformation command handlers, creates both sliders and builds the nested
		/// containers. It must run before deforamtionDispOptions is handed to the arc menu, and
		/// before the true-deformation Update handler reads deforamtionTrueDeforamtionContainer,
		/// which stays null until this method has run.
		/// </summary>
		internal void InitializeDeformationDisplayOptions()
		{
            UICommandHelper.SetCommandHandlers(CommandContainer.srDeforamtionStartAnimationCommand,
                    srDeforamtionStartAnimationCommand_Execute,
                    srDeforamtionStartAnimationCommand_Update);
            UICommandHelper.SetCommandHandlers(CommandContainer.srDeforamtionAnimateColorCommand,
                    srDeforamtionAnimateColorCommand_Execute,
                    srDeforamtionAnimateColorCommand_Update);
            UICommandHelper.SetCommandHandlers(CommandContainer.srDeforamtionDisplayColorCommand,
                    srDeforamtionDisplayColorCommand_Execute,
                    srDeforamtionDisplayColorCommand_Update);
            UICommandHelper.SetCommandHandlers(CommandContainer.srDeforamtionAnimateForwardBackCommand,
                    srDeforamtionAnimateForwardBackCommand_Execute,
                    srDeforamtionAnimateForwardBackCommand_Update);
            UICommandHelper.SetCommandHandlers(CommandContainer.srDeformationShowTrueDeformationCommand,
                    srDeformationShowTrueDeformationCommand_Execute,
                    srDeformationShowTrueDeformationCommand_Update);

            // The scale runs from 0 to 25 and starts at 5, so CurrentDeformationScale begins at 5
            // / 25 = 0.2.
            deformationScaleSlider = new MelmedexOptionSliderViewModel("SrSliderAction15", new AlwaysActive())
            {
                Maximum = 25,
                Minimum = 0,
                Value = 5
            };
            // Both ValueChanged and ValueChanging go to the same handler, so the proxy follows the
            // slider while it is dragged as well as when it is released.
            deformationScaleSlider.ValueChanged += DeformationScaleSliderOnValueChanged;
            deformationScaleSlider.ValueChanging += DeformationScaleSliderOnValueChanged;

			// Only the start value is set here; the slider's range comes from its own defaults. A
			// value of 20 gives CurrentDeforamtionSpeed = 10.
			deformationSpeedSlider = new MelmedexOptionSliderViewModel("SrSliderAction16", new AlwaysActive())
			{
				Value = 20
			};
			deformationSpeedSlider.ValueChanged += DeformationSpeedSliderOnValueChanged;
			deformationSpeedSlider.ValueChanging += DeformationSpeedSliderOnValueChanged;

			IOptionLabelViewModel deformationSpeedlabel = CreateLabel(() => Resources.SrDeformationOptionLabelSpeed);
			IOptionLabelViewModel deformationScalelabel = CreateLabel(() => Resources.SrDeformationOptionLabelScale);

			deforamtionOptionsGroup = new OptionContainerViewModel
			{
				
				Orientation = OptionLayoutOrientation.Vertical,
				Options = new ObservableCollection<IOptionBaseViewModel>
				{
					new OptionContainerViewModel
					{
						Orientation = OptionLayoutOrientation.Horizontal,
						Options = new ObservableCollection<IOptionBaseViewModel>
						{
							new MelmedexOptionButtonViewModel("SrDeforamtionStartAnimation"),
							new MelmedexOptionButtonViewModel("SrDeforamtionDisplayColor"),
							new MelmedexOptionButtonViewModel("SrDeforamtionAnimateColor"),
							new MelmedexOptionButtonViewModel("SrDeforamtionAnimateForwardBack")
						}
					},
					new OptionRowContainerViewModel
					{
						Options = new ObservableCollection<IOptionBaseViewModel>
						{
							deformationSpeedlabel,
							deformationSpeedSlider
						}
					},
					new OptionRowContainerViewModel
					{
						Options = new ObservableCollection<IOptionBaseViewModel>
						{
							deformationScalelabel,
							deformationScaleSlider
						}
					}
				}
			};

			deforamtionTrueDeforamtionContainer = new OptionContainerViewModel
			{
				Orientation = OptionLayoutOrientation.Vertical,
				Options = new ObservableCollection<IOptionBaseViewModel>
				{
					new OptionRowContainerViewModel
					{
						// The row holds a null entry in the place where the slider rows put their
						// label.
						Options = new ObservableCollection<IOptionBaseViewModel>
						{
							null,
							new MelmedexOptionCheckBoxViewModel("SrDeformationShowTrueDeformation", false)
						}
					}
				}
			};

			deforamtionDispOptions = new OptionContainerViewModel
			{
				Orientation = OptionLayoutOrientation.Vertical,
				Options = new ObservableCollection<IOptionBaseViewModel>
				{
					deforamtionOptionsGroup,
					deforamtionTrueDeforamtionContainer
				}
			};

			// Removes both slider subscriptions from each slider on form disposal, matching the
			// four handlers added above.
			MainForm.Disposed += delegate
			{
				deformationScaleSlider.ValueChanged -= DeformationScaleSliderOnValueChanged;
				deformationSpeedSlider.ValueChanged -= DeformationSpeedSliderOnValueChanged;
				deformationScaleSlider.ValueChanging -= DeformationScaleSliderOnValueChanged;
				deformationSpeedSlider.ValueChanging -= DeformationSpeedSliderOnValueChanged;
			};
		}

		private int CurrentDeforamtionSpeed
		{
			get
			{
				// Halves the slider value and truncates it to an int, so a value of 21 gives 10
				// and a value of 1 gives 0.
				return ((int) (deformationSpeedSlider.Value / 2));
			}
		}

		private double CurrentDeformationScale
		{
			get
			{
				// Normalizes the slider value against its Maximum. For example, 5 gives 0.2 and 25
				// gives 1.0.
				return ((deformationScaleSlider.Value / deformationScaleSlider.Maximum));
			}
		}

		private void DeformationScaleSliderOnValueChanged(object sender, EventArgs eventArgs)
		{
			// Skips while the slider is being set from code, so that only user changes reach the
			// proxy.
			if (isProgrammaticChange)
			{
				return;
			}
			// The proxy is read once into a local. When no surface animation is active, the slider
			// change has no effect on any proxy.
			var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
			if (surfaceAnimationProxy != null)
			{
				surfaceAnimationProxy.Scale = CurrentDeformationScale;
			}
		}

		private void DeformationSpeedSliderOnValueChanged(object sender, EventArgs eventArgs)
		{
			if (isProgrammaticChange)
			{
				return;
			}
			var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
			if (surfaceAnimationProxy != null)
			{
				surfaceAnimationProxy.Frequency = CurrentDeforamtionSpeed;
			}
		}

        /// <summary>
        /// Flips forward-back playback on the active proxy; does nothing when there is none.
        /// </summary>
        private void srDeforamtionAnimateForwardBackCommand_Execute(object sender, UICommandEventArgs e)
        {
            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            if (surfaceAnimationProxy != null)
            {
                surfaceAnimationProxy.AnimateForwardBack = !surfaceAnimationProxy.AnimateForwardBack;
            }
        }

        private void srDeforamtionAnimateForwardBackCommand_Update(object sender, EventArgs e)
        {
            var uiCommand = (UICommand) sender;

            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            // Shows the command unchecked whenever no surface animation proxy is active.
            uiCommand.Checked = surfaceAnimationProxy != null
                                && surfaceAnimationProxy.AnimateForwardBack;
        }

        private void srDeforamtionDisplayColorCommand_Execute(object sender, UICommandEventArgs e)
        {
            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            if (surfaceAnimationProxy != null)
            {
                surfaceAnimationProxy.ColorsOn = !surfaceAnimationProxy.ColorsOn;
            }
        }

        private void srDeforamtionDisplayColorCommand_Update(object sender, EventArgs e)
        {
            var uiCommand = (UICommand) sender;

            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            uiCommand.Checked = surfaceAnimationProxy != null
                                && surfaceAnimationProxy.ColorsOn;
        }

        private void srDeforamtionAnimateColorCommand_Execute(object sender, UICommandEventArgs e)
        {
            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            if (surfaceAnimationProxy != null)
            {
                surfaceAnimationProxy.AnimateColors = !surfaceAnimationProxy.AnimateColors;
            }
        }

        private void srDeforamtionAnimateColorCommand_Update(object sender, EventArgs e)
        {
            var uiCommand = (UICommand) sender;

            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            uiCommand.Checked = surfaceAnimationProxy != null
                                && surfaceAnimationProxy.AnimateColors;
        }

        private void srDeforamtionStartAnimationCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Starting or stopping applies to every deformation animatable in the active window.
            // The global DeformationAnimationOn flag decides which way the toggle goes.
            var animatables = GetAnimatables(VisualizationToolType.Deformation);

            if (DeformationAnimationOn)
            {
                StopAnimation(InteractionWindow.ActiveWindow, animatables);
            }
            else
            {
                StartAnimation(InteractionWindow.ActiveWindow, animatables);
            }
        }

        private void srDeforamtionStartAnimationCommand_Update(object sender, EventArgs e)
        {
            // Without an active window the command keeps whatever state and text it last had.
            if (InteractionWindow.ActiveWindow is null)
            {
                return;
            }

            var uiCommand = (UICommand)sender;

            uiCommand.Checked = DeformationAnimationOn;
            if (DeformationAnimationOn)
            {
                // Comparing the text first means the icon, text and hint are rewritten only when
                // the animation state flips, not on every update pass.
                if (uiCommand.Text != Resources.SrStopAnimation)
                {
                    uiCommand.ToolkitImageResource = "PlaybackPauseIcon";
                    uiCommand.Text = Resources.SrStopAnimation;
                    uiCommand.Hint = Resources.SrStopAnimation;
                }
            }
            else
            {
                if (uiCommand.Text != Resources.SrStartAnimation)
                {
                    uiCommand.ToolkitImageResource = "PlaybackPlayIcon";
                    uiCommand.Text = Resources.SrStartAnimation;
                    uiCommand.Hint = Resources.SrStartAnimation;
                }
            }
        }  

        private void srDeformationShowTrueDeformationCommand_Execute(object sender, UICommandEventArgs e)
        {
            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            if (surfaceAnimationProxy != null)
            {
                surfaceAnimationProxy.TrueScale = !surfaceAnimationProxy.TrueScale;
            }
        }

        private void srDeformationShowTrueDeformationCommand_Update(object sender, EventArgs e)
        {
            // Returns early when no proxy is active, which leaves visibility, container visibility
            // and slider enablement as they were last set.
            var surfaceAnimationProxy = ActiveSurfaceAnimationProxy;
            if (surfaceAnimationProxy is null)
            {
                return;
            }

			var uiCommand = (UICommand) sender;

            // The true-deformation option is hidden for modal solutions.
            uiCommand.Visible = !SolutionManager.IsModalSolution();
            
			// Writes only on change, so repeated update passes do not reassign the container's
			// visibility.
			if (deforamtionTrueDeforamtionContainer.Visible != uiCommand.Visible)
			{
				deforamtionTrueDeforamtionContainer.Visible = uiCommand.Visible;
			}

			// The scale slider is disabled only when the option is visible and true scale is on.
			// For example, visible with TrueScale true gives false, while a hidden option always
			// leaves the slider enabled.
			bool controlValue = uiCommand.Visible ? !surfaceAnimationProxy.TrueScale : true;

			if (deformationScaleSlider.Enabled != controlValue)
			{
				deformationScaleSlider.Enabled = controlValue;
			}

            // When the option is hidden, Checked is left untouched.
            if(!uiCommand.Visible)
            {
                return;
            }

            uiCommand.Checked = surfaceAnimationProxy.TrueScale;
        }
		#endregion Deformation Display Options

		#region Wpf Controled Options
		/// <summary>
		/// Subscribes to incubator, user-settings and unit changes, initializes the results manager
		/// and solver options, and then builds each feature's display options. The arc menu comes
		/// last because it uses the streamline, particles and deformation containers created by
		/// those initializers.
		/// </summary>
		public void InitializeWpfDisplayOptions()
		{
			IncubatorOption.IncubatorOptionChanged += IncubatorOptionChanged;

			UserSettings.Default.PropertyChanged += UserSettings_PropertyChanged;
			ApolloUnitsSettings.UnitsChanged += ApolloUnitsSettings_UnitsChanged;
			SpecialResultsResultsManager.Initialize(this);

			InitializeSolverOptions();

			InitializeResultDisplayOptions();
			InitializeParticlesDisplayOptions();
			InitializeStreamlineDisplayOptions();
			InitializeVectorDisplayOptions();
			InitializeLICDisplayOptions();
			InitializeDeformationDisplayOptions();
			InitializeTopologyOptimizationOptions();

			// The arc menu is created only when the ring-control incubator option is on and the
			// view model has a cockpit.
			if (IncubatorOptions.ShowSrRingControl && srViewModel.Cockpit != null)
			{
				srViewModel.Cockpit.ArcMenu = new SpecialResultsArcMenuViewModel(streamlineDispOptions,
					particlesDispOptions,
					deforamtionDispOptions);
			}

			MainForm.Disposed += delegate
			{
				IncubatorOption.IncubatorOptionChanged -= IncubatorOptionChanged;
				UserSettings.Default.PropertyChanged -= UserSettings_PropertyChanged;
				ApolloUnitsSettings.UnitsChanged -= ApolloUnitsSettings_UnitsChanged;
			};
		}

		private void ApolloUnitsSettings_UnitsChanged(object sender, EventArgs e)
		{
			SetVoxelSizeText();
		}

		/// <summary>
		/// Runs on every incubator option change. The resolution multiplier's visibility always
		/// follows the fidelity option. Only when that particular option is turned off is the
		/// custom multiplier flag cleared and the estimated multiplier recomputed. A hidden
		/// multiplier is also unchecked, and transient solver options are refreshed in every case.
		/// </summary>
		private void IncubatorOptionChanged(object sender, SubjectEventArgs<IncubatorOption> e)
		{
			resolutionMultiplier.Visible = IncubatorOptions.EnableApolloFidelityMultiplier;
			if (e.Subject.Name == IncubatorOptions.EnableApolloFidelityMultiplierText &&
				!IncubatorOptions.EnableApolloFidelityMultiplier)
			{
				ApolloInputManager.Instance.IsCustomResolutionMultiplier = false;
				SetEstimatedResolutionMultiplier();
			}
			if (!resolutionMultiplier.Visible)
			{
				resolutionMultiplier.Checked = false;
			}

			UpdateTransientSolverOptions(Solver);
		}

		private void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Setting changes that arrive while the main form is closing are ignored.
			if (MainForm.IsClosing)
			{
				return;
			}
			// Only the minimum-feature-size setting triggers a solver options refresh.
			if (e.PropertyName == nameof(UserSettings.ShowApolloMinimumFeatureSize))
			{
				UpdateSolverOptions();
			}
		}

		/// <summary>
		/// The label takes a text provider rather than a string, so its text is read from Resources
		/// through the delegate and not fixed at creation.
		/// </summary>
		static IOptionLabelViewModel CreateLabel(Func<string> textProvider)
		{
			return new DisplayOptionLabel(textProvider, null);
		}
		#endregion Wpf Controled Options

		#region LIC Display Options

		public OptionContainerViewModel LICDispOptions
		{
			get
			{
				return licDispOptions;
			}
		}

		/// <summary>
		/// Registers the three LIC command handlers and lays out their buttons left-aligned in one
		/// horizontal group. The LIC panel has no sliders.
		/// </summary>
		internal void InitializeLICDisplayOptions()
		{
            UICommandHelper.SetCommandHandlers(CommandContainer.srLICStartAnimationCommand,
                    srLICStartAnimationCommand_Execute,
                    srLICStartAnimationCommand_Update);
            UICommandHelper.SetCommandHandlers(CommandContainer.srLICToggleTracingCommand,
                    srLICToggleTracingCommand_Execute,
                    srLICToggleTracingCommand_Update);
            UICommandHelper.SetCommandHandlers(CommandContainer.srLICToggleOrientationCommand,
                    srLICToggleOrientationCommand_Execute,
                    srLICToggleOrientationCommand_Update);

			licDispOptions = new OptionContainerViewModel
			{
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
									new OptionContainerViewModel
									{
										Orientation = OptionLayoutOrientation.Horizontal,
										HorizontalAlignment = OptionHorizontalAlignment.Left,
										Options = new ObservableCollection<IOptionBaseViewModel>
										{
											new MelmedexOptionButtonViewModel("SrLICStartAnimation"),
											new MelmedexOptionButtonViewModel("SrLICToggleTracing"),
											new MelmedexOptionButtonViewModel("SrLICToggleOrientation")
										}
									}
									
								}
							}
						}
					}
				}
			};
		}

		/// <summary>
		/// Chooses the scope of LIC edits: true edits every LIC tool, false edits only the selected
		/// ones, with a fallback to the active proxy.
		/// </summary>
		internal bool UpdateAllLic
		{
			get;
			set;
		}

		/// <summary>
		/// Returns LIC proxies with those whose IsActive is set placed ahead of the inactive ones,
		/// both groups in source order. When the selection has no active proxy, ActiveLICProxy is
		/// put first. For example, selected inactive A and B with active proxy X give [X, A, B].
		/// With nothing selected and no active proxy, the result is empty.
		/// </summary>
		private ICollection<ILICToolProxy> GetLicProxiesToEdit()
		{
			IList<ILICToolProxy> licToolProxies = new List<ILICToolProxy>();
			IList<ILICToolProxy> licViualTools = new List<ILICToolProxy>();
			if (UpdateAllLic)
			{
				foreach (var visualToolProxy in from visualToolProxy in GetToolProxies(VisualizationToolType.Lic).OfType<ILICToolProxy>()
				                where visualToolProxy != null
				                select visualToolProxy)
				{
					if (visualToolProxy.IsActive)
					{
						licToolProxies.Add(visualToolProxy);
					}
					else
					{
						licViualTools.Add(visualToolProxy);
					}
				}
                // Inactive proxies are appended after the active ones.
                licToolProxies.AddRange(licViualTools);
			}
			else
			{
				foreach (var visualToolProxy in from visualToolProxy in GetSelectedVisToolProxies(VisualizationToolType.Lic).OfType<ILICToolProxy>()
				                where visualToolProxy != null
				                select visualToolProxy)
				{
					if (visualToolProxy.IsActive)
					{
						licToolProxies.Add(visualToolProxy);
					}
					else
					{
						licViualTools.Add(visualToolProxy);
					}
				}
				// At this point licToolProxies holds only the active selected proxies, so this
				// test asks whether any selected proxy is active.
				if (!licToolProxies.Any())
				{
					ILICToolProxy licToolProxy = ActiveLICProxy;
					if (licToolProxy != null)
					{
						licToolProxies.Add(licToolProxy);
					}
				}
				if (licViualTools.Any())
				{
					licToolProxies.AddRange(licViualTools);
				}
			}
			return licToolProxies;
		}

		/// <summary>
		/// Uses ActiveLICProxy as the reference, or the first editable proxy when none is active.
		/// Every other proxy is moved to the mode after the reference's current mode, and the
		/// reference is changed last. Changing it first would shift the mode the others are derived
		/// from. When no proxy is available, nothing changes.
		/// </summary>
		private void SyncAllLic()
		{
			ILICToolProxy licToolProxy = ActiveLICProxy;
			var proxies = GetLicProxiesToEdit();
			if (licToolProxy == null)
			{
				licToolProxy = proxies.FirstOrDefault();
			}

			foreach (var proxy in proxies.Where(p => p != licToolProxy))
			{
				SetLicTracingMode(proxy, licToolProxy);
				SetLicOrientationMode(proxy, licToolProxy);
			}
			// The reference proxy is advanced only if it is among the editable proxies.
			if (licToolProxy != null && proxies.Contains(licToolProxy))
			{
				SetLicTracingMode(licToolProxy, licToolProxy);
				SetLicOrientationMode(licToolProxy, licToolProxy);
			}
		}

		private void srLICStartAnimationCommand_Execute(object sender, UICommandEventArgs e)
		{
			var uiCommand = (UICommand) sender;
			// Starts or stops every LIC animatable in the active window, depending on the global
			// LICAnimationOn flag.
			var animatables = GetAnimatables(VisualizationToolType.Lic);

			if (LICAnimationOn)
			{
				StopAnimation(InteractionWindow.ActiveWindow, animatables);
			}
			else
			{
				StartAnimation(InteractionWindow.ActiveWindow, animatables);
			}
		}

		private void srLICStartAnimationCommand_Update(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow is null)
			{
				return;
			}

			var uiCommand = (UICommand)sender;

			// The start button is enabled only while LIC display is on; icon and text follow the
			// same change-only update as the deformation button.
			uiCommand.Enabled = LICOn;
			uiCommand.Checked = LICAnimationOn;
			if (LICAnimationOn)
			{
				if (uiCommand.Text != Resources.SrStopAnimation)
				{
					uiCommand.ToolkitImageResource = "PlaybackPauseIcon";
					uiCommand.Text = Resources.SrStopAnimation;
					uiCommand.Hint = Resources.SrStopAnimation;
				}
			}
			else
			{
				if (uiCommand.Text != Resources.SrStartAnimation)
				{
					uiCommand.ToolkitImageResource = "PlaybackPlayIcon";
					uiCommand.Text = Resources.SrStartAnimation;
					uiCommand.Hint = Resources.SrStartAnimation;
				}
			}
		}

		/// <summary>
		/// Applies the same reference-last order as SyncAllLic, but for the tracing mode only, so
		/// all edited proxies end up on the same next tracing mode.
		/// </summary>
		private void srLICToggleTracingCommand_Execute(object sender, UICommandEventArgs e)
		{
			ILICToolProxy licToolProxy = ActiveLICProxy;
			var proxies = GetLicProxiesToEdit();
			if (licToolProxy == null)
			{
				licToolProxy = proxies.FirstOrDefault();
			}

			foreach (var proxy in proxies.Where(p => p != licToolProxy))
			{
				SetLicTracingMode(proxy, licToolProxy);
			}
			if (licToolProxy != null && proxies.Contains(licToolProxy))
			{
				SetLicTracingMode(licToolProxy, licToolProxy);
			}
		}

		/// <summary>
		/// Sets proxy to the tracing mode that follows the reference's current mode, not its own.
		/// Both arguments are checked for null first.
		/// </summary>
		private void SetLicTracingMode(ILICToolProxy proxy, ILICToolProxy activeLICProxy)
		{
			Argument.IsNotNull("proxy", proxy);
			Argument.IsNotNull("activeLICProxy", activeLICProxy);
			proxy.TracingMode = (LICToolTracingMode)ToggleToNextMode<LICToolTracingMode>((int)activeLICProxy.TracingMode);
		}

		private void srLICToggleTracingCommand_Update(object sender, EventArgs e)
		{
			// Shows the active proxy's tracing mode as the button text, or an empty string when no
			// LIC proxy is active.
			UpdateCommandText((UICommand) sender, () =>
			{
				var licToolProxy = ActiveLICProxy;
				if (licToolProxy == null)
				{
					return string.Empty;
				}
				return "Tracing Mode: " + licToolProxy.TracingMode;
			});
		}

		private void srLICToggleOrientationCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Unlike the tracing toggle, orientation has no fallback to the first proxy: without
			// an active LIC proxy the command does nothing.
			var licToolProxy = ActiveLICProxy;
			if (licToolProxy == null)
			{
				return;
			}
			var proxies = GetLicProxiesToEdit();
			foreach (var proxy in proxies.Where(p => p != licToolProxy))
			{
				SetLicOrientationMode(proxy, licToolProxy);
			}
			// The active proxy is advanced last, after the others have copied its next orientation
			// mode.
			if (proxies.Contains(licToolProxy))
			{
				SetLicOrientationMode(licToolProxy, licToolProxy);
			}
		}

		/// <summary>
		/// Sets proxy to the orientation mode that follows the reference's current mode. Both
		/// arguments are checked for null first.
		/// </summary>
		private void SetLicOrientationMode(ILICToolProxy proxy, ILICToolProxy activeLICProxy)
		{
			Argument.IsNotNull("proxy", proxy);
			Argument.IsNotNull("activeLICProxy", activeLICProxy);
			proxy.OrientationMode = (LICToolOrientationMode)ToggleToNextMode<LICToolOrientationMode>((int)activeLICProxy.OrientationMode);
		}

		private void srLICToggleOrientationCommand_Update(object sender, EventArgs e)
		{
			// Shows the active proxy's orientation mode as the button text, or an empty string
			// when none is active.
			UpdateCommandText((UICommand) sender, delegate
			{
				var licToolProxy = ActiveLICProxy;
				if (licToolProxy == null)
				{
					return string.Empty;
				}
				return "Orientation Mode: " + licToolProxy.OrientationMode;
			});
		}
		#endregion LIC Display Options


		#region Particles Display Options

		/// <summary>
		/// Exposes the particles container, which InitializeWpfDisplayOptions also hands to the arc
		/// menu.
		/// </summary>
		public OptionContainerViewModel ParticlesDispOptions
		{
			get
			{
				return particlesDispOptions;
			}
		}
		#endregion Particles Display Options
	}
}
