namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    using System.Windows.Media;
    using Melmedex.Toolkit.Wpf.Extensions.Numerics;

    /// <summary>
    /// Contains the data for a plot line in the Melmedex polar chart.
    /// </summary>
    public class MelmedexPolarChartPlotLine
    {
        /// <summary>
        /// Gets or sets the entire set of points to plot.
        /// </summary>
        public PolarPointCollection Values { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color Color { get; set; } = Colors.White;

        /// <summary>
        /// Gets or sets the string name.
        /// </summary>
        public string Name { get; set; }
    }
}
