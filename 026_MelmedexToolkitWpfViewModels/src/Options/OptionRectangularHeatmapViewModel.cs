/*
 * Holds the bindable state of a rectangular heatmap option: a two-dimensional grid of values, a UV
 * pair, a gradient of colour stops and a preview colour with its own UV pair. Every property
 * writes through the inherited SetProperty. The colours come from System.Drawing, not from the WPF
 * media types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionRectangularHeatmapViewModel : OptionBaseViewModel, IOptionRectangularHeatmapViewModel
    {
        /// <summary>
        /// The grid is stored by reference, so changing a cell of the assigned array in place
        /// bypasses the setter, and only assigning a new array goes through SetProperty.
        /// </summary>
        private double[,] _values;
        private Tuple<double, double> _uv;
        /// <summary>
        /// Each gradient entry pairs a colour with a double. No ordering or range of the doubles is
        /// checked here, and the enumerable is kept as passed, not copied.
        /// </summary>
        private IEnumerable<Tuple<Color, double>> _gradient;
        private Color _previewColor;
        /// <summary>
        /// The preview UV pair is kept apart from UV, so setting one never changes the other.
        /// </summary>
        private Tuple<double, double> _previewUV;

        /// <inheritdoc/>
        public double[,] Values
        {
            get => _values;
            set => SetProperty(ref _values, value);
        }

        /// <inheritdoc/>
        public Tuple<double, double> UV
        {
            get => _uv;
            set => SetProperty(ref _uv, value);
        }

        /// <inheritdoc/>
        public IEnumerable<Tuple<Color, double>> Gradient
        {
            get => _gradient;
            set => SetProperty(ref _gradient, value);
        }

        /// <inheritdoc/>
        public Color PreviewColor
        {
            get => _previewColor;
            set => SetProperty(ref _previewColor, value);
        }

        /// <inheritdoc/>
        public Tuple<double, double> PreviewUV
        {
            get => _previewUV;
            set => SetProperty(ref _previewUV, value);
        }
    }
}
