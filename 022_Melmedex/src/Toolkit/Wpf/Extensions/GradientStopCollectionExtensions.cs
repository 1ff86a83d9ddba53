using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Adds extensions to the <see cref="GradientStopCollection"/> class.
    /// </summary>
    public static class GradientStopCollectionExtensions
    {
        /// <summary>
        /// Adds an interpolated stop to the collection if one does not already exist.
        /// </summary>
        /// <param name="stops">Stops to which the interpolated stop should be added.</param>
        /// <param name="offset">Offset value for the new gradient stop.</param>
        public static void AddInterpolatedStop(this GradientStopCollection stops, double offset)
        {
            // Nothing is added when a stop already exists at this offset (compared with
            // IsEqualTo), so repeated calls stay idempotent.
            if (stops.Any(s => s.Offset.IsEqualTo(offset)))
            {
                return;
            }

            var minGradient = stops.Where(n => n.Offset <= offset)
                                   .OrderBy(n => n.Offset)
                                   .LastOrDefault();

            var maxGradient = stops.Where(n => n.Offset >= offset)
                                   .OrderBy(n => n.Offset)
                                   .FirstOrDefault();

            // Nothing is added when offset lies outside the existing stops, since there is no
            // neighbour on one side to interpolate from.
            if (minGradient is null || maxGradient is null)
            {
                return;
            }

            // Position between the neighbours: stops at 0.2 and 0.6 with offset 0.3 give weight
            // 0.25.
            var weight = (float)((offset - minGradient.Offset) / (maxGradient.Offset - minGradient.Offset));
            var stop = new GradientStop(ColorExtensions.Interpolate(minGradient.Color, maxGradient.Color, weight), offset);

            // The new stop goes just before the upper neighbour, keeping the collection sorted
            // when it already was.
            stops.Insert(stops.IndexOf(maxGradient), stop);
        }

        /// <summary>
        /// Extracts a range of offsets from a <see cref="GradientStopCollection"/>.
        /// </summary>
        /// <param name="stops">Gradient stops to extract offsets from.</param>
        /// <param name="min">Minimum reference value.</param>
        /// <param name="max">Maximum reference value.</param>
        /// <returns>New <see cref="GradientStopCollection"/> containing the extracted gradient stops.</returns>
        public static GradientStopCollection ExtractRange(this GradientStopCollection stops, double min, double max)
        {
            var output = new GradientStopCollection();
            // The input is cloned so the interpolated stops at min and max do not change the
            // caller's collection.
            var copy = stops.Clone();

            copy.AddInterpolatedStop(min);
            copy.AddInterpolatedStop(max);

            foreach (var stop in copy)
            {
                if (stop.Offset.IsGreaterThanOrEqualTo(min) && stop.Offset.IsLessThanOrEqualTo(max))
                {
                    output.Add(stop);
                }
            }

            // Rescales the kept stops so that min maps to 0 and max to 1; for example, with min
            // 0.2 and max 0.6, an offset of 0.4 becomes 0.5.
            return output.NormalizeRange(min, max);
        }

        /// <summary>
        /// Scales a range of offsets in a <see cref="GradientStopCollection"/>.
        /// </summary>
        /// <param name="stops">Gradient stops containing the range to be scaled.</param>
        /// <param name="min">Minimum reference value.</param>
        /// <param name="max">Maximum reference value.</param>
        /// <returns>New <see cref="GradientStopCollection"/> containing the scaled gradient stops.</returns>
        public static GradientStopCollection ScaleRange(this GradientStopCollection stops, double min, double max)
        {
            var scale = max - min;
            var copy = stops.Clone();

            foreach (var stop in copy)
            {
                // Inverse of NormalizeRange: with min 0.2 and max 0.6, an offset of 0.5 becomes
                // 0.4.
                stop.Offset = min + (stop.Offset * scale);
            }

            return copy;
        }

        /// <summary>
        /// Normalizes a range of offsets in a <see cref="GradientStopCollection"/>.
        /// </summary>
        /// <param name="stops">Gradient stops containing the range to be normalized.</param>
        /// <param name="min">Minimum reference value.</param>
        /// <param name="max">Maximum reference value.</param>
        /// <returns>New <see cref="GradientStopCollection"/> containing the normalized gradient stops.</returns>
        public static GradientStopCollection NormalizeRange(this GradientStopCollection stops, double min, double max)
        {
            var scale = max - min;
            var copy = stops.Clone();

            foreach (var stop in copy)
            {
                // Division by max - min, so min equal to max gives infinite or NaN offsets.
                stop.Offset = (stop.Offset - min) / scale;
            }

            return copy;
        }

        /// <summary>
        /// Reverses the order of the offsets in a <see cref="GradientStopCollection"/>.
        /// </summary>
        /// <param name="stops">Gradient stops to be reversed.</param>
        /// <returns>Gradient stops <paramref name="stops"/> reversed.</returns>
        public static GradientStopCollection Reverse(this GradientStopCollection stops)
        {
            // Offset is reflected about 0.5
            // f(x) = c - (x - c), where c is the center
            return new GradientStopCollection(stops.Select(s => new GradientStop(s.Color, 0.5 - (s.Offset - 0.5))).Reverse());
        }

        /// <summary>
        /// Interpolates a color between the gradient stops.
        /// </summary>
        /// <param name="stops">Gradient stops to be used for interpolation.</param>
        /// <param name="offset">Offset being queried.</param>
        /// <returns>Interpolated color.</returns>
        public static Color Interpolate(this GradientStopCollection stops, double offset)
        {
            return stops.OrderBy(s => s.Offset).ToArray().Interpolate(offset);
        }

        /// <summary>
        /// Interpolates a color between the gradient stops.
        /// </summary>
        /// <param name="stops">Gradient stops to be used for interpolation.</param>
        /// <param name="offset">Offset being queried.</param>
        /// <returns>Interpolated color.</returns>
        /// <remarks>Gradient stops must be in increasing order.</remarks>
        public static Color Interpolate(this GradientStop[] stops, double offset)
        {
            // Offsets at or past 0 and 1 clamp to the first and last stop, whatever those stops'
            // own offsets are.
            if (offset <= 0)
            {
                return stops[0].Color;
            }

            // Check if given offsetfalls after the last stop
            if (offset >= 1)
            {
                return stops[stops.Length - 1].Color;
            }

            GradientStop leftStop = stops[0];
            GradientStop rightStop = null;
            foreach (var stop in stops)
            {
                if (stop.Offset.IsGreaterThanOrEqualTo(offset))
                {
                    rightStop = stop;
                    break;
                }

                leftStop = stop;
            }

            // Offset lies after the last stop
            if (rightStop == null)
            {
                return stops[stops.Length - 1].Color;
            }

            // Offset lies at or before the first stop
            if (rightStop == leftStop)
            {
                return leftStop.Color;
            }

            // Calculates the weight of the left and right stop from offset (left defines start = 0, right defines end = 1)
            offset = System.Math.Round((offset - leftStop.Offset) / (rightStop.Offset - leftStop.Offset), 2);

            // Make interpolation node color
            byte A = (byte)(((rightStop.Color.A - leftStop.Color.A) * offset) + leftStop.Color.A);
            byte R = (byte)(((rightStop.Color.R - leftStop.Color.R) * offset) + leftStop.Color.R);
            byte G = (byte)(((rightStop.Color.G - leftStop.Color.G) * offset) + leftStop.Color.G);
            byte B = (byte)(((rightStop.Color.B - leftStop.Color.B) * offset) + leftStop.Color.B);
            return Color.FromArgb(A, R, G, B);
        }
    }
}
