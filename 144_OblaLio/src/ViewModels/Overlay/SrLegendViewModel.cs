using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.ViewModels;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using RalvoLio.Controls.SpecialResults;
using RalvoLio.ViewModels;

using ApolloAdapter;


using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;

using Cursors = System.Windows.Input.Cursors;
using SpecialResultsModule = OblaLio.SpecialResultsModule;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Media = System.Windows.Media;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// View model for the SR Legend in the legend overlay.
    /// </summary>
    public partial class SrLegendViewModel : ViewModelBase, ISrLegendViewModel
    {
        /// <summary>
        /// The number of chunks to break the results range into for numerical values
        /// </summary>
        const int chunks = 9;

        /// <summary>
        /// Alpha value used for the mark line brushes
        /// </summary>
        const int markAlpha = 87;

        /// <summary>
        /// Static assignment of SolidColorBrush instances to improve performance
        /// </summary>
        private static SolidColorBrush MarkColorBrushDarkBg = new SolidColorBrush(Color.FromArgb(markAlpha, 255, 255, 255)), MarkColorBrushLightBg = new SolidColorBrush(Color.FromArgb(markAlpha, 0, 0, 0)), ValueColorBrushLightBg = new SolidColorBrush(Color.FromArgb(255, 255, 120, 0));

        private static Color NoValueColor = Color.FromRgb(0, 0, 255);

        private GradientStopCollection? noValueGradient;

        private const double defaultMaxMinGap = 1e-6;

        private Flag isInUpdate = true;
        private Flag isProgrammaticChange = true;
        private Flag setUiOnly = false;
        private Flag restoringLegendSettings = false;

        private UICommand? resetCommand;

        /// <summary>
        /// Static instance of the class used to provide the format provider
        /// </summary>
        private class LegendFormatProvider : IFormatProvider, ICustomFormatter
        {
            private static LegendFormatProvider? instance;

            /// <summary>
            /// Gets an instance of this class
            /// </summary>
            public static LegendFormatProvider Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new LegendFormatProvider();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Returns a custom formatter for double values
            /// </summary>
            /// <param name="formatType">Type to check</param>
            /// <returns>Double values</returns>
            public object? GetFormat(Type formatType)
            {
                if (formatType == typeof(ICustomFormatter))
                {
                    return this;
                }
                return null;
            }

            /// <summary>
            /// Converts double values into a suitable string
            /// </summary>
            /// <param name="format">The format string</param>
            /// <param name="arg">Items to format</param>
            /// <param name="formatProvider">Format provider</param>
            /// <returns>The formatted string</returns>
            /// <exception cref="FormatException">Incorrect format</exception>
            public string? Format(string? format, object? arg, IFormatProvider? formatProvider)
            {
                // Formatting is handled only when this instance is the provider. Returning null
                // otherwise lets the default formatting run.
                if (!Equals(formatProvider))
                {
                    return null;
                }

                // The argument is parsed from its string form, so non-numeric arguments throw. The
                // format string passed in is ignored in favour of the shared value-based format.
                if (!double.TryParse(arg!.ToString(), out double doubleValue))
                {
                    throw new FormatException("Incorrect type");
                }

                format = GetFormatStr(doubleValue);
                return doubleValue.ToString(format, CultureInfo.CurrentCulture);
            }

            /// <summary>
            /// Converts the a given value into a string using the standard SpecialResults format helper
            /// </summary>
            /// <param name="value">The value to be converted</param>
            /// <returns>The correctly formatted string</returns>
            internal static string GetFormatStr(double? value)
            {
                return SpecialResultsModule.GetFormatStr(value, false);
            }
        }

        private void MainForm_FormClosing(object? sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Menu commands are disposed when the main form closes.
            ClearResultMenu(Result.ContextMenu);
        }

        /// <summary>
        /// Gets the current results settings from the visible solution
        /// </summary>
        private LegendSettings? Settings
        {
            get
            {
                ResultType? resultType = ApolloResultMetadata.NullableUiResultType;

                if (resultType == null)
                {
                    return null;
                }

                return LegendSettingsHelper.GetSettings(resultType.Value);
            }
        }

        private float GetSceneBgBrightness()
        {
            float sceneBrightness;

            switch (UserSettings.Default.DesignBackground)
            {
                case SceneBackground.Gradient:
                    // With a left-to-right gradient the first colour's brightness is used; every
                    // other gradient uses the second colour.
                    if (UserSettings.Default.DesignBackgroundGradient == GradientType.HorizontalLeftToRight)
                    {
                        sceneBrightness = UserSettings.Default.DesignBgGradientColor1.GetBrightness();
                    }
                    else
                    {
                        sceneBrightness = UserSettings.Default.DesignBgGradientColor2.GetBrightness();
                    }
                    break;
                default:
                    sceneBrightness = UserSettings.Default.DesignBackGroundColor.GetBrightness();
                    break;
            }

            return sceneBrightness;
        }

        private void SetForegroundColor()
        {
            ForegroundBrush = Brushes.White;
            MarkForegroundBrush = MarkColorBrushDarkBg;

            SrColorManager.Instance.Foreground = ((SolidColorBrush)ForegroundBrush).Color;
        }

        /// <summary>
        /// Updates the SR legend based on the selected scene background choice
        /// </summary>
        /// <param name="mouseIn">Is the mouse over the SR legend? If so it needs to be visible.</param>
        public void SetBackgroundColor(bool mouseIn)
        {
            float bgColorBrightness = GetSceneBgBrightness();

            // SrLegend will overlap the 3D scene, we need operate where the visibility is stable
            // If the mouse is over the control we need it to be visible at all times
            float bgGrey = mouseIn ? 0.3f : bgColorBrightness > 0.5 ? 0.27f : 0.1f;
            int zero = 0;
            Color bgColor = Color.FromScRgb(bgGrey, zero, zero, zero);

            SrColorManager.Instance.Background = bgColor;
        }

        /// <summary>
        /// Populates the view model
        /// </summary>
        public void Initialize()
        {
            SetDropDownMenuContent(false);
            SetHandlers();

            SetForegroundColor();
            SetBackgroundColor(false);

            IsSmooth = true;
        }

        private void SetHandlers()
        {
            SpecialResultsSetupHelper.LanguageChanged += SpecialResultsSetupHelper_LanguageChanged;

            UserSettings.Default.PropertyChanged += UserSettings_PropertyChanged;
            OblaLio.UserInterface.Session.Current.Rolled += Session_Rolled;
            SpecialResults.OnDeformationDisplayStateChanged += specialResults_OnDeformationStateChanged;
            SpecialResults.SolutionManager.BeforeSwitchingSolution += SolutionManager_BeforeSwitchingSolutions;
            SpecialResults.SolutionManager.SwitchingSolutions += SolutionManager_SwitchingSolutions;
            InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;

            SpecialResultsResultsManager.Instance.ResultTypeChanged += ResultsManager_ResultTypeChanged;
        }

        private void SpecialResultsSetupHelper_LanguageChanged(object? sender, EventArgs e)
        {
            PopulateAvailableResults();
            SetDropDownMenuContent(true);
            Update();
        }

        private void UserSettings_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Settings changes during form close are ignored.
            if (MainForm.IsClosing)
            {
                return;
            }

            if (e.PropertyName == "DesignBackground" ||
                e.PropertyName == "DesignBackGroundColor" ||
                e.PropertyName == "DesignBgGradientColor1" ||
                e.PropertyName == "DesignBgGradientColor2")
            {
                SetForegroundColor();
                SetBackgroundColor(false);
            }
            Update();
        }

        /// <summary>
        /// Used to undo any changes to LegendSettings.
        /// LegendSettings can change based on whether the user hits undo or redo.
        /// </summary>
        private void Session_Rolled(object? sender, SessionRollEventArgs e)
        {
            Update();
        }

        private void InteractionWindow_ActiveWindowChanged(object? sender, ActiveWindowChangedEventArgs e)
        {
            IsVisible = SpecialResults.SolutionManager.CurrentSolution != null;
        }

        private void SolutionManager_SwitchingSolutions(object? sender, EventArgs e)
        {
            IsVisible = SpecialResults.SolutionManager.CurrentSolution != null;
        }

        private void SolutionManager_BeforeSwitchingSolutions(object? sender, EventArgs e)
        {
            IsVisible = false;
        }

        private void ResultsManager_ResultTypeChanged(object? sender, SpecialResultsResultsManager.ResultsTypeChangedEventArgs e)
        {
            OnResultTypeChanged();
        }
        private void specialResults_OnDeformationStateChanged()
        {
            SetEnabledDependentComboBoxes();
        }

        protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(IsVisible))
            {
                // Hidden legends skip updates, so the UI is refreshed as soon as the legend
                // becomes visible.
                if (IsVisible)
                {
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// Property that represents the legend's reset command.
        /// </summary>
        private UICommand ResetCommand
        {
            get
            {
                if (resetCommand == null)
                {
                    resetCommand = UICommandManager.Instance.GetUICommand("SpecialResultsResetLegend");
                }
                return resetCommand;
            }
        }

        /// <summary>
        /// Specifies a default format provider with a custom Format function
        /// </summary>
        public IFormatProvider FormatProvider
        {
            get
            {
                return _formatProvider!;
            }
            private set
            {
                SetProperty(ref _formatProvider, value);
            }
        }
        private IFormatProvider? _formatProvider = LegendFormatProvider.Instance;

        /// <summary>
        /// Gets or sets the brush to be used to colorize the result values
        /// </summary>
        public Brush ForegroundBrush
        {
            get
            {
                return _foregroundBrush!;
            }

            private set
            {
                SetProperty(ref _foregroundBrush, value);
            }
        }
        private Brush? _foregroundBrush;

        /// <summary>
        /// Gets or sets the brush to be used to colorize the mark lines
        /// </summary>
        public Brush MarkForegroundBrush
        {
            get
            {
                return _markForegroundBrush!;
            }
            private set
            {
                SetProperty(ref _markForegroundBrush, value);
            }
        }
        private Brush? _markForegroundBrush;

        /// <summary>
        /// Gets or sets the brush to be used to colorize the result values
        /// </summary>
        public Brush ValueForegroundBrush
        {
            get
            {
                return _valueForegroundBrush!;
            }
            private set
            {
                SetProperty(ref _valueForegroundBrush, value);
            }
        }
        private Brush? _valueForegroundBrush;

        /// <summary>
        /// Gets the text values that show above the result legend
        /// </summary>
        public IEnumerable<double> ResultValues
        {
            get
            {
                return _resultValues!;
            }
            private set
            {
                SetProperty(ref _resultValues, value);
            }
        }
        private IEnumerable<double>? _resultValues;

        /// <summary>
        /// Gets or sets overall width of the control
        /// </summary>
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                SetProperty(ref _width, value);
            }
        }
        private double _width = 85;

        /// <summary>
        /// Gets or sets overall height of the control
        /// </summary>
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                SetProperty(ref _height, value);
            }
        }
        private double _height = 350;

        /// <summary>
        /// Gets or sets whether the control is visible
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                SetProperty(ref _isVisible, value);
            }
        }
        private bool _isVisible = false;


        /// <summary>
        /// Gets or sets the location in canvas space of the top-right corner
        /// </summary>
        public Point Location
        {
            get
            {
                return _location;
            }
            set
            {
                SetProperty(ref _location, value);
            }
        }
        private Point _location = new Point(25, 30);

        /// <summary>
        /// Allow resetting of min and max
        /// </summary>
        public bool CanClip
        {
            get
            {
                return _canClip;
            }
            set
            {
                SetProperty(ref _canClip, value);
            }
        }
        private bool _canClip = false;

        /// <summary>
        /// Do not allowing setting maxima
        /// </summary>
        public bool IsMaximaReadonly
        {
            get
            {
                return _isMaximaReadonly;
            }
            set
            {
                SetProperty(ref _isMaximaReadonly, value);
            }
        }
        private bool _isMaximaReadonly = true;

        /// <summary>
        /// Determine whether the mid control should be shown
        /// </summary>
        public bool ShowMidValue
        {
            get
            {
                return _showMidValue;
            }
            set
            {
                SetProperty(ref _showMidValue, value);
            }
        }
        private bool _showMidValue = false;

        /// <summary>
        /// Iso-filter mid-point, or composite center
        /// </summary>
        public double MidValue
        {
            get
            {
                return _midValue;
            }
            set
            {
                // The mid value is clamped to [LowValue, HighValue] before it is stored. The
                // renderer stores it as a 0..1 fraction of that span.
                double normalized = value;
                if (normalized > HighValue)
                {
                    normalized = HighValue;
                }
                else if (normalized < LowValue)
                {
                    normalized = LowValue;
                }
                SetProperty(ref _midValue, normalized);

                // When refreshing from the result proxy, only the UI value is updated. Writing it
                // back would send the same value round again.
                if (setUiOnly)
                {
                    return;
                }

                SpecialResultsModule.ResultProxy? result = SpecialResults.ActiveResultProxy;
                if (result == null)
                {
                    return;
                }

                if (SpecialResultsResultsManager.Instance.IsIsoSurfaceRendering)
                {
                    result.Isovalue = NormalizeValue(normalized);
                }
                else if (SpecialResultsResultsManager.Instance.IsCompositeRendering)
                {
                    result.CompositeCenter = NormalizeValue(normalized);
                    SetBandWidth();
                }
            }
        }
        private double _midValue = 0.0;

        private double NormalizeValue(double value)
        {
            // This maps a value to a 0..1 fraction of the clip span and clamps it. For example,
            // low 0, high 200 and value 50 give 0.25. A zero span is prevented elsewhere by the
            // minimum gap in the setters.
            double normalized = (value - LowValue) / (HighValue - LowValue);

            if (normalized < 0)
            {
                return 0;
            }

            return normalized > 1 ? 1 : normalized;
        }

        private double DeNormalizeValue(double value)
        {
            // This is the inverse of NormalizeValue. For example, 0.25 with low 0 and high 200
            // gives 50.
            return (value * (HighValue - LowValue)) + LowValue;
        }

        /// <summary>
        /// Determines whether the bandwidth control should be shown
        /// </summary>
        public bool ShowBandWidthControl
        {
            get
            {
                return _showBandWidthControl;
            }
            set
            {
                SetProperty(ref _showBandWidthControl, value);
            }
        }
        private bool _showBandWidthControl = false;


        /// <summary>
        /// Both bounds are recomputed around MidValue. Only bounds that actually differ are
        /// assigned, to avoid setter cascades and redundant writes to the proxy.
        /// </summary>
        private void SetBandWidth()
        {
            double halfBandWidth, band1, band2;
            halfBandWidth = DenormalizedHalfBandwidth;
            band1 = MidValue - halfBandWidth;
            band2 = MidValue + halfBandWidth;

            double min, max;
            min = Math.Min(band1, band2);
            max = Math.Max(band1, band2);

            if (!AreEqualValues(min, BandwidthLowerBound))
            {
                BandwidthLowerBound = min;
            }
            if (!AreEqualValues(max, BandwidthUpperBound))
            {
                BandwidthUpperBound = max;
            }
        }

        /// <summary>
        /// These flags stop the two bound setters from endlessly re-setting each other: each one
        /// recomputes the opposite bound only when it was not itself triggered by that bound.
        /// </summary>
        private Flag isSettingLowerBound = false;
        private Flag isSettingUpperBound = false;

        /// <summary>
        /// Bandwidth lower bound
        /// </summary>
        public double BandwidthLowerBound
        {
            get
            {
                return _bandwidthLowerBound;
            }
            set
            {
                SetProperty(ref _bandwidthLowerBound, value);

                // Setting the lower bound re-derives the upper bound by mirroring the new lower
                // bound around the mid value, so the band stays symmetric around MidValue.
                if (!isSettingUpperBound)
                {
                    using (new SetFlag(isSettingLowerBound, true))
                    {
                        BandwidthUpperBound = MidValue + (MidValue - _bandwidthLowerBound);
                    }
                }

                // Only user edits push a new bandwidth to the proxy. Programmatic updates would
                // overwrite it with a value derived from itself.
                if (!isProgrammaticChange)
                {
                    NormalizeAndSetBandwidthValue();
                }
            }
        }
        private double _bandwidthLowerBound = 0;

        /// <summary>
        /// Bandwidth upper bound
        /// </summary>
        public double BandwidthUpperBound
        {
            get
            {
                return _bandwidthUpperBound;
            }
            set
            {
                SetProperty(ref _bandwidthUpperBound, value);

                if (!isSettingLowerBound)
                {
                    using (new SetFlag(isSettingUpperBound, true))
                    {
                        BandwidthLowerBound = MidValue - (_bandwidthUpperBound - MidValue);
                    }
                }

                if (!isProgrammaticChange)
                {
                    NormalizeAndSetBandwidthValue();
                }
            }
        }
        private double _bandwidthUpperBound = 0;


        private void NormalizeAndSetBandwidthValue()
        {
            SpecialResultsModule.ResultProxy? result = SpecialResults.ActiveResultProxy;
            if (result == null)
            {
                return;
            }

            // The proxy stores bandwidth as a fraction of the clip span. For example, bounds
            // 40..60 over a span of 0..200 give 0.1.
            result.CompositeBandwidth = (BandwidthUpperBound - BandwidthLowerBound) / (HighValue - LowValue);

        }

        private double DenormalizedHalfBandwidth
        {
            get
            {
                SpecialResultsModule.ResultProxy? result = SpecialResults.ActiveResultProxy;
                if (result == null)
                {
                    return 0;
                }
                else
                {
                    // This gives half the band width in display units. For example, a bandwidth of
                    // 0.1 over a span of 200 gives 10.
                    return result.CompositeBandwidth * (HighValue - LowValue) / 2;
                }
            }
        }

        /// <summary>
        /// Minimum for the color legend
        /// </summary>
        public double Minimum
        {
            get
            {
                return _minimum;
            }
            set
            {
                // don't set min if we are reseting, if it is more than max, or if we are updating programmatically (changing units)
                double newMin = value;
                // User edits that would make Minimum reach or pass Maximum are ignored silently.
                // Reset and programmatic updates pass through, because they set both ends in
                // sequence and the intermediate state may be out of order.
                if(!isReset && !isProgrammaticChange && Accuracy.CompareDoubles(newMin, Maximum) >= 0)
                {
                    return;
                }

                SetProperty(ref _minimum, newMin);

                if(!isProgrammaticChange)
                {
                    SrLegendInstance.IsUserDefinedMin = true;
                    UpdateSettings(true, true);
                }

                // LowValue can't lie above the user-edited min
                if (!restoringLegendSettings && _minimum > LowValue)
                {
                    LowValue = _minimum;
                }

                UpdateScenes();
            }
        }
        private double _minimum;

        /// <summary>
        /// Maximum for the color legend
        /// </summary>
        public double Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                // don't set max if we are reseting, if it is less than min, or if we are updating programmatically (changing units)
                double newMax = value;
                // User edits that would make Maximum reach or fall below Minimum are dropped.
                if(!isReset && !isProgrammaticChange && Accuracy.CompareDoubles(newMax, Minimum) <= 0)
                {
                    return;
                }

                SetProperty(ref _maximum, newMax);

                if(!isProgrammaticChange)
                {
                    SrLegendInstance.IsUserDefinedMax = true;
                    UpdateSettings(false, true);
                }

                // HighValue can't lie below the max
                if (!restoringLegendSettings && _maximum < HighValue)
                {
                    HighValue = _maximum;
                }

                UpdateScenes();
            }
        }
        private double _maximum;

        /// <summary>
        /// Lower clipping value for the color legend
        /// </summary>
        public double LowValue
        {
            get
            {
                return _lowValue;
            }
            set
            {
                // If restoring is in effect, let's allow setting to anything.
                // we need to restore both of them, and if it turns out that they are equal,
                // the restore will not work. It's fine... we'll get it on next update.
                double newLow = value;
                // If the new low would meet or pass HighValue, it is pushed just below it by
                // defaultMaxMinGap, so the range never shrinks to zero width. For example, with
                // HighValue at 10, a low of 12 becomes 9.999999. This clamp is skipped during
                // restore.
                if (!restoringLegendSettings && Accuracy.CompareDoubles(newLow, HighValue) >= 0)
                {
                    newLow = HighValue - defaultMaxMinGap;
                }
                SetProperty(ref _lowValue, newLow);

                // Dragging the clip below the outer minimum widens Minimum to match, so the rule
                // Minimum <= LowValue holds outside restore.
                if (!restoringLegendSettings && Accuracy.CompareDoubles(_lowValue, Minimum) < 0)
                {
                    Minimum = _lowValue;
                }

                // The mid value and gradient offsets depend on the low/high span, so they are
                // recomputed on every change.
                RecalculateMidValue();
                Gradient = GetLegendColors();

                if (!isProgrammaticChange)
                {
                    SrLegendInstance.IsUserDefinedMin = true;
                    UpdateSettings(true, false);
                    Update();
                }

                // Only a user-defined low is sent to the legend instance, in system units.
                // Otherwise the instance keeps its own minimum.
                if (SrLegendInstance.IsUserDefinedMin)
                {
                    SrLegendInstance.MinValue = ConvertToSystemUnits((float)_lowValue);
                    SrLegendInstance.PostLegendChanges();
                }

                // The reset command is enabled while either end is user-defined.
                ResetCommand.Enabled = SrLegendInstance.IsUserDefinedMin || SrLegendInstance.IsUserDefinedMax;

                UpdateScenes();
            }
        }
        private double _lowValue;

        /// <summary>
        /// Upper clipping value for the color legend
        /// </summary>
        public double HighValue
        {
            get
            {
                return _highValue;
            }
            set
            {
                // If restoring is in effect, let's allow setting to anything.
                // we need to restore both of them, and if it turns out that they are equal,
                // the restore will not work. It's fine... we'll get it on next update.
                double newHigh = value;
                // This mirrors LowValue: a high at or below LowValue becomes LowValue plus 1e-6.
                if (!restoringLegendSettings && Accuracy.CompareDoubles(newHigh, LowValue) <= 0)
                {
                    newHigh = LowValue + defaultMaxMinGap;
                }
                SetProperty(ref _highValue, newHigh);

                // Raising the clip above the outer maximum widens Maximum to match, so the rule
                // HighValue <= Maximum holds outside restore.
                if (!restoringLegendSettings && Accuracy.CompareDoubles(_highValue, Maximum) > 0)
                {
                    Maximum = _highValue;
                }

                RecalculateMidValue();
                Gradient = GetLegendColors();

                if (!isProgrammaticChange)
                {
                    SrLegendInstance.IsUserDefinedMax = true;
                    UpdateSettings(false, false);
                    Update();
                }

                if (SrLegendInstance.IsUserDefinedMax)
                {
                    SrLegendInstance.MaxValue = ConvertToSystemUnits((float)_highValue);
                    SrLegendInstance.PostLegendChanges();
                }

                ResetCommand.Enabled = SrLegendInstance.IsUserDefinedMin || SrLegendInstance.IsUserDefinedMax;

                UpdateScenes();
            }
        }
        private double _highValue;

        private void UpdateSettings(bool lowEnd, bool isUserEditedExtrema)
        {
            LegendSettings? settings = Settings;
            if (settings != null)
            {
                if (lowEnd)
                {
                    settings.IsUserDefinedMin = SrLegendInstance.IsUserDefinedMin;
                    settings.LowValue = ConvertToSystemUnits((float)_lowValue);
                    settings.LastKnownMin = ConvertToSystemUnits((float)Minimum);
                    settings.UserEditedMin = isUserEditedExtrema;
                }
                else
                {
                    settings.IsUserDefinedMax = SrLegendInstance.IsUserDefinedMax;
                    settings.HighValue = ConvertToSystemUnits((float)_highValue);
                    settings.LastKnownMax = ConvertToSystemUnits((float)Maximum);
                    settings.UserEditedMax = isUserEditedExtrema;
                }
            }
        }

        /// <summary>
        /// Updates scenes when Minimum/Maximum/LowValue/HighValue change
        /// </summary>
        private void UpdateScenes()
        {
            if (isProgrammaticChange)
            {
                return;
            }

            IInteractionWindow? window = InteractionWindow.ActiveWindow;
            window?.UpdateScenes(UpdateSceneType.SpecialResults);
        }

        /// <summary>
        /// Gets a boolean that indicate if the user have specified a value for the minimum
        /// </summary>
        public bool IsUserDefinedMin
        {
            get
            {
                return SrLegendInstance.IsUserDefinedMin;
            }
        }

        /// <summary>
        /// Gets a boolean that indicate if the user have specified a value for the maximum
        /// </summary>
        public bool IsUserDefinedMax
        {
            get
            {
                return SrLegendInstance.IsUserDefinedMax;
            }
        }

        /// <summary>
        /// Gets the group of colors used to render the legend
        /// </summary>
        public GradientStopCollection Gradient
        {
            get
            {
                return _gradient!;
            }
            private set
            {
                SetProperty(ref _gradient, value);
            }
        }
        private GradientStopCollection? _gradient;

        /// <summary>
        /// Gets a view model for the result option
        /// </summary>
        public IOptionDropdownViewModel Result
        {
            get
            {
                return _result!;
            }
            private set
            {
                SetProperty(ref _result, value);
            }
        }
        private IOptionDropdownViewModel? _result;

        /// <summary>
        /// Gets a view model for the component option
        /// </summary>
        public IOptionDropdownViewModel? Component
        {
            get
            {
                return _component;
            }
            private set
            {
                SetProperty(ref _component, value);
            }
        }
        private IOptionDropdownViewModel? _component;

        /// <summary>
        /// Gets a view model for the rendering method option
        /// </summary>
        public IOptionDropdownViewModel? RenderingMethod
        {
            get
            {
                return _renderMethod;
            }
            private set
            {
                SetProperty(ref _renderMethod, value);
            }
        }
        private IOptionDropdownViewModel? _renderMethod;

        /// <summary>
        /// Gets a view model for the modes option
        /// </summary>
        public IOptionDropdownViewModel? Modes
        {
            get
            {
                return _modes;
            }
            private set
            {
                SetProperty(ref _modes, value);
            }
        }
        private IOptionDropdownViewModel? _modes;

        /// <summary>
        /// Gets a view model for the header secondary label option
        /// </summary>
        public ILabelOption? HeaderSecondaryLabel
        {
            get
            {
                return _headerSecondaryLabel;
            }
            private set
            {
                SetProperty(ref _headerSecondaryLabel, value);
            }
        }
        private ILabelOption? _headerSecondaryLabel;

        /// <summary>
        /// Gets a view model for the legend ribbon toolbar container
        /// </summary>
        public IOptionContainerViewModel? Toolbar
        {
            get
            {
                return _toolbar;
            }
            private set
            {
                SetProperty(ref _toolbar, value);
            }
        }
        private IOptionContainerViewModel? _toolbar;

        #region Private propeties and methods

        private float ApolloLegendMaxValueInCurrentUnits
        {
            get
            {
                return ConvertToCurrentUnits(SrLegendInstance.MaxValue);
            }
        }

        private float ApolloLegendMinValueInCurrentUnits
        {
            get
            {
                return ConvertToCurrentUnits(SrLegendInstance.MinValue);
            }
        }

        private float ConvertToCurrentUnits(float valueToConvert)
        {
            ResultType? resultType = ApolloResultMetadata.NullableUiResultType;
            if (resultType != null &&
                ApolloUnits.TryGetValueInCurrentUnit(resultType.Value, 0, valueToConvert, out double result))
            {
                return (float)result;
            }
            else
            {
                return valueToConvert;
            }
        }

        private float ConvertToSystemUnits(float valueToConvert)
        {
            ResultType? resultType = ApolloResultMetadata.NullableUiResultType;
            if (resultType != null &&
                ApolloUnits.TryGetValueInSystemUnit(resultType.Value, 0, valueToConvert, out double result))
            {
                return (float)result;
            }
            else
            {
                return valueToConvert;
            }
        }

        private Media.Color ConvertToMediaColor(System.Drawing.Color drawingColor)
        {
            return drawingColor.FromColor();
        }

        private GradientStopCollection GetLegendColors()
        {
            double high, low;

            high = HighValue;
            low = LowValue;

            // The shared colors field is replaced on each call. The returned collection is a new
            // instance.
            colors = new GradientStopCollection();

            bool bIsSmooth = SrLegendInstance.IsSmooth;

            IEnumerable<System.Drawing.Color> cmap = SrLegendInstance.GetColorMap();
            System.Drawing.Color previousColor = System.Drawing.Color.Empty;
            System.Drawing.Color[] cmapArray = cmap.ToArray();


            // The colour map entries are spaced evenly across the clip span, in value units. For
            // example, 5 colours over 0..100 give offsets 0, 25, 50, 75 and 100. A map with one
            // entry divides by zero here.
            double increment = (high - low) / (cmapArray.Length - 1);
            for (int i = 0; i < cmapArray.Length; i++)
            {
                double offset = i * increment + low;
                // In block (non-smooth) mode, a stop with the previous colour is added at the same
                // offset before the new colour, which gives a hard edge instead of a blend.
                if (!bIsSmooth && i > 0 && previousColor != cmapArray[i])
                {
                    colors.Add(new GradientStop(ConvertToMediaColor(previousColor), offset));
                }

                // Only the first stop, the last stop and colour changes are kept, so runs of the
                // same colour collapse.
                if (i == 0 || i == cmapArray.Length - 1 || previousColor != cmapArray[i])
                {
                    colors.Add(new GradientStop(ConvertToMediaColor(cmapArray[i]), offset));
                }

                previousColor = cmapArray[i];
            }

            return colors;
        }

        private Flag isReset = false;

        /// <summary>
        /// Recalculate the MidValue control
        /// </summary>
        public void RecalculateMidValue()
        {
            ShowMidValue = CanClip && (SpecialResultsResultsManager.Instance.IsIsoSurfaceRendering ||
                                      SpecialResultsResultsManager.Instance.IsCompositeRendering);

            ShowBandWidthControl = CanClip && SpecialResultsResultsManager.Instance.IsCompositeRendering;

            if (ShowMidValue)
            {
                SpecialResultsModule.ResultProxy? result = SpecialResults.ActiveResultProxy;
                if (result != null)
                {
                    // setUiOnly keeps MidValue from writing the same value back into the proxy and
                    // resizing the band.
                    using (new SetFlag(setUiOnly, true))
                    {
                        if (SpecialResultsResultsManager.Instance.IsIsoSurfaceRendering)
                        {
                            double newValue = DeNormalizeValue(result.Isovalue);
                            // The value is assigned only when it changed within the tolerance,
                            // which avoids needless property notifications.
                            if (Accuracy.CompareDoubles(newValue, MidValue) != 0)
                            {
                                MidValue = newValue;
                            }
                        }

                        // Composite rendering uses CompositeCenter instead of Isovalue, and band
                        // bounds are rebuilt from the proxy bandwidth.
                        if (ShowBandWidthControl)
                        {
                            double newValue = DeNormalizeValue(result.CompositeCenter);
                            if (Accuracy.CompareDoubles(newValue, MidValue) != 0)
                            {
                                MidValue = newValue;
                            }

                            SetBandWidth();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the SR legend's UI based on the state of the current result
        /// </summary>
        public void UpdateUI()
        {
            UpdateDependentComboBoxes();
            Update();
            RecalculateMidValue();
        }

        /// <summary>
        /// Called when the selected result has changed.
        /// Unlike OnResultOptionChanged, this function resets the results.
        /// </summary>
        private void OnResultTypeChanged()
        {
            // The reset runs before the UI refresh, so the refresh reads the new result's defaults
            // instead of the previous clip.
            ResetInternal();
            UpdateUI();
        }

        /// <summary>
        /// Called when any of the result, component, rendering method, or mode has changed.
        /// Unlike OnResultTypeChanged, this changes the solution that we are displaying.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        private void OnResultOptionChanged(object? sender)
        {
            // Note: Results mode is implemented via result type. If the result type changed doesn't
            //       mean the data displayed with the legend changed, hence we want to reset the legend
            //       settings.

            if (sender is SetModeCommand)
            {
                ResetInternal();
            }
            else
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// Called by the session command manager on session change.
        /// </summary>
        public void OnSessionChanging()
        {
            // Per-result settings are dropped when the session changes.
            LegendSettingsHelper.ClearSettings();
        }

        /// <summary>
        /// Called by the session command manager on change the solver, (e.g. new mesh).
        /// </summary>
        public void OnSolverChanged()
        {
            PopulateAvailableResults();
            ClearValues();
        }

        public void OnSolveRequestUpdate()
        {
            Update();
        }

        /// <summary>
        /// Only used when the result under consideration has succeeded previously.
        /// Otherwise, Reset() is used to make sure all relevant data is cleared.
        /// </summary>
        private void ResetInternal()
        {
            // The instance is reset before Update runs so that Update reads default values.
            // isReset lets the Minimum/Maximum ordering guards through.
            SrLegendInstance.Reset();
            ResetCommand.Enabled = false;
            using (new SetFlag(isReset, true))
            {
                Update();
            }
        }

        /// <summary>
        /// Reset any values that were set manually, i.e. Minimum, Maximum, LowValue, and HighValue
        /// also removes the metadata for the selected result.
        /// </summary>
        public void Reset()
        {
            // In the case of reset, we will nuke all the settings we have for this case
            ResultType? resultType = ApolloResultMetadata.NullableUiResultType;
            // Stored settings for the current result are removed before the internal reset, so
            // Update does not restore them.
            if (resultType != null)
            {
                LegendSettingsHelper.Remove(resultType.Value);
            }

            ResetInternal();
        }

        /// <summary>
        /// Clear out the max and min values, but do not revert to defaults
        /// </summary>
        private void ClearMaxMinValues()
        {
            // This resets to the values the legend instance reports. The programmatic flag skips
            // the ordering guards and the settings writes while both ends change.
            using (new SetFlag(isProgrammaticChange, true))
            {
                Minimum = ApolloLegendMinValueInCurrentUnits;
                Maximum = ApolloLegendMaxValueInCurrentUnits;
                LowValue = Minimum;
                HighValue = Maximum;
                // Clipping is disabled until the next Update turns it back on.
                CanClip = false;
                IsMaximaReadonly = !CanClip;
            }

            UpdateValueText();
            Gradient = GetLegendColors();
        }

        private void ClearValues()
        {
            ClearMaxMinValues();

            SrLegendInstance.Reset();
            ResetCommand.Enabled = false;
        }

        /// <summary>
        /// Determines if the legend should display smooth colors between values
        /// rather than block colors.
        /// </summary>
        public bool IsSmooth
        {
            get
            {
                return SrLegendInstance.IsSmooth;
            }
            set
            {
                if (SrLegendInstance.IsSmooth == value)
                {
                    return;
                }

                SrLegendInstance.IsSmooth = value;
                SrLegendInstance.PostLegendChanges();
                Gradient = GetLegendColors();
            }
        }
        #endregion


        #region Specialresults properties and methods
        /// <summary>
        /// Internal accessor to MainForm::SpecialResults property
        /// </summary>
        private SpecialResultsModule SpecialResults => MainForm.Instance.SpecialResults;

        private void PopulateAvailableResults()
        {
            // While topology optimization is running, a menu that is already filled is kept as is
            // rather than rebuilt.
            if (ApolloTopologyOptimizationInstance.IsEnabled &&
                ApolloTopologyOptimizationInstance.IsInProgress &&
                Result.ContextMenu.Any())
            {
                return;
            }

            // Old menu commands are disposed before the menu is rebuilt.
            ClearResultMenu(Result.ContextMenu);

            if (SpecialResults.SolutionManager.CurrentSolution == null)
            {
                return;
            }

            // Sort result types alphabetically by name
            var resultTypes = SrResult.GetOrderedAvailableResults(GetCurrentSolutionType(), true);

            // Separate sorted restults into top level results vs sub-menu results
            var topLevelResults = new ObservableCollection<IOptionContextMenuBaseViewModel>();
            var subMenuResults = new ObservableCollection<IOptionContextMenuBaseViewModel>();
            var subSetTypes = GetSubMenuResultTypes();

            foreach (var resultType in resultTypes)
            {
                var cmd = new SetResultCommand(resultType.Type);

                var contextMenu = new OptionContextMenuItemViewModel
                {
                    Text = resultType.GetResultName(),
                    Command = cmd
                };

                if (subSetTypes.Contains(resultType.Type))
                {
                    subMenuResults.Add(contextMenu);
                }
                else
                {
                    topLevelResults.Add(contextMenu);
                }
            }

            // If we have results that belong in the sub-menu add all of the items to them
            if (subMenuResults.Any())
            {
                var subMenu = new OptionContextMenuItemViewModel
                {
                    Text = Properties.Resources.SrLegendResultTypeSubMenuText,
                    ContextMenu = subMenuResults
                };

                topLevelResults.Add(subMenu);
            }

            // Set the top level results in the context menu
            Result.ContextMenu = topLevelResults;

            //If we have atleast one result enable menu
            Result.Enabled = Result.ContextMenu.Any();

            UpdateDependentComboBoxes();
        }

        /// <summary>
        /// This recurses through sub-menus, disposing commands and emptying every level. A null
        /// collection is ignored.
        /// </summary>
        private void ClearResultMenu(ObservableCollection<IOptionContextMenuBaseViewModel>? options)
        {
            if (options is null)
            {
                return;
            }

            foreach (IOptionContextMenuBaseViewModel option in options)
            {
                if (option.ContextMenu is not null)
                {
                    ClearResultMenu(option.ContextMenu);
                    option.ContextMenu.Clear();
                }

                if (option.Command is IDisposable disposableCommand)
                {
                    disposableCommand.Dispose();
                }
            }

            options.Clear();
        }

        /// <summary>
        /// The result types listed here go into a single sub-menu instead of the top level.
        /// </summary>
        private ICollection<ResultType> GetSubMenuResultTypes()
        {
            return new HashSet<ResultType>()
            {
                ResultType.ZAxisSectionStress,
                ResultType.PseudoTotalStrain,
                ResultType.Bearing,
                ResultType.Bolt,
                ResultType.FatigueSafetyFactor,
                ResultType.FatigueSensitivity,
                ResultType.FatigueDamage,
                ResultType.ZAxisSectionTotalStrain,
                ResultType.FatigueLifeUsage,
                ResultType.ThermalStrainIntensity,
                ResultType.UserDefinedResults
            };
        }

        private void UpdateDependentComboBoxes()
        {
            SetDropDownMenuContent(false);

            IApolloResultMetadata? resultMetadata = ApolloResultMetadata.UiResult;
            // The component dropdown is hidden unless the result has more than one component.
            Component.Visible = resultMetadata != null && resultMetadata.ComponentCount > 1;

            // Show modes only on modal.
            var solutionManager = SpecialResults.SolutionManager;
            Modes.Visible = solutionManager.IsModalSolution();

            SetEnabledDependentComboBoxes();
            UpdateHeaderText();
        }

        private void SetEnabledDependentComboBoxes()
        {
            // Component and rendering method stay locked while the deformation display is on, and
            // every dropdown stays locked when there is no result.
            Component.Enabled = Result.Enabled && !SpecialResults.DeformationOn;
            RenderingMethod.Enabled = Result.Enabled && !SpecialResults.DeformationOn;
            Modes.Enabled = Result.Enabled;
        }

        /// <summary>
        /// The number of modes a modal solution offers: the frequency indices 1 to 6 of a modal calculation.
        /// </summary>
        private const int modalModeCount = 6;

        /// <summary>
        /// The result type the component, rendering method and mode menus were last filled for.
        /// </summary>
        private ResultType? menuContentResultType;

        /// <summary>
        /// Makes the legend's dropdowns on first use and fills the component, rendering method and mode menus
        /// for the result now shown. The menus are kept while the result type is unchanged, unless rebuild is
        /// set (after a language change every text is made again).
        /// </summary>
        private void SetDropDownMenuContent(bool rebuild)
        {
            if (_result == null)
            {
                Result = new OptionDropdownViewModel { ContextMenu = new ObservableCollection<IOptionContextMenuBaseViewModel>() };
                Component = new OptionDropdownViewModel();
                RenderingMethod = new OptionDropdownViewModel();
                Modes = new OptionDropdownViewModel();
                HeaderSecondaryLabel = new OblaLio.ViewModels.Toolkit.Options.MelmedexOptionLabelViewModel { Visible = false };
                rebuild = true;
            }

            ResultType? resultType = ApolloResultMetadata.NullableUiResultType;
            if (!rebuild && resultType == menuContentResultType)
            {
                return;
            }
            menuContentResultType = resultType;

            var components = new ObservableCollection<IOptionContextMenuBaseViewModel>();
            foreach (ApolloAdapter.ComponentType component in new[] { ApolloAdapter.ComponentType.X, ApolloAdapter.ComponentType.Y, ApolloAdapter.ComponentType.Z, ApolloAdapter.ComponentType.SUM })
            {
                components.Add(CreateOptionMenuItem(GetComponentText(component), new SetComponentCommand(component)));
            }
            Component!.ContextMenu = components;

            var renderingMethods = new ObservableCollection<IOptionContextMenuBaseViewModel>();
            foreach (OblaLio.ResultsRenderMethod renderingMethod in new[]
            {
                OblaLio.ResultsRenderMethod.Surface,
                OblaLio.ResultsRenderMethod.IsoSurface,
                OblaLio.ResultsRenderMethod.Composite,
                OblaLio.ResultsRenderMethod.MIP,
                OblaLio.ResultsRenderMethod.Minip,
                OblaLio.ResultsRenderMethod.InverseSurface
            })
            {
                renderingMethods.Add(CreateOptionMenuItem(GetRenderingMethodText(renderingMethod), new SetRenderingMethodCommand(renderingMethod)));
            }
            RenderingMethod!.ContextMenu = renderingMethods;

            var modes = new ObservableCollection<IOptionContextMenuBaseViewModel>();
            for (int mode = 1; mode <= modalModeCount; mode++)
            {
                modes.Add(CreateOptionMenuItem(GetModeText(mode), new SetModeCommand(mode)));
            }
            Modes!.ContextMenu = modes;
        }

        /// <summary>
        /// A menu entry whose command, once run, refreshes the legend for the changed option.
        /// </summary>
        private OptionContextMenuItemViewModel CreateOptionMenuItem(string text, SetOptionCommand command)
        {
            command.Executed += (sender, e) => OnResultOptionChanged(sender);
            return new OptionContextMenuItemViewModel { Text = text, Command = command };
        }

        private static string GetComponentText(ApolloAdapter.ComponentType component)
        {
            return component == ApolloAdapter.ComponentType.SUM ? OblaLio.Properties.Resources.SrResultsOptionLabelResultComponentSum : component.ToString();
        }

        private static string GetRenderingMethodText(OblaLio.ResultsRenderMethod renderingMethod)
        {
            switch (renderingMethod)
            {
                case OblaLio.ResultsRenderMethod.IsoSurface:
                    return OblaLio.Properties.Resources.SrRenderingMethodIsoSurface;
                case OblaLio.ResultsRenderMethod.Composite:
                    return OblaLio.Properties.Resources.SrRenderingMethodComposite;
                case OblaLio.ResultsRenderMethod.MIP:
                    return OblaLio.Properties.Resources.SrRenderingMethodMIP;
                case OblaLio.ResultsRenderMethod.Minip:
                    return OblaLio.Properties.Resources.SrRenderingMethodMinip;
                case OblaLio.ResultsRenderMethod.InverseSurface:
                    return OblaLio.Properties.Resources.SrRenderingMethodInvSurface;
                default:
                    return OblaLio.Properties.Resources.SrRenderingMethodSurface;
            }
        }

        private static string GetModeText(int mode)
        {
            return OblaLio.Properties.Resources.SrResultsOptionLabelMode + " " + mode.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The dropdowns' headers show what is displayed now: the result's name, its component, rendering
        /// method and mode; the secondary label shows a transient solver's time and is hidden otherwise.
        /// </summary>
        private void UpdateHeaderText()
        {
            IApolloResultMetadata? resultMetadata = ApolloResultMetadata.UiResult;
            SetDropdownText(Result, resultMetadata != null ? resultMetadata.GetResultName() : OblaLio.Properties.Resources.SrResultTypeUndefined);

            SpecialResultsResultsManager resultsManager = SpecialResultsResultsManager.Instance;
            SetDropdownText(Component, GetComponentText(resultsManager.GetActiveComponent()));
            SetDropdownText(RenderingMethod, GetRenderingMethodText(resultsManager.GetActiveRenderingMethod()));
            SetDropdownText(Modes, GetModeText(resultsManager.GetActiveModealStep()));

            UpdateSolverTimeText();
        }

        private static void SetDropdownText(IOptionDropdownViewModel? dropdown, string text)
        {
            if (dropdown is OptionDropdownViewModel optionDropdown)
            {
                optionDropdown.Text = text;
            }
        }

        private SrSolutionType GetCurrentSolutionType()
        {
            return SpecialResults.SolutionManager.CurrentSolution.SolutionType;
        }
        #endregion


        #region Editor Input Handler

        /// <summary>
        /// The return value reports whether a transient time label is shown.
        /// </summary>
        bool UpdateSolverTimeText()
        {
            if (SpecialResults == null)
            {
                HeaderSecondaryLabel.Visible = false;

                // Didn't do anything. Caller will hide header.
                return false;
            }

            var aSimSolver = SpecialResults.Solver as IApolloTransientSolver;
            if (aSimSolver != null)
            {
                HeaderSecondaryLabel.Visible = true;

                float time = aSimSolver.CurrentTime;
                // The time is shown with three decimals, for example 1.5 shows as "1.500 sec".
                HeaderSecondaryLabel.Value = time.ToString("0.000") + " sec";

                return true;
            }

            HeaderSecondaryLabel.Value = " -- ";
            HeaderSecondaryLabel.Visible = false;

            return false;
        }

        public void Update()
        {
            if (MainForm.IsClosing)
            {
                return;
            }

            // The flag is raised before the isInUpdate and visibility checks, so every property
            // set below, including the early-return path, is treated as programmatic: no settings
            // are written back, no scene refresh is forced, and the min/max ordering guards are
            // bypassed.
            using (new SetFlag(isProgrammaticChange, true))
            {
                // isInUpdate starts true, so Update does nothing until something clears that flag;
                // it also stops re-entry when a setter below calls Update again while an update is
                // running.
                if (isInUpdate || !IsVisible)
                {
                    return;
                }

                using (new SetFlag(isInUpdate, true))
                {
                    UpdateHeaderText();

                    LegendSettings? settings = Settings;
                    if (settings != null)
                    {
                        // While restoring, LowValue and HighValue skip their ordering clamps and
                        // do not push Minimum or Maximum. Restoring one end at a time would
                        // otherwise clamp the first value against the stale other end.
                        using (new SetFlag(restoringLegendSettings, true))
                        {
                            SrLegendInstance.IsUserDefinedMin = settings.IsUserDefinedMin;

                            if (SrLegendInstance.IsUserDefinedMin)
                            {
                                float valueMin = ConvertToCurrentUnits(SrLegendInstance.ResultMin);
                                float storedMin = ConvertToCurrentUnits((float)settings.LowValue);
                                // Minimum goes back to the user's last typed extreme only if the
                                // user edited it; otherwise it follows the current result minimum.
                                // The clip value takes the larger of the result minimum and the
                                // stored clip. For example, a result minimum of 5 and a stored low
                                // of 3 give LowValue 5.
                                Minimum = settings.UserEditedMin ? ConvertToCurrentUnits((float)settings.LastKnownMin) : valueMin;
                                LowValue = valueMin > storedMin ? valueMin : storedMin;
                            }

                            SrLegendInstance.IsUserDefinedMax = settings.IsUserDefinedMax;
                            if (SrLegendInstance.IsUserDefinedMax)
                            {
                                // We need to compare with the settings we might have saved last time.
                                float valueMax = ConvertToCurrentUnits(SrLegendInstance.ResultMax);
                                float storedMax = ConvertToCurrentUnits((float)settings.HighValue);
                                Maximum = settings.UserEditedMax ? ConvertToCurrentUnits((float)settings.LastKnownMax) : valueMax;
                                // This mirrors the low end: the clip takes the smaller of the
                                // result maximum and the stored clip, so a saved clip never
                                // reaches beyond the data now shown. For example, a result maximum
                                // of 80 and a stored high of 100 give HighValue 80.
                                HighValue = valueMax < storedMax ? valueMax : storedMax;
                            }
                        }
                    }

                    // An end with no user-defined value resets both the outer limit and the clip
                    // to the value the legend instance reports.
                    if (!SrLegendInstance.IsUserDefinedMin)
                    {
                        // Apollo should know if min should be clamped or not
                        float minValue = ApolloLegendMinValueInCurrentUnits;
                        Minimum = minValue;
                        LowValue = minValue;
                    }

                    if (!SrLegendInstance.IsUserDefinedMax)
                    {
                        // Apollo should know if max should be clamped or not
                        float maxValue = ApolloLegendMaxValueInCurrentUnits;
                        Maximum = maxValue;
                        HighValue = maxValue;
                    }

                    // Clipping is switched on only after the first full update has filled in real
                    // values. ClearMaxMinValues switches it off again.
                    if (!CanClip)
                    {
                        CanClip = true;
                        IsMaximaReadonly = !CanClip;
                    }

                    UpdateValueText();
                    Gradient = GetLegendColors();
                }
            }
        }

        private void UpdateValueText()
        {
            UpdateSolverTimeText();

            double min = LowValue;
            double max = HighValue;

            // A zero-width range gives no labels, which avoids repeating a single value nine
            // times.
            if (AreEqualValues(min, max))
            {
                ResultValues = new double[] { };
                return;
            }

            // The span is split into nine equal steps, and labels run downward from the max. For
            // example, 0..90 gives 90, 80, ... 10. The min itself is not included.
            double incr = Math.Abs(max - min) / chunks;
            double[] valuesLocal = new double[chunks];

            for (int i = 0; i < chunks; i++)
            {
                valuesLocal[i] = max - incr * i;
            }
            ResultValues = valuesLocal;
        }

        /// <summary>
        /// Gradient stops built for the legend, one per color change.
        /// </summary>
        GradientStopCollection colors = new GradientStopCollection();

        /// <summary>
        /// Compares high and low values for equality
        /// </summary>
        /// <param name="val1">first value to compare</param>
        /// <param name="val2">Second value to compare</param>
        /// <returns>True if values are equal and false if not</returns>
        private bool AreEqualValues(double val1, double val2)
        {
            return Accuracy.CompareDoubles(val1, val2) == 0;
        }
        #endregion
    }
}
