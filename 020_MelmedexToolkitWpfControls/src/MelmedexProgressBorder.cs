using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents the state of the <see cref="MelmedexProgressBorder"/>.
    /// </summary>
    public enum MelmedexProgressBorderState
    {
        /// <summary>
        /// Represents the initialized state.
        /// </summary>
        None,

        /// <summary>
        /// Represents the not run state.
        /// </summary>
        NotRun,

        /// <summary>
        /// Represents the running state.
        /// </summary>
        Running,

        /// <summary>
        /// Represents the running and indeterminate state.
        /// </summary>
        RunningIndeterminate,

        /// <summary>
        /// Represents the interrupted state.
        /// </summary>
        Interrupted,

        /// <summary>
        /// Represents the error state.
        /// </summary>
        Error,

        /// <summary>
        /// Represents the completed state.
        /// </summary>
        Completed,
    }

    /// <summary>
    /// A control that represents a progress bar that uses a border.
    /// </summary>
    public class MelmedexProgressBorder : ProgressBar
    {
        /// <summary>
        /// Identifies the <see cref="Shape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty = DependencyProperty.Register(
            "Shape",
            typeof(System.Windows.Media.Geometry),
            typeof(MelmedexProgressBorder),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ShowAlternateProgressFill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowAlternateProgressFillProperty =
            DependencyProperty.Register(
                "ShowAlternateProgressFill",
                typeof(bool),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="ShowTransparentBorder"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowTransparentBorderProperty =
            DependencyProperty.Register(
                "ShowTransparentBorder",
                typeof(bool),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Read-only key: only this class can set OverrideShowTransparentBorder, through the
        /// private setter.
        /// </summary>
        private static readonly DependencyPropertyKey OverrideShowTransparentBorderPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "OverrideShowTransparentBorder",
                typeof(bool),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="OverrideShowTransparentBorder"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverrideShowTransparentBorderProperty =
            OverrideShowTransparentBorderPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="BorderTransparencyOverrides"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BorderTransparencyOverridesProperty =
            DependencyProperty.Register(
                "BorderTransparencyOverrides",
                typeof(ObservableCollection<MelmedexProgressBorderState>),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(
                    new ObservableCollection<MelmedexProgressBorderState>(),
                    BorderTransparencyOverridesPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IsWorking"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsWorkingProperty = DependencyProperty.Register(
            "IsWorking",
            typeof(bool),
            typeof(MelmedexProgressBorder),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsWorkingBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsWorkingBrushProperty =
            DependencyProperty.Register(
                "IsWorkingBrush",
                typeof(Brush),
                typeof(MelmedexProgressBorder),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ProgressBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ProgressBrushProperty =
            DependencyProperty.Register(
                "ProgressBrush",
                typeof(Brush),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ProgressGradientStops"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ProgressGradientStopsProperty =
            DependencyProperty.Register(
                "ProgressGradientStops",
                typeof(GradientStopCollection),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Sweep"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SweepProperty = DependencyProperty.Register(
            "Sweep",
            typeof(SweepDirection),
            typeof(MelmedexProgressBorder),
            new PropertyMetadata(SweepDirection.Counterclockwise));

        /// <summary>
        /// Identifies the <see cref="ScaledGradientStops"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaledGradientStopsProperty =
            DependencyProperty.Register(
                "ScaledGradientStops",
                typeof(GradientStopCollection),
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(
                    null,
                    null,
                    ScaledGradientStopsCoerceValue));

        /// <summary>
        /// Identifies the <see cref="State"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            nameof(State),
            typeof(MelmedexProgressBorderState),
            typeof(MelmedexProgressBorder),
            new FrameworkPropertyMetadata(
                MelmedexProgressBorderState.NotRun,
                StatePropertyChanged));

        /// <summary>
        /// Points the default style lookup at this type so the theme's template replaces the
        /// ProgressBar one.
        /// </summary>
        static MelmedexProgressBorder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexProgressBorder),
                new FrameworkPropertyMetadata(typeof(MelmedexProgressBorder)));
        }

        /// <summary>
        /// Gives each instance its own overrides collection instead of the shared default.
        /// </summary>
        public MelmedexProgressBorder()
        {
            SetCurrentValue(BorderTransparencyOverridesProperty, new ObservableCollection<MelmedexProgressBorderState>());
        }

        /// <summary>
        /// Gets or sets the state of the <see cref="MelmedexProgressBorder"/>.
        /// </summary>
        public MelmedexProgressBorderState State
        {
            get => (MelmedexProgressBorderState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        /// <summary>
        /// Gets or sets the sweep direction of the <see cref="MelmedexProgressBorder"/>.
        /// </summary>
        public SweepDirection Sweep
        {
            get => (SweepDirection)GetValue(SweepProperty);
            set => SetValue(SweepProperty, value);
        }

        /// <summary>
        /// Gets or sets the gradient stop of the <see cref="MelmedexProgressBorder"/>.
        /// </summary>
        public GradientStopCollection ProgressGradientStops
        {
            get => (GradientStopCollection)GetValue(ProgressGradientStopsProperty);
            set => SetValue(ProgressGradientStopsProperty, value);
        }

        /// <summary>
        /// Gets the gradient stop collection of the <see cref="MelmedexProgressBorder"/>.
        /// </summary>
        public GradientStopCollection ScaledGradientStops =>
            (GradientStopCollection)GetValue(ScaledGradientStopsProperty);

        /// <summary>
        /// Gets or sets the brush to be used in the progress when <see cref="State"/>
        /// is <see cref="MelmedexProgressBorderState.Running"/>.
        /// </summary>
        public Brush ProgressBrush
        {
            get => (Brush)GetValue(ProgressBrushProperty);
            set => SetValue(ProgressBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush to be used in the progress when
        /// <see cref="State"/> is <see cref="MelmedexProgressBorderState.RunningIndeterminate"/>.
        /// </summary>
        public Brush IsWorkingBrush
        {
            get => (Brush)GetValue(IsWorkingBrushProperty);
            set => SetValue(IsWorkingBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the progress border is working.
        /// </summary>
        public bool IsWorking
        {
            get => (bool)GetValue(IsWorkingProperty);
            set => SetValue(IsWorkingProperty, value);
        }

        /// <summary>
        /// Gets or sets whether an alternate progress fill will be shown.
        /// </summary>
        public bool ShowAlternateProgressFill
        {
            get => (bool)GetValue(ShowAlternateProgressFillProperty);
            set => SetValue(ShowAlternateProgressFillProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the progress border is transparent when on the
        /// <see cref="MelmedexProgressBorderState.NotRun"/> state or the state is not overriden by
        /// <see cref="BorderTransparencyOverrides"/>.
        /// </summary>
        public bool ShowTransparentBorder
        {
            get => (bool)GetValue(ShowTransparentBorderProperty);
            set => SetValue(ShowTransparentBorderProperty, value);
        }

        /// <summary>
        /// Gets whether the border transparency overides indicated that the
        /// progress border should be shown transparent.
        /// </summary>
        public bool OverrideShowTransparentBorder
        {
            get => (bool)GetValue(OverrideShowTransparentBorderProperty);
            private set => SetValue(OverrideShowTransparentBorderPropertyKey, value);
        }

        /// <summary>
        /// A list of states that will override <see cref="ShowTransparentBorder"/>.
        /// </summary>
        public ObservableCollection<MelmedexProgressBorderState> BorderTransparencyOverrides
        {
            get => (ObservableCollection<MelmedexProgressBorderState>)GetValue(BorderTransparencyOverridesProperty);
            set => SetValue(BorderTransparencyOverridesProperty, value);
        }

        /// <summary>
        /// Gets or sets the shape that the <see cref="MelmedexProgressBorder"/> shows progress on.
        /// </summary>
        public System.Windows.Media.Geometry Shape
        {
            get => (System.Windows.Media.Geometry)GetValue(ShapeProperty);
            set => SetValue(ShapeProperty, value);
        }

        /// <summary>
        /// Cuts the gradient down to the filled part of the range and flips it for clockwise
        /// sweeps. For example, Minimum 0, Maximum 200 and Value 50 give a fraction of 0.25, so the
        /// stops are scaled into 0 to 0.25. When Maximum equals Minimum the division gives NaN or
        /// infinity. The value passed in is ignored, and the result is null while
        /// ProgressGradientStops is null.
        /// </summary>
        private static object ScaledGradientStopsCoerceValue(
            DependencyObject d,
            object value)
        {
            MelmedexProgressBorder control = (MelmedexProgressBorder)d;
            double length = control.Maximum - control.Minimum;
            double min = (control.Value - control.Minimum) / length;
            GradientStopCollection? stops = control.ProgressGradientStops?.ScaleRange(0, min);
            return control.Sweep == SweepDirection.Clockwise ? stops?.Reverse() : stops;
        }

        /// <summary>
        /// Moves the weak CollectionChanged subscription from the old collection to the new one,
        /// so edits to the collection, not just replacing it, keep the override in step.
        /// </summary>
        private static void BorderTransparencyOverridesPropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            MelmedexProgressBorder control = (MelmedexProgressBorder)d;
            if (e.OldValue is ObservableCollection<MelmedexProgressBorderState> oldCollection)
            {
                CollectionChangedEventManager.RemoveHandler(oldCollection, control.OnBorderTransparencyOverridesCollectionChanged);
            }

            if (e.NewValue is ObservableCollection<MelmedexProgressBorderState> newCollection)
            {
                CollectionChangedEventManager.AddHandler(newCollection, control.OnBorderTransparencyOverridesCollectionChanged);
            }

            // Recomputes immediately, since the new collection may already contain the current
            // State.
            control.UpdateOverrideShowTransparentBorder();
        }

        /// <summary>
        /// Runs for every change to this control's overrides collection.
        /// </summary>
        private void OnBorderTransparencyOverridesCollectionChanged(
            object? sender,
            NotifyCollectionChangedEventArgs e) =>
            UpdateOverrideShowTransparentBorder();

        /// <summary>
        /// A change of State alone can change whether the overrides apply.
        /// </summary>
        private static void StatePropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e) =>
            ((MelmedexProgressBorder)d).UpdateOverrideShowTransparentBorder();

        /// <summary>
        /// True only when the current State is listed in BorderTransparencyOverrides; a null
        /// collection counts as no overrides.
        /// </summary>
        private void UpdateOverrideShowTransparentBorder()
        {
            if (BorderTransparencyOverrides is null)
            {
                OverrideShowTransparentBorder = false;
                return;
            }

            OverrideShowTransparentBorder = BorderTransparencyOverrides.Contains(State);
        }

        /// <summary>
        /// Fires whenever a property value changes.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The coercion on ScaledGradientStopsProperty should occur when these
            // properties change.
            if (e.Property == ProgressGradientStopsProperty ||
                e.Property == SweepProperty ||
                e.Property == ValueProperty ||
                e.Property == MinimumProperty ||
                e.Property == MaximumProperty)
            {
                // ScaledGradientStops has no inputs of its own, so recoercing here is the only way
                // it follows Value, Minimum, Maximum, Sweep and the source stops.
                CoerceValue(ScaledGradientStopsProperty);
            }

            base.OnPropertyChanged(e);
        }
    }
}
