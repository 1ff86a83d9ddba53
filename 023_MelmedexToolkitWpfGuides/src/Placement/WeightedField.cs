/*
 * Scores a grid of candidate positions by blending up to three penalty functions that give 0 in
 * the best case and negative values otherwise: nearness to obstructions, distance from a target
 * point or from a buffer around a target rect, and how far the direction from the target rect's
 * center strays from a preferred angle. InitCalculation samples a region into Points and clears
 * the cache, UpdateCalculation fills per-type grids from the current property values, and
 * CalulateWeightedValues blends the cached grids into WeightedValues as a weighted average.
 */
namespace Melmedex.Toolkit.Wpf.Guides.Placement
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using Melmedex.Toolkit.Common.Extensions;
    using Melmedex.Toolkit.Wpf.Extensions;

    public class WeightedField
    {
        /// <summary>
        /// Cached per-point results for each single calculation type, indexed like Points; entries
        /// stay until InitCalculation clears them, so a grid is stale if properties change without
        /// UpdateCalculation for that type.
        /// </summary>
        private readonly Dictionary<WeightedFieldCalculationTypes, double[,]> _calculations = new();

        /// <summary>
        /// Gets the sample points of the calculation.
        /// </summary>
        public Point[,] Points { get; private set; }

        /// <summary>
        /// Gets a two dimensional array of all calculated weights.
        /// </summary>
        public double[,] WeightedValues { get; private set; }

        #region Public Calculation Values

        /// <summary>
        /// Gets or sets the size used to normalize distances.
        /// </summary>
        public Size Size { get; set; } = Size.Empty;

        public Point TargetPoint { get; set; }

        /// <summary>
        /// Gets or sets the target rect surrounded by a ideal distance to avoid.
        /// </summary>
        public Rect TargetRect { get; set; } = Rect.Empty;

        /// <summary>
        /// Gets or sets what <see cref="WeightedPlacementTypes"/> should be evaluated
        /// for <see cref="TargetRect"/>.
        /// </summary>
        public WeightedPlacementTypes TargetProximityType { get; set; }

        /// <summary>
        /// Gets or sets the distance buffer to maintain from <see cref="TargetRect"/>.
        /// </summary>
        public double IdealDistance { get; set; } = 50;

        /// <summary>
        /// Gets or sets the desired size for the calculation field.
        /// </summary>
        public Size DesiredSize { get; set; } = Size.Empty;

        public Vector PreferredAngle { get; set; } = new Vector(-1, 0);

        /// <summary>
        /// Gets the rects that will be avoided by the calulcation.
        /// </summary>
        public List<Rect> Obstructions { get; set; }

        #endregion

        #region Public Calculation Weights

        /// <summary>
        /// Weight to assign to <see cref="GetObstructionAvoidanceValue"/> calculation.
        /// </summary>
        public double ObstructionAvoidanceWeight { get; set; } = 10d;
        
        /// <summary>
        /// Weight to assign to <see cref="GetTargetProximityValue"/> calculation.
        /// </summary>
        public double TargetProximityWeight { get; set; } = 3d;

        /// <summary>
        /// Weight to assign to <see cref="GetPreferredAngleValue"/> calculation.
        /// </summary>
        public double PreferredAngleWeight { get; set; } = 0.5d;

        #endregion

        /// <summary>
        /// Lays a grid of points at the given spacing over region and centers it. Example: width
        /// 100 and spacing 30 round to 3 columns, 100 &gt;= 90 adds a fourth, the span is 90 and
        /// the offset 5, giving X offsets 5, 35, 65, 95; width 80 rounds to 3, 80 &lt; 90 keeps 3,
        /// giving 10, 40, 70.
        /// </summary>
        public static Point[,] GetSamplePoints(Rect region, double spacing)
        {
            var rowQuantity = (int)Math.Round(region.Height / spacing);
            var columnQuantity = (int)Math.Round(region.Width / spacing);

            // One more point than the rounded count of gaps is used whenever that many gaps still
            // fit; a zero width yields a single column.
            if (region.Width.IsGreaterThanOrEqualTo(spacing * columnQuantity)) 
                columnQuantity++;

            if (region.Height.IsGreaterThanOrEqualTo(spacing * rowQuantity)) 
                rowQuantity++;

            var spanX = spacing * (columnQuantity - 1);
            var spanY = spacing * (rowQuantity - 1);

            var offsetX = (region.Width - spanX) / 2;
            var offsetY = (region.Height - spanY) / 2;

            var points = new Point[rowQuantity, columnQuantity];

            for (int i = 0; i < rowQuantity; i++)
            {
                for (int j = 0; j < columnQuantity; j++)
                {
                    // Point is a struct, but array elements are accessed in place, so setting X
                    // and Y writes into the array.
                    points[i, j].X = region.X + offsetX + (spacing * j);
                    points[i, j].Y = region.Y + offsetY + (spacing * i);
                }
            }

            return points;
        }

        /// <summary>
        /// Applies calculation to every sample point, keeping row and column aligned with points so
        /// grids from different calculations can be blended element by element.
        /// </summary>
        public static double[,] GetWeights(
            Point[,] points, 
            Func<Point, double> calculation)
        {
            var weights = new double[points.GetLength(0), points.GetLength(1)];

            for (int i = 0; i < points.GetLength(0); i++)
            {
                for (int j = 0; j < points.GetLength(1); j++)
                {
                    weights[i, j] = calculation.Invoke(points[i, j]);
                }
            }

            return weights;
        }

        public static Geometry GetVisualization(
            Point[,] points, 
            double[,] weights,
            double maxSize)
        {
            // Max and Min give positions in the array rather than values; as indexed here, Y is
            // the row and X the column.
            var max = weights.Max();
            var min = weights.Min();

            var maxValue = weights[max.Y, max.X];
            var minValue = weights[min.Y, min.X];

            // When every weight is equal the span is 0, so every ellipse gets size 0.
            var valueSpan = maxValue - minValue;

            var result = new GeometryGroup();
            for (int i = 0; i < points.GetLength(0); i++)
            {
                for (int j = 0; j < points.GetLength(1); j++)
                {
                    // Each weight is mapped to 0..1 between the smallest and largest: with min -1
                    // and max 0, a weight of -0.25 gives 0.75, so maxSize 20 draws a 15-unit
                    // ellipse on its point.
                    var value = valueSpan.IsEqualTo(0) ? 0 : (weights[i, j] - minValue) / valueSpan;
                    var size = maxSize * value;

                    var ellipse = new EllipseGeometry(points[i, j].CreateCentered(new Size(size, size)));
                    result.Children.Add(ellipse);
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the overlapping values for <see cref="Obstructions"/>.
        /// </summary>
        /// <remarks>Values within [-inf, 0].</remarks>
        public double GetObstructionAvoidanceValue(Point point)
        {
            double result = 0;
            
            if (Obstructions is not null && Obstructions.Count > 0)
            {
                foreach (var obstruction in Obstructions)
                {
                    // Empty or degenerate rects are skipped but still count in the divisor below.
                    if (obstruction.IsEmpty || obstruction.Width.IsEqualTo(0) || obstruction.Height.IsEqualTo(0))
                        continue;

                    // Containment in or contact with any obstruction returns the worst score at
                    // once, regardless of the others.
                    if (obstruction.Contains(point))
                        return -1;

                    // Distance is measured from a DesiredSize box centered on point to the
                    // obstruction's perimeter.
                    var distance = point.CreateCentered(DesiredSize).DistanceFromRectanglePerimeter(obstruction);
                    if (distance.IsLessThanOrEqualTo(0))
                        return -1;

                    // The penalty falls off quadratically to zero at IdealDistance: distance 25
                    // with IdealDistance 50 gives 0.25 - 1 = -0.75, and anything at or beyond 50
                    // gives 0 after the Min.
                    var delta = distance / IdealDistance;
                    var value = (delta * delta) - 1;

                    result += Math.Min(0, value);
                }

                // Averages over the list size: one obstruction at -0.75 and one far away give
                // -0.375.
                return result / Obstructions.Count;
            }
                

            return 0;
        }

        public double GetTargetProximityValue(Point point)
        {
            // Any other TargetProximityType throws, so it must name one of these two before
            // TargetProximity is computed.
            switch (TargetProximityType)
            {
                case WeightedPlacementTypes.NearTargetRect:
                    return GetTargetRectProximity(point);
                case WeightedPlacementTypes.NearTargetPoint:
                    return GetTargetPointProximity(point);
                default:
                    throw new InvalidOperationException();
            }
        }

        private double GetTargetPointProximity(Point point)
        {
            // Normalizes by the larger side of Size, which must be positive: with Size 400x300 a
            // point 100 units from TargetPoint scores -0.25, and farther points can go below -1.
            var standardLength = Math.Max(Size.Width, Size.Height);

            return -((point - TargetPoint).Length / standardLength);
        }

        /// <summary>
        /// Calculates the smallest value for <see cref="TargetRect"/> is within buffer zone.
        /// </summary>
        private double GetTargetRectProximity(Point point)
        {
            if (TargetRect.IsEmpty || TargetRect.Width.Equals(0) || TargetRect.Height.Equals(0))
                return 0;

            if (TargetRect.Contains(point))
                return -1;

            var distance = point.CreateCentered(DesiredSize).DistanceFromRectanglePerimeter(TargetRect);

            // Inside the buffer the penalty is the squared shortfall relative to IdealDistance,
            // capped at 1: distance 25 with IdealDistance 50 gives -0.25, and distance 0 or an
            // overlap gives -1.
            if (distance.IsLessThanOrEqualTo(IdealDistance))
            {
                var normalized = Math.Abs(distance - IdealDistance) / IdealDistance;

                normalized *= normalized;

                return -Math.Min(1, normalized);
            }

            // Beyond the buffer the penalty grows linearly with the excess, so the best score of 0
            // lies exactly at IdealDistance: distance 150, IdealDistance 50, Size 400x300 gives
            // -0.25.
            var standardLength = Math.Max(Size.Width, Size.Height);
           
            return -(distance - IdealDistance) / standardLength;
        }

        public double GetPreferredAngleValue(Point point)
        {
            if (TargetRect.IsEmpty || TargetRect.Width.Equals(0) || TargetRect.Height.Equals(0))
                return 0;

            var targetCenter = TargetRect.GetCenter();

            // The signed angle in degrees between the point's direction from the target center and
            // PreferredAngle, folded into -180..180.
            var angle = Vector.AngleBetween(point - targetCenter, PreferredAngle);
            if (angle > 180)
                angle -= 360;

            // Aligned gives 0, perpendicular -0.5, opposite -1; with the default PreferredAngle
            // (-1, 0) points left of the target score best.
            return -(Math.Abs(angle) / 180.0d);
        }

        public void InitCalculation(Rect region, double spacing, WeightedFieldCalculationTypes types)
        {
            // Cached grids belong to the old Points and could differ in size, so they are dropped
            // before resampling.
            _calculations.Clear();
            Points = GetSamplePoints(region, spacing);
            UpdateCalculation(types);
        }

        /// <summary>
        /// Recomputes only the flagged types, leaving other cached grids untouched; Points must
        /// already be set by InitCalculation.
        /// </summary>
        public void UpdateCalculation(WeightedFieldCalculationTypes types)
        {
            if (types.HasFlag(WeightedFieldCalculationTypes.ObstructionAvoidance))
            {
                _calculations[WeightedFieldCalculationTypes.ObstructionAvoidance] = 
                    GetWeights(Points, GetObstructionAvoidanceValue);
            }

            if (types.HasFlag(WeightedFieldCalculationTypes.PreferredAngle))
            {
                _calculations[WeightedFieldCalculationTypes.PreferredAngle] =
                    GetWeights(Points, GetPreferredAngleValue);
            }

            if (types.HasFlag(WeightedFieldCalculationTypes.TargetProximity))
            {
                _calculations[WeightedFieldCalculationTypes.TargetProximity] = 
                    GetWeights(Points, GetTargetProximityValue);
            }
        }

        /// <summary>
        /// Weighted average per point over the cached grids: obstruction -0.5 at weight 10,
        /// proximity -0.25 at 3 and angle -1 at 0.5 give (-5 - 0.75 - 0.5) / 13.5, about -0.463.
        /// </summary>
        public double[,] CalulateWeightedValues()
        {
            var results = new double[Points.GetLength(0), Points.GetLength(1)];
            var sumOfWeights = 0d;

            foreach (var item in _calculations)
            {
                // Keys are single flags, so GetWeight returns just that type's weight; only types
                // present in the cache take part.
                var weight = GetWeight(item.Key);
                var values = item.Value;

                sumOfWeights += weight;

                for (int i = 0; i < Points.GetLength(0); i++)
                {
                    for (int j = 0; j < Points.GetLength(1); j++)
                    {
                        results[i, j] += weight * values[i, j];
                    }
                }
            }

            results.Divide(sumOfWeights);

            WeightedValues = results;

            return results;
        }

        /// <summary>
        /// Evaluates the same blend for one point by calling each cached type's function live, so
        /// it reflects current property values rather than the cached grids.
        /// </summary>
        public double CalculateWeightedValue(Point point)
        {
            var result = 0d;
            var sumOfWeights = 0d;

            foreach (var item in _calculations)
            {
                var weight = GetWeight(item.Key);
                var value = GetCalculation(item.Key).Invoke(point);

                sumOfWeights += weight;

                result += weight * value;
            }

            result /= sumOfWeights;

            return result;
        }

        /// <exception cref="InvalidOperationException"></exception>
        public Func<Point, double> GetCalculation(WeightedFieldCalculationTypes type)
            => type switch
            {
                WeightedFieldCalculationTypes.ObstructionAvoidance => GetObstructionAvoidanceValue,
                WeightedFieldCalculationTypes.PreferredAngle => GetPreferredAngleValue,
                WeightedFieldCalculationTypes.TargetProximity => GetTargetProximityValue,
                _ => throw new InvalidOperationException()
            };

        /// <summary>
        /// Sums the weights of every flag set, so ObstructionAvoidance combined with
        /// TargetProximity gives 10 + 3 = 13 with the defaults.
        /// </summary>
        public double GetWeight(WeightedFieldCalculationTypes types)
        {
            var result = 0d;

            if (types.HasFlag(WeightedFieldCalculationTypes.ObstructionAvoidance))
                result += ObstructionAvoidanceWeight;

            if (types.HasFlag(WeightedFieldCalculationTypes.PreferredAngle))
                result += PreferredAngleWeight;

            if (types.HasFlag(WeightedFieldCalculationTypes.TargetProximity))
                result += TargetProximityWeight;

            return result;
        }
    }
}
