namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Numerics;

    /// <summary>
    /// Class representing a Smith chart plot line.
    /// </summary>
    public class OptionSmithChartPlotLine
    {
        /// <summary>
        /// Gets or sets collection of values.
        /// </summary>
        /// <remarks>
        /// Data must be pre-converted to Y+Z plane.
        /// </remarks>
        public IReadOnlyCollection<Complex> Values { get; set; }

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
