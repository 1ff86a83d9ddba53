/*
 * Hosts the Special Results overlay, holding a legend position in two coordinate forms and passing
 * tool-options hover events to the view model. The view model's Legend.Location is bound two-way
 * to LegendRelativeLocation. Once the control is loaded, LegendAbsLocation is bound two-way to
 * that property through a converter that scales by the control's actual size, so writing either
 * value updates the other. A size change re-runs the absolute binding, and every absolute change
 * recomputes IsLegendDocked from the legend's measured size. Mouse handlers start, stop or act on
 * the view model's flyout timer unless the options are pinned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls;
using RalvoLio.Controls.SpecialResults;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Displays common Graphics overlays for the Special Results Task
    /// </summary>
    public partial class SpecialResultsOverlayControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Defaults to true, and that default applies while the binding set in the constructor has
        /// no value to supply.
        /// </summary>
        public static readonly DependencyProperty ControlBarsVisibleProperty =
        DependencyProperty.Register("ControlBarsVisible", typeof(bool),
            typeof(SpecialResultsOverlayControl), new PropertyMetadata(true));

        /// <summary>
        /// Legend position in the control's own units; it is bound only from Loaded on, when the
        /// control has a real size.
        /// </summary>
        public static readonly DependencyProperty LegendAbsLocationProperty =
        DependencyProperty.Register("LegendAbsLocation", typeof(Point),
            typeof(SpecialResultsOverlayControl), new PropertyMetadata());

        /// <summary>
        /// Legend position as fractions of the control's width and height, e.g. (0.5, 0.25) is half
        /// way across and a quarter of the way down.
        /// </summary>
        public static readonly DependencyProperty LegendRelativeLocationProperty =
        DependencyProperty.Register("LegendRelativeLocation", typeof(Point),
            typeof(SpecialResultsOverlayControl), new PropertyMetadata());

        /// <summary>
        /// No mode is set, so the binding uses the property's default, which for plain
        /// PropertyMetadata is one-way from the view model's AreControlBarsVisible.
        /// </summary>
        private readonly Binding barsVisibileBinding = new System.Windows.Data.Binding("AreControlBarsVisible");

        public SpecialResultsOverlayControl()
        {
            InitializeComponent();
            // Bindings without a source resolve against DataContext, so this value follows
            // whichever view model is assigned.
            SetBinding(ControlBarsVisibleProperty, barsVisibileBinding);

            var relativeBinding = new Binding("Legend.Location");
            // Two-way, so relative positions produced by the absolute converter's ConvertBack
            // reach the view model.
            relativeBinding.Mode = BindingMode.TwoWay;
            SetBinding(LegendRelativeLocationProperty, relativeBinding);
            // The absolute binding waits for Loaded; before layout ActualWidth and ActualHeight
            // are 0, so Convert would yield 0 and ConvertBack would divide by 0.
            Loaded += SpecialResultsOverlayControl_Loaded;
        }

        private void SpecialResultsOverlayControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var absoluteBinding = new System.Windows.Data.Binding();
            // Binds this control's LegendAbsLocation to its own LegendRelativeLocation through
            // Self, so the two properties stay linked without involving the view model.
            absoluteBinding.Path = new System.Windows.PropertyPath(LegendRelativeLocationProperty);
            absoluteBinding.RelativeSource = System.Windows.Data.RelativeSource.Self;
            absoluteBinding.Mode = BindingMode.TwoWay;
            absoluteBinding.Converter = new RelAbsLocationConverter(this);
            SetBinding(LegendAbsLocationProperty, absoluteBinding);

            // Puts the legend past the bottom-right corner; for a 1000x500 control this is (51000,
            // 50500), which ConvertBack writes back as relative (51, 101), and OnPropertyChanged
            // then sees both legend edges past the control's edges and sets IsLegendDocked.
            LegendAbsLocation = new System.Windows.Point(this.ActualWidth + 50000, this.ActualHeight + 50000);
        }

        public bool ControlBarsVisible
        {
            get { return (bool)GetValue(ControlBarsVisibleProperty); }
            set { SetValue(ControlBarsVisibleProperty, value); }
        }

        /// <summary>
        /// Each of the four hover handlers returns early when there is no ISpecialResultsViewModel
        /// or the options are pinned, so a pinned panel ignores hover; entering the panel cancels
        /// the pending timer.
        /// </summary>
        private void ToolOptions_MouseEnter(object sender, MouseEventArgs e)
        {
            var viewModel = DataContext as ISpecialResultsViewModel;
            if (viewModel == null || viewModel.IsToolOptionsPinned)
                return;

            viewModel.StopMouseLeaveTimer();
        }

        /// <summary>
        /// Leaving the options panel hides it at once instead of starting the timer.
        /// </summary>
        private void ToolOptions_MouseLeave(object sender, MouseEventArgs e)
        {
            var viewModel = DataContext as ISpecialResultsViewModel;
            if (viewModel == null || viewModel.IsToolOptionsPinned)
                return;

            viewModel.ShowSrToolOptions(false);
        }

        /// <summary>
        /// Leaving the button only starts the view model's timer; what happens when it runs out is
        /// decided by the view model.
        /// </summary>
        private void ToolOptionsButton_MouseLeave(object sender, MouseEventArgs e)
        {
            var viewModel = DataContext as ISpecialResultsViewModel;
            if (viewModel == null || viewModel.IsToolOptionsPinned)
                return;

            viewModel.StartMouseLeaveTimer();
        }

        /// <summary>
        /// Cancels any timer started by an earlier leave before showing the panel.
        /// </summary>
        private void ToolOptionsButton_MouseEnter(object sender, MouseEventArgs e)
        {
            var viewModel = DataContext as ISpecialResultsViewModel;
            if (viewModel == null || viewModel.IsToolOptionsPinned)
                return;

            viewModel.StopMouseLeaveTimer();
            viewModel.ShowSrToolOptions(true);
        }

        /// <summary>
        /// Plain field with no change notification, so bindings do not see updates to it.
        /// </summary>
        private bool _IsLegendDocked = false;

        public bool IsLegendDocked
        {
            get { return _IsLegendDocked; }
            set
            {
                if (_IsLegendDocked == value)
                    return;

                // The field is set before the position is written, so the nested OnPropertyChanged
                // computes docked as true, finds it unchanged and returns instead of recursing.
                _IsLegendDocked = value;

                // Only the change to docked moves the legend; undocking keeps its current
                // position.
                if (_IsLegendDocked)
                    LegendAbsLocation = new System.Windows.Point(this.ActualWidth + 50000, this.ActualHeight + 50000);
            }
        }

        public Point LegendAbsLocation

        {
            get
            {
                return (Point)GetValue(LegendAbsLocationProperty);
            }
            set
            {
                SetValue(LegendAbsLocationProperty, value);
            }
        }

        public Point LegendRelativeLocation

        {
            get
            {
                return (Point)GetValue(LegendRelativeLocationProperty);
            }
            set
            {
                SetValue(LegendRelativeLocationProperty, value);
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // On resize, UpdateTarget converts the stored relative position again, e.g. relative X
            // 0.5 is 400 at width 800 and 600 after a resize to 1200.
            if (e.Property == System.Windows.FrameworkElement.ActualHeightProperty || e.Property == System.Windows.FrameworkElement.ActualWidthProperty)
            {
                var absoluteExpression = GetBindingExpression(LegendAbsLocationProperty);
                if (absoluteExpression != null)
                    absoluteExpression.UpdateTarget();
            }

            if (e.Property == LegendAbsLocationProperty)
            {
                // Docked only when both the legend's right and bottom edges reach the control's
                // edges, e.g. at (900, 100) a 150-wide legend in a 1000x600 control reaches 1050
                // across but not the bottom, so it is not docked.
                var legend = legendPanel.FindChild<SrLegendControl>();
                IsLegendDocked = LegendAbsLocation.X + legend.ActualWidth >= this.ActualWidth && LegendAbsLocation.Y + legend.ActualHeight >= this.ActualHeight;
            }

            // The base call comes after the handling above, so the sizes and positions it reads
            // are already updated.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Converts between fractions and absolute units using the element's current size; when a
        /// size is 0, ConvertBack's double division gives an infinite or NaN coordinate.
        /// </summary>
        class RelAbsLocationConverter : System.Windows.Data.IValueConverter
        {
            private readonly FrameworkElement element;

            public RelAbsLocationConverter(FrameworkElement element)
            {
                this.element = element;
            }

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                var relPoint = (Point)value;
                return new Point(relPoint.X * element.ActualWidth, relPoint.Y * element.ActualHeight);
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                var absPoint = (Point)value;
                return new Point(absPoint.X / element.ActualWidth, absPoint.Y / element.ActualHeight);
            }
        }
    }
}
