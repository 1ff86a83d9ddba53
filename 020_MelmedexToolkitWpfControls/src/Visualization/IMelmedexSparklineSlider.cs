namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    /// <summary>
    /// A sparkline slider as its mark items see it: its size, range and value.
    /// </summary>
    public interface IMelmedexSparklineSlider
    {
        /// <summary>
        /// Gets the rendered height of the slider.
        /// </summary>
        double ActualHeight { get; }

        /// <summary>
        /// Gets the rendered width of the slider.
        /// </summary>
        double ActualWidth { get; }

        /// <summary>
        /// Gets the lowest value.
        /// </summary>
        double Minimum { get; }

        /// <summary>
        /// Gets the highest value.
        /// </summary>
        double Maximum { get; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// Gets the side the sparkline is drawn on.
        /// </summary>
        MelmedexSparklineSliderOrientation Orientation { get; }

        /// <summary>
        /// Gets the width of the thumb.
        /// </summary>
        double ThumbWidth { get; }

        /// <summary>
        /// Gets the height of the thumb.
        /// </summary>
        double ThumbHeight { get; }
    }
}
