/*
 * Draws one mark line on a sparkline slider at the double held in its DataContext, and sets the
 * slider's Value to that number when clicked. It finds the slider through the inherited
 * SparklineSlider attached property, or through one given by SetSlider. It recomputes Line through
 * MelmedexSparklineSlider.GetLine, which uses the slider's size and range.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    public class MelmedexSparklineSliderMarkItem : Control
    {
        private static readonly DependencyPropertyKey LinePropertyKey = DependencyProperty.RegisterReadOnly(
            "Line",
            typeof(System.Windows.Media.Geometry),
            typeof(MelmedexSparklineSliderMarkItem),
            new PropertyMetadata(null));
        public static readonly DependencyProperty LineProperty = LinePropertyKey.DependencyProperty;

        static MelmedexSparklineSliderMarkItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSparklineSliderMarkItem), new FrameworkPropertyMetadata(typeof(MelmedexSparklineSliderMarkItem)));
        }

        public System.Windows.Media.Geometry Line
        {
            get => (System.Windows.Media.Geometry)GetValue(LineProperty);
            private set => SetValue(LinePropertyKey, value);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Only these four changes trigger a recompute. A DataContext that is not a double, or
            // a missing slider, leaves Line unchanged.
            if(e.Property == MelmedexSparklineSlider.SparklineSliderProperty ||
                e.Property == DataContextProperty ||
                e.Property == ActualWidthProperty ||
                e.Property == ActualHeightProperty)
            {
                var slider = MelmedexSparklineSlider.GetSparklineSlider(this);

                if(DataContext is double x)
                {
                    if (slider is not null)
                    {
                        Line = MelmedexSparklineSlider.GetLine(x, slider);
                    }
                }
            }

            base.OnPropertyChanged(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Capture makes the release arrive here even when the pointer leaves the mark
            // mid-press; releasing off the mark sets nothing.
            CaptureMouse();
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
                var slider = MelmedexSparklineSlider.GetSparklineSlider(this);

                if (IsMouseOver && slider is not null)
                {
                    if(DataContext is double value)
                    {
                        slider.Value = value;
                    }
                }
            }

            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// A locally set value takes precedence over the inherited one, so this binds the mark to a
        /// given slider regardless of where it sits in the tree.
        /// </summary>
        public void SetSlider(IMelmedexSparklineSlider value)
        {
            MelmedexSparklineSlider.SetSparklineSlider(this, value);
        }
    }
}
