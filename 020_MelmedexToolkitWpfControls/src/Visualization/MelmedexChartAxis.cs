namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    using System.Windows;

    /// <summary>
    /// An axis of a chart: the data range from <see cref="Minimum"/> to <see cref="Maximum"/> laid out on screen
    /// from <see cref="Point1"/> to <see cref="Point2"/>.
    /// </summary>
    public class MelmedexChartAxis
    {
        /// <summary>
        /// Gets or sets the screen point of <see cref="Minimum"/>.
        /// </summary>
        public Point Point1 { get; set; }

        /// <summary>
        /// Gets or sets the screen point of <see cref="Maximum"/>.
        /// </summary>
        public Point Point2 { get; set; }

        /// <summary>
        /// Gets or sets the data value at <see cref="Point1"/>.
        /// </summary>
        public double Minimum { get; set; }

        /// <summary>
        /// Gets or sets the data value at <see cref="Point2"/>.
        /// </summary>
        public double Maximum { get; set; }
    }
}
