#if WINDOWS && !ANSYSFLUENT && !ANSYSEM

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Microsoft.Scripting.Utils;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, UserInterface.ISpecialResultsModule
    {
        private void srVectorToolToggleSizingModeCommand_Update(object sender, EventArgs e)
        {
            UpdateCommandText((UICommand)sender, () =>
            {
                var vectorToolProxy = ActiveVectorProxy;
                if (vectorToolProxy == null)
                    return string.Empty;
                return "Sizing Mode: " + vectorToolProxy.SizingMode.ToString();
            });
        }

        private int ToggleToNextMode<T>(int currentMode)
        {
            var modes = Enum.GetValues(typeof(T));
            int nextMode = currentMode + 1;
            if (nextMode > modes.Length - 1)
                nextMode = 0;
            return nextMode;
        }

        private void UpdateCommandText(UICommand command, Func<string> textProvider)
        {
            while (true)
            {
                var value = textProvider();
                if (string.IsNullOrEmpty(value))
                    return;

                if (command.Text != value)
                    command.Text = value;
                if (command.Hint != value)
                    command.Hint = value;
                break;
            }
        }

        public OptionContainerViewModel StreamlineDispOptions => streamlineDispOptions;

        internal void InitializeStreamlineDisplayOptions()
        {
            UICommandHelper
                .SetCommandHandlers(CommandContainer.srStreamlinesStartAnimationCommand, srStreamlinesStartAnimationCommand_Execute, srStreamlinesStartAnimationCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srStreamlinesReverseCommand,
                srStreamlinesReverseCommand_Execute
                , srStreamlinesReverseCommand_Update,
                true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srStreamlinesDrawArrowsCommand,
                srStreamlinesDrawArrowsCommand_Execute
                , (srStreamlinesDrawArrowsCommand_Update),
                true);
            UICommandHelper.SetCommandHandlers("SrEditAllStreamlines",
                srEditAllStreamlinesCommand_Execute, (srEditAllStreamlinesCommand_Update), true);

            streamlinesSeedCountSlider = new MelmedexOptionSliderViewModel("SrStreamlinesSeedCountSliderAction",new AlwaysActive())
            {
                Minimum = 1,
                Maximum = 1024,
                Value = 128
            };
            streamlinesSeedCountSlider.ValueChanged += StreamlinesSeedCountSliderOnValueChanged;
            streamlinesSeedCountSlider.ValueChanging += StreamlinesSeedCountSliderOnValueChanged;
            streamlinesWidthSlider = new MelmedexOptionSliderViewModel("SrSliderAction5",new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
                Value = 0.125,
            };
            streamlinesWidthSlider.ValueChanged += StreamlinesWidthSliderOnValueChanged;
            streamlinesWidthSlider.ValueChanging += StreamlinesWidthSliderOnValueChanged;
            streamlinesMaxStepsSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel("SrStreamlinesMaxStepsSliderAction", new AlwaysActive())
            {
                Minimum = 10,
                Maximum = 10240,
                Value = 768
            };
            streamlinesMaxStepsSlider.ValueChanged += StreamlinesMaxStepsSliderOnValueChanged;
            streamlinesMaxStepsSlider.ValueChanging += StreamlinesMaxStepsSliderOnValueChanged;
            streamlinesDeltaTSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel("SrSliderAction4",new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
                Value = 0.125,
            };
            streamlinesDeltaTSlider.ValueChanged += StreamlinesDeltaTSliderOnValueChanged;
            streamlinesDeltaTSlider.ValueChanging += StreamlinesDeltaTSliderOnValueChanged;
            streamlinesLengthSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel("SrSliderAction6",new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
                Value = 1.0,
            };
            streamlinesLengthSlider.ValueChanged += StreamlinesLengthSliderOnValueChanged;
            streamlinesLengthSlider.ValueChanging += StreamlinesLengthSliderOnValueChanged;
            streamlinesTailLengthSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel("SrSliderAction7",new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
            };
            streamlinesTailLengthSlider.ValueChanged += StreamlinesTailLengthSliderOnValueChanged;
            streamlinesTailLengthSlider.ValueChanging += StreamlinesTailLengthSliderOnValueChanged;
            streamlinesIntervalSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel("SrStreamlinesIntervalSliderAction",new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 1,
            };
            streamlinesIntervalSlider.ValueChanged += StreamlinesIntervalSliderOnValueChanged;
            streamlinesIntervalSlider.ValueChanging += StreamlinesIntervalSliderOnValueChanged;
            streamlinesAnimationSpeedSlider = new MelmedexOptionDropdownSliderAbsoluteViewModel(
                "SrStreamlinesAnimationSpeedSliderAction",
                new AlwaysActive())
            {
                Minimum = 0,
                Maximum = 2,
            };
            streamlinesAnimationSpeedSlider.ValueChanged += StreamlinesAnimationSpeedSliderOnValueChanged;
            streamlinesAnimationSpeedSlider.ValueChanging += StreamlinesAnimationSpeedSliderOnValueChanged;

            var streamlinesSeedCountSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelSeedCount);
            var streamlinesWidthSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelWidth);
            var streamlinesMaxStepsSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelMaxSteps);
            var streamlinesDeltaTSliderLabel = CreateLabel(()=> Properties.Resources.SrResultsOptionLabelDeltaT);
            var streamlinesLengthSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelLength);
            var streamlinesTailLengthSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelTailLength);
            var streamlinesAnimationSpeedSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelAnimationSpeed);
            var streamlinesIntervalSliderLabel = CreateLabel(()=> Properties.Resources.SrStreamlinesOptionLabelInterval);
            streamlineDispOptions = new OptionContainerViewModel()
            {
                Options = new ObservableCollection<IOptionBaseViewModel>()
                {
                    #region StreamlinesOptions
                    new OptionRowContainerViewModel() // seed count & radius
                    {
                        Options = new ObservableCollection<IOptionBaseViewModel>()
                        {
                            new OptionContainerViewModel()
                            {
                                Orientation = OptionLayoutOrientation.Vertical,
                                VerticalAlignment = OptionVerticalAlignment.Middle,
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    new OptionContainerViewModel(){ Orientation = OptionLayoutOrientation.Horizontal, HorizontalAlignment = OptionHorizontalAlignment.Right, Options = new ObservableCollection<IOptionBaseViewModel>
                                    {
                                        new MelmedexOptionButtonViewModel("SrEditAllStreamlines",false,true,false),
                                        new MelmedexOptionButtonViewModel("SrStreamlinesStartAnimation",false,true,false),
                                        new MelmedexOptionButtonViewModel("SrStreamlinesDrawArrows",false,true,false),
                                        new MelmedexOptionCheckBoxViewModel("SrStreamlinesReverse",false),
                                    } },
                                    new OptionRowContainerViewModel()
                                    {
                                        Options = new ObservableCollection<IOptionBaseViewModel>
                                        {
                                            streamlinesSeedCountSliderLabel,
                                            streamlinesSeedCountSlider,
                                        }
                                    },
                                    new OptionRowContainerViewModel()
                                    {
                                        Options = new ObservableCollection<IOptionBaseViewModel>
                                        {
                                            streamlinesWidthSliderLabel,
                                            streamlinesWidthSlider,
                                        }
                                    },
                                }
                            },
                        }
                    },
                    new OptionLabelViewModel()
                    {
                        Text = "  " // this empty label is to divide options.
                    },
                    
                    new OptionContainerViewModel()
                    {
                        Orientation = OptionLayoutOrientation.Vertical,
                        VerticalAlignment = OptionVerticalAlignment.Middle,
                        Options = new ObservableCollection<IOptionBaseViewModel>()
                        {
                            new OptionRowContainerViewModel() // animation speed
                            {
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    streamlinesAnimationSpeedSliderLabel,
                                    streamlinesAnimationSpeedSlider,
                                }
                            },
                            new OptionRowContainerViewModel() // steps
                            {
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    streamlinesMaxStepsSliderLabel,
                                    streamlinesMaxStepsSlider,
                                }
                            },
                            new OptionRowContainerViewModel() // delta t (time)
                            {
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    streamlinesDeltaTSliderLabel,
                                    streamlinesDeltaTSlider,
                                }
                            },
                        }
                    },
                    new OptionLabelViewModel()
                    {
                        Text = "  " // this empty label is to divide options.
                    },
                    new OptionContainerViewModel()
                    {
                        Orientation = OptionLayoutOrientation.Vertical,
                        VerticalAlignment = OptionVerticalAlignment.Middle,
                        Options = new ObservableCollection<IOptionBaseViewModel>
                        {
                            new OptionRowContainerViewModel() // interval
                            {
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    streamlinesIntervalSliderLabel,
                                    streamlinesIntervalSlider,
                                }
                            },
                            new OptionRowContainerViewModel() // length
                            {
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    streamlinesLengthSliderLabel,
                                    streamlinesLengthSlider,
                                }
                            },
                            new OptionRowContainerViewModel() // tail length
                            {
                                Options = new ObservableCollection<IOptionBaseViewModel>()
                                {
                                    streamlinesTailLengthSliderLabel,
                                    streamlinesTailLengthSlider,
                                }
                            },
                        }
                    }
                    #endregion
                }
            };

            MainForm.Disposed += (sender, args) =>
            {
                // Unsubscribe events from actions
                streamlinesSeedCountSlider.ValueChanged -= StreamlinesSeedCountSliderOnValueChanged;
                streamlinesWidthSlider.ValueChanged -= StreamlinesWidthSliderOnValueChanged;
                streamlinesMaxStepsSlider.ValueChanged -= StreamlinesMaxStepsSliderOnValueChanged;
                streamlinesDeltaTSlider.ValueChanged -= StreamlinesDeltaTSliderOnValueChanged;
                streamlinesLengthSlider.ValueChanged -= StreamlinesLengthSliderOnValueChanged;
                streamlinesTailLengthSlider.ValueChanged -= StreamlinesTailLengthSliderOnValueChanged;
                streamlinesAnimationSpeedSlider.ValueChanged -= StreamlinesAnimationSpeedSliderOnValueChanged;
                streamlinesIntervalSlider.ValueChanged -= StreamlinesIntervalSliderOnValueChanged;

                // Unsubscribe events from actions
                streamlinesSeedCountSlider.ValueChanging -= StreamlinesSeedCountSliderOnValueChanged;
                streamlinesWidthSlider.ValueChanging -= StreamlinesWidthSliderOnValueChanged;
                streamlinesMaxStepsSlider.ValueChanging -= StreamlinesMaxStepsSliderOnValueChanged;
                streamlinesDeltaTSlider.ValueChanging -= StreamlinesDeltaTSliderOnValueChanged;
                streamlinesLengthSlider.ValueChanging -= StreamlinesLengthSliderOnValueChanged;
                streamlinesTailLengthSlider.ValueChanging -= StreamlinesTailLengthSliderOnValueChanged;
                streamlinesAnimationSpeedSlider.ValueChanging -= StreamlinesAnimationSpeedSliderOnValueChanged;
                streamlinesIntervalSlider.ValueChanging -= StreamlinesIntervalSliderOnValueChanged;
            };
        }

        internal bool UpdateAllStreamlines { get; set; }

        private void srEditAllStreamlinesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UpdateAllStreamlines = !UpdateAllStreamlines;
            if (UpdateAllStreamlines)
                SyncAllStreamlines();
        }

        private void srEditAllStreamlinesCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UpdateAllStreamlines;
        }

        private ICollection<IStreamlineToolProxy> GetStreamlineProxiesToEdit()
        {
            IList<IStreamlineToolProxy> streamlineProxies = new List<IStreamlineToolProxy>();
            IList<IStreamlineToolProxy> inactiveStreamlineProxies = new List<IStreamlineToolProxy>();
            if (UpdateAllStreamlines)
            {
                foreach (var streamlineToolProxy in GetToolProxies(VisualizationToolType.Streamline).OfType<IStreamlineToolProxy>())
                {
                    if (streamlineToolProxy.IsActive)
                    {
                        streamlineProxies.Add(streamlineToolProxy);
                    }
                    else
                    {
                        inactiveStreamlineProxies.Add(streamlineToolProxy);
                    }
                }
                streamlineProxies.AddRange(inactiveStreamlineProxies);
            }
            else // Otherwise edit the selected streamlines
            {
                foreach (var streamlineToolProxy in GetSelectedVisToolProxies(VisualizationToolType.Streamline).OfType<IStreamlineToolProxy>())
                    if (streamlineToolProxy.IsActive)
                        streamlineProxies.Add(streamlineToolProxy);
                    else
                        inactiveStreamlineProxies.Add(streamlineToolProxy);
                if (!streamlineProxies.Any()) // No active streamline selected. Then update the Active streamline
                {
                    StreamlineToolProxy streamlineToolProxy = ActiveStreamlineProxy;
                    if (streamlineToolProxy != null)
                        streamlineProxies.Add(streamlineToolProxy);
                }
                if (inactiveStreamlineProxies.Any())
                {
                    streamlineProxies.AddRange(inactiveStreamlineProxies);
                }
            }
            return streamlineProxies;
        }
        private void SyncAllStreamlines()
        {
            IStreamlineToolProxy streamlineToolProxy = ActiveStreamlineProxy;
            foreach (var proxy in GetStreamlineProxiesToEdit())
            {
                if (streamlineToolProxy == null)
                {
                    streamlineToolProxy = proxy;
                }
                SetStreamlineDeltaT(proxy);
                SetStreamlineWidth(proxy);
                SetStreamlineLength(proxy);
                SetStreamlineTailLength(proxy);
                SetStreamlineMaxSteps(proxy);
                SetStreamlineSeedCount(proxy);
                SetStreamlineInterval(proxy);
                SetStreamlineAnimationSpeed(proxy);
                SetStreamlineReversed(proxy, streamlineToolProxy, true);
                SetStreamlineDrawArrows(proxy, streamlineToolProxy, true);
            }
        }

        /// <summary>Sets the current Streamlines' rake frame location.</summary>
        /// <param name="frame">The frame to use.</param>
        public void SetLocationForCurrentStreamlines(IFrame frame)
        {
            var parentStreamlineToolProxy = ActiveStreamlineProxy;
            if (parentStreamlineToolProxy != null)
            {
                parentStreamlineToolProxy.Frame = frame;
                parentStreamlineToolProxy.SetValues();
            }
        }

        /// <summary>Sets the current Streamlines' rake frame size.</summary>
        /// <param name="xRadius">The x radius.</param>
        /// <param name="yRadius">The y radius.</param>
        public void SetSizeForCurrentStreamlines(double xRadius, double yRadius)
        {
            var parentStreamlineToolProxy = ActiveStreamlineProxy;
            if (parentStreamlineToolProxy != null)
            {
                parentStreamlineToolProxy.XRadius = xRadius;
                parentStreamlineToolProxy.YRadius = yRadius;
                parentStreamlineToolProxy.SetValues();
            }
        }

        public bool SrExportActiveStreamlines(string filePath)
        {
            var parentStreamlineToolProxy = ActiveStreamlineProxy;
            if (parentStreamlineToolProxy == null)
                return false;

            return parentStreamlineToolProxy.Export(filePath);
        }

        
        private double CurrentStreamlinesDeltaT => streamlinesDeltaTSlider.Value;

        private void StreamlinesDeltaTSliderOnValueChanged(object o, EventArgs eventArgs)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineDeltaT();
        }

        private void SetStreamlineDeltaT()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineDeltaT(proxy);
        }

        private void SetStreamlineDeltaT(IStreamlineToolProxy proxy)
        {
            proxy.DeltaT = CurrentStreamlinesDeltaT;
        }

        private double CurrentStreamlinesRadius => streamlinesWidthSlider.Value;

        private void StreamlinesWidthSliderOnValueChanged(object sender, System.EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineWidth();
        }

        private void SetStreamlineWidth()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineWidth(proxy);
        }

        private void SetStreamlineWidth(IStreamlineToolProxy proxy)
        {
            proxy.Width = CurrentStreamlinesRadius;
        }

        private double CurrentStreamlinesLength => streamlinesLengthSlider.Value;

        private void StreamlinesLengthSliderOnValueChanged(object sender, System.EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineLength();
        }

        private void SetStreamlineLength()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineLength(proxy);
        }

        private void SetStreamlineLength(IStreamlineToolProxy proxy)
        {
            proxy.Length = CurrentStreamlinesLength;
        }

        private double CurrentStreamlinesTailLength => streamlinesTailLengthSlider.Value;

        private void StreamlinesTailLengthSliderOnValueChanged(object sender, System.EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineTailLength();
        }

        private void SetStreamlineTailLength()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineTailLength(proxy);
        }

        private void SetStreamlineTailLength(IStreamlineToolProxy proxy)
        {
            proxy.TailLength = CurrentStreamlinesTailLength;
        }

        private void StreamlinesMaxStepsSliderOnValueChanged(object sender, System.EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineMaxSteps();
        }

        private void SetStreamlineMaxSteps()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineMaxSteps(proxy);
        }

        private void SetStreamlineMaxSteps(IStreamlineToolProxy proxy)
        {
            proxy.MaxSteps = CurrentStreamlineMaxSteps;
        }

        private int CurrentStreamlineMaxSteps => (int)streamlinesMaxStepsSlider.Value;
        private void StreamlinesSeedCountSliderOnValueChanged(object sender, System.EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineSeedCount();
        }

        private void SetStreamlineSeedCount()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineSeedCount(proxy);
        }
        private void SetStreamlineSeedCount(IStreamlineToolProxy proxy)
        {
            proxy.SeedCount = CurrentStreamlineSeedCount;
        }
        private int CurrentStreamlineSeedCount => (int)streamlinesSeedCountSlider.Value;

        private void StreamlinesIntervalSliderOnValueChanged(object sender, System.EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineInterval();
        }

        private void SetStreamlineInterval()
        {
            foreach (var proxy in this.GetStreamlineProxiesToEdit())
                SetStreamlineInterval(proxy);
            
        }
       
        private void SetStreamlineInterval(IStreamlineToolProxy proxy)
        {
            proxy.Interval = CurrentStreamlineInterval;
        }

        private double CurrentStreamlineInterval => streamlinesIntervalSlider.Value;

        private void StreamlinesAnimationSpeedSliderOnValueChanged(object sender, EventArgs e)
        {
            if (isProgrammaticChange)
                return;
            SetStreamlineAnimationSpeed();
        }

        private void SetStreamlineAnimationSpeed()
        {
            foreach (IStreamlineToolProxy proxy in GetStreamlineProxiesToEdit())
                SetStreamlineAnimationSpeed(proxy);
        }

        private void SetStreamlineAnimationSpeed(IStreamlineToolProxy proxy)
        {
            proxy.AnimationSpeed = CurrentStreamlineAnimationSpeed;
        }
        
        private double CurrentStreamlineAnimationSpeed
        {
            get
            {
                var step = streamlinesAnimationSpeedSlider.Maximum / 2.0;
                var sliderValue = streamlinesAnimationSpeedSlider.Value;
                if (sliderValue <= step)
                    return sliderValue;
                return ((sliderValue - step) * (maxStreamlineUiAnimationSpeed - step)) /
                       (streamlinesAnimationSpeedSlider.Maximum - step) + step;
            }
        }

        internal void SetStreamlinesAnimationSpeedSliderValue(double toolValue)
        {
            var step = streamlinesAnimationSpeedSlider.Maximum / 2.0;
            var sliderValue = toolValue <= step ? toolValue : ((toolValue - step) * (streamlinesAnimationSpeedSlider.Maximum - step)) /
                      (maxStreamlineUiAnimationSpeed - step) + step;
            streamlinesAnimationSpeedSlider.SetValue(sliderValue);
        }
    }

}
#endif
