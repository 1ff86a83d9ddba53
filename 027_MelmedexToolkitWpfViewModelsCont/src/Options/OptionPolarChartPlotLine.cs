namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Class representing a polar chart plot line.
    /// </summary>
    public class OptionPolarChartPlotLine
    {
        /// <summary>
        /// Gets or sets collection of values.
        /// </summary>
        /// <remarks>
        /// Since OxyPlot expects cartesian coordinates, polar coordinates must be converted
        /// Coordinate pairs must be in cartesian coordinates.
        /// x = r * Cos(theta).
        /// y = r * Sin(theta).
        /// where r is the magnitude and theta is the angle in degrees.
        /// </remarks>
        public IReadOnlyCollection<Tuple<double, double>> Values { get; set; }

        /// <summary>
        /// Gets or sets chart plot line color.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Gets or sets chart plot line name.
        /// </summary>
        public string Name { get; set; }
    }
}
