using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides.Placement
{
    /// <summary>
    /// Provides a mechanism to place items based on their size and associated targets.
    /// </summary>
    public class WeightedPlacement
    {
        /// <summary>
        /// Gets or sets the <see cref="IWeightedPlacementItem"/>'s
        /// that are used to determine the best placement locations.
        /// </summary>
        public IList<IWeightedPlacementItem> Items { get; set; }

        /// <summary>
        /// Sets the placement collection of sizes and points.
        /// </summary>
        /// <returns>The dictionary of item sizes and placement points.</returns>
        public Dictionary<IWeightedPlacementItem, Rect> GetPlacement()
        {
            // With no obstacles, items avoid only each other's target rects and any callouts
            // already placed.
            return GetPlacement(new Rect[] { });
        }

        /// <summary>
        /// Sets the placement collection of sizes and points.
        /// </summary>
        /// <param name="obstacles">The items that obstruct item placement.</param>
        /// <returns>The dictionary of item sizes and placement points.</returns>
        public Dictionary<IWeightedPlacementItem, Rect> GetPlacement(IEnumerable<Rect> obstacles)
        {
            // Items are placed largest first, and each placed rect becomes an obstruction for
            // every later item, so results depend on the order of sizes and not on list order.
            var result = new Dictionary<IWeightedPlacementItem, Rect>();
            var queue = new List<IWeightedPlacementItem>(Items);
            var placed = new List<Rect>();

            // Each item starts out avoiding the caller's obstacles and the target rects of all
            // other items. Zero-width or zero-height targets, such as point targets, are left out.
            foreach (var item in queue)
            {
                var remaining = new List<IWeightedPlacementItem>(queue);
                remaining.Remove(item);
                var remainingRects = remaining.Select(o => o.PlacementTargetRect).Where(o => o.Width.IsGreaterThan(0) && o.Height.IsGreaterThan(0));
                // Setting Obstructions recalculates the item's obstruction weights, so this runs
                // once per item before any placement.
                item.Obstructions = obstacles.Concat(remainingRects).ToList();
            }

            // Items.Count is read once per pass while queue shrinks by one, so every item is
            // placed exactly once. If Items changes during the call, this goes wrong.
            for (var i = 0; i < Items.Count; i++)
            {
                var placement = PlaceNext(queue, placed);
                // The returned point is the callout's centre, so the rect is centred on it with
                // the item's PlacementSize.
                var perimeter = RectExtensions.CreateCentered(placement.Value, placement.Key.PlacementSize);

                result.Add(placement.Key, perimeter);
                queue.Remove(placement.Key);
                placed.Add(perimeter);
            }

            return result;
        }

        /// <summary>
        /// Places the next available item.
        /// </summary>
        /// <param name="items">The items to be placed.</param>
        /// <param name="placed">The previously placed items.</param>
        /// <returns>The placement of an item.</returns>
        public KeyValuePair<IWeightedPlacementItem, Point> PlaceNext(IList<IWeightedPlacementItem> items, IList<Rect> placed)
        {
            // First, get the largest item in size.
            var item = items.First();
            // The start value is below any real hypotenuse, so the first item always wins unless a
            // later one is strictly larger. Ties keep the earliest item.
            var hypotenuse = double.MinValue;

            foreach (var i in items)
            {
                var value = i.PlacementSize.GetHypotenuse();
                
                if (value.IsGreaterThan(hypotenuse))
                {
                    item = i;
                    hypotenuse = value;
                }
            }

            // An item with no width or height is not calculated. It gets the default point (0,0),
            // and the zero-size rect built from it is still added as an obstruction for later
            // items.
            if (item.PlacementSize.Width.IsEqualTo(0) || item.PlacementSize.Height.IsEqualTo(0))
            {
                return new KeyValuePair<IWeightedPlacementItem, Point>(item, new Point());
            }

            // Second, update the largest item to include the previously
            // placed items as obstructions.
            var obstructions = item.Obstructions;
            // This adds to the same list the item already holds. Assigning the de-duplicated copy
            // back goes through the setter, which triggers the obstruction recalculation.
            obstructions.AddRange(placed);
            item.Obstructions = obstructions.Distinct().ToList();

            // Third, calculate the placement of the item using the item's defined region, spacing, and target.
            item.CalculatePlacement();

            // Finally, return the placement.
            return new KeyValuePair<IWeightedPlacementItem, Point>(item, item.Placement.Item2);
        }
    }
}
