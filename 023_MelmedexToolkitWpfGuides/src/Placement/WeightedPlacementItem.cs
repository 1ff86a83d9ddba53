using System;
using System.Collections.Generic;
using System.Windows;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;
using Drawing = System.Drawing;

namespace Melmedex.Toolkit.Wpf.Guides.Placement
{
    /// <summary>
    /// Represents a container for managing physical placement of items in a weighted field.
    /// </summary>
    public class WeightedPlacementItem : IWeightedPlacementItem
    {
        /// <summary>
        /// Eight unit directions, four diagonal and four axis-aligned, are probed at each step of
        /// the refinement search.
        /// </summary>
        static readonly Vector[] _refinementVectors = new[]
        {
            new Vector(-1,-1), new Vector(1, -1), new Vector(-1, 1), new Vector(1, 1),
            new Vector(-1,0), new Vector(1,0),
            new Vector(0,-1), new Vector(0,1)
        };

        /// <summary>
        /// Gets or sets the refinement tolerance.
        /// </summary>
        public double RefinementTolerance { get; set; } = 2;

        /// <summary>
        /// Gets the <see cref="WeightedField"/>.
        /// </summary>
        public WeightedField Field { get; } = new WeightedField();

        /// <summary>
        /// Initializes a new instance of the <see cref="WeightedPlacementItem"/> class.
        /// </summary>
        /// <param name="targetPoint">The connected point of interest.</param>
        /// <param name="placementSize">The placement size of the item.</param>
        /// <param name="availableSize">The available size of the associated UIElement.</param>
        /// <param name="spacing">The minimum spacing between the region and target.</param>
        public WeightedPlacementItem(Point targetPoint, Size placementSize, Size availableSize, double spacing)
        {
            Field.TargetProximityType = WeightedPlacementTypes.NearTargetPoint;
            Field.TargetPoint = targetPoint;
            Field.DesiredSize = placementSize;
            Field.Size = availableSize;

            Spacing = spacing;
            // Region is the set of allowed centre points, inset by half the placement size on each
            // side, so a centred callout stays inside the available size. For example, a 100x40
            // callout in an 800x600 area gives centres from (50,20) to (750,580).
            Region = new Rect(placementSize.Width / 2, placementSize.Height / 2, Math.Max(0, availableSize.Width - placementSize.Width), Math.Max(0, availableSize.Height - placementSize.Height));
            // The field is set up for target proximity first. Later changes to obstructions or
            // preferred angle only update their own part of the calculation.
            Field.InitCalculation(Region, Spacing, WeightedFieldCalculationTypes.TargetProximity);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeightedPlacementItem"/> class.
        /// </summary>
        /// <param name="targetRect">The connected rect perimeter of interest.</param>
        /// <param name="placementSize">The placement size of the item.</param>
        /// <param name="availableSize">The available size of the associated UIElement.</param>
        /// <param name="spacing">The minimum spacing between the region and target.</param>
        public WeightedPlacementItem(Rect targetRect, Size placementSize, Size availableSize, double spacing)
        {
            Field.TargetProximityType = WeightedPlacementTypes.NearTargetRect;
            Field.TargetRect = targetRect;
            Field.DesiredSize = placementSize;
            Field.Size = availableSize;

            Spacing = spacing;
            // This uses the same centre-region inset as the point constructor.
            Region = new Rect(placementSize.Width / 2, placementSize.Height / 2, Math.Max(0, availableSize.Width - placementSize.Width), Math.Max(0, availableSize.Height - placementSize.Height));
            Field.InitCalculation(Region, Spacing, WeightedFieldCalculationTypes.TargetProximity);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeightedPlacementItem"/> class.
        /// </summary>
        /// <param name="placementTarget">The connected point of interest.</param>
        /// <param name="placementSize">The placement size of the item.</param>
        /// <param name="availableSize">The available size of the associated UIElement.</param>
        public WeightedPlacementItem(Point placementTarget, Size placementSize, Size availableSize)
            : this(placementTarget, placementSize, availableSize, 50)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeightedPlacementItem"/> class.
        /// </summary>
        /// <param name="placementTarget">The connected rect perimeter of interest.</param>
        /// <param name="placementSize">The placement size of the item.</param>
        /// <param name="availableSize">The available size of the associated UIElement.</param>
        public WeightedPlacementItem(Rect placementTarget, Size placementSize, Size availableSize)
           : this(placementTarget, placementSize, availableSize, 50)
        { }

        Rect Region { get; }

        /// <summary>
        /// Gets the distance between the placement region and the target.
        /// </summary>
        public double Spacing { get; }
        /// <summary>
        /// Setting the angle recalculates the field's preferred-angle weights right away.
        /// </summary>
        public Vector PreferredAngle
        {
            get => Field.PreferredAngle;
            set
            {
                Field.PreferredAngle = value;
                Field.UpdateCalculation(WeightedFieldCalculationTypes.PreferredAngle);
            }
        }

        /// <summary>
        /// Gets the placement area.
        /// </summary>
        public Size PlacementArea => Field.Size;

        /// <summary>
        /// Gets the placement target area.
        /// </summary>
        public Rect PlacementTargetRect => Field.TargetRect;

        /// <summary>
        /// Gets the placement target point.
        /// </summary>
        public Point PlacementTargetPoint => Field.TargetPoint;

        /// <summary>
        /// Gets the target proximity type.
        /// </summary>
        public WeightedPlacementTypes TargetProximityType => Field.TargetProximityType;

        /// <summary>
        /// Gets the placement of the desired item.
        /// </summary>
        public Size PlacementSize => Field.DesiredSize;

        /// <summary>
        /// Gets or sets the obstructions.
        /// </summary>
        public List<Rect> Obstructions
        {
            get => Field.Obstructions;
            set
            {
                Field.Obstructions = value;
                Field.UpdateCalculation(WeightedFieldCalculationTypes.ObstructionAvoidance);
            }
        }

        /// <summary>
        /// Gets the best calculated placement.
        /// </summary>
        /// <remarks>
        /// Item 1: double - weighted value
        /// Item 2: Point - location
        /// </remarks>
        public Tuple<double, Point> Placement { get; private set; }

        /// <summary>
        /// Calculates the best placement.
        /// </summary>
        public void CalculatePlacement()
        {
            // Find the best placement
            var field = Field.CalulateWeightedValues();
            // The grid maximum is only a coarse starting point. Max returns a cell index, with Y
            // as the row and X as the column into both the value grid and the Points grid.
            var placementIndex = field.Max();
            var placement = new Tuple<double, Point>(field[placementIndex.Y, placementIndex.X], Field.Points[placementIndex.Y, placementIndex.X]);

            // Refine the placement if necessary
            if (TargetProximityType == WeightedPlacementTypes.NearTargetRect)
            {
                // Rect targets then try points around the inflated perimeter, and point targets
                // try the target point itself. A candidate replaces the grid best only if it
                // scores strictly higher.
                placement = SampleIdealPerimeter(placement);
            }
            else if (TargetProximityType == WeightedPlacementTypes.NearTargetPoint)
            {
                placement = SampleIdealPoint(placement);
            }

            // This is the starting step for local refinement, which halves the step size on every
            // pass.
            Placement = RefinePlacement(placement, Spacing);
        }

        Tuple<double, Point> SampleIdealPoint(Tuple<double, Point> placement)
        {
            // The target point is scored at the nearest centre inside Region, so a callout centred
            // there stays inside the available area.
            var target = new Point(Math.Min(Math.Max(Field.TargetPoint.X, Region.Left), Region.Right), Math.Min(Math.Max(Field.TargetPoint.Y, Region.Top), Region.Bottom));
            var value = Field.CalculateWeightedValue(target);
            
            if (value.IsGreaterThan(placement.Item1))
            {
                return new Tuple<double, Point>(value, target);
            }

            return placement;
        }

        Tuple<double, Point> SampleIdealPerimeter(Tuple<double, Point> placement)
        {
            var rect = new Rect(PlacementTargetRect.TopLeft, PlacementTargetRect.Size);
            // The rect is grown by the ideal distance plus half the callout size, so a callout
            // centred on this ring keeps IdealDistance between its edge and the target.
            rect.Inflate(Field.IdealDistance + PlacementSize.Width / 2, Field.IdealDistance + PlacementSize.Height / 2);
            // Perimeter samples are spaced Spacing apart. Samples outside Region are skipped, so
            // the callout never goes past the available area.
            var perimeter = rect.SamplePerimeter(Spacing);

            var p = placement;

            foreach (var sample in perimeter)
            {
                if (Region.Contains(sample))
                {
                    var value = Field.CalculateWeightedValue(sample);

                    if (value.IsGreaterThan(p.Item1))
                    {
                        p = new Tuple<double, Point>(value, sample);
                    }
                }
            }

            return p;
        }

        Tuple<double, Point> RefinePlacement(Tuple<double, Point> placement, double spacing)
        {
            // Recursion stops once the step is at or below RefinementTolerance. With the default
            // spacing of 50 and tolerance 2, the moves are 25, 12.5, 6.25, 3.125 and 1.5625, and
            // then 1.5625 ends it.
            if (spacing.IsLessThanOrEqualTo(RefinementTolerance))
            {
                return placement;
            }

            // Moves are half the current spacing in each of the eight directions, and only a
            // strictly better in-region point is kept.
            var space = spacing / 2;
            var point = placement.Item2;
            var p = placement;

            foreach (var v in _refinementVectors)
            {
                var move = point + (v * space);

                if (Region.Contains(move))
                {
                    var value = Field.CalculateWeightedValue(move);

                    if (value.IsGreaterThan(p.Item1))
                    {
                        p = new Tuple<double, Point>(value, move);
                    }
                }
            }

            // The search continues around the best point found at this level, with half the
            // spacing.
            return RefinePlacement(p, spacing / 2);
        }
    }
}
