namespace Melmedex.Toolkit.Wpf.Guides.Placement
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// An item placed by weighted placement: its size, the target it belongs near, the areas it must avoid and
    /// the placement found.
    /// </summary>
    public interface IWeightedPlacementItem
    {
        /// <summary>
        /// Gets the size of the item.
        /// </summary>
        Size PlacementSize { get; }

        /// <summary>
        /// Gets the area of the target the item belongs near.
        /// </summary>
        Rect PlacementTargetRect { get; }

        /// <summary>
        /// Gets or sets the areas the item must not cover.
        /// </summary>
        List<Rect> Obstructions { get; set; }

        /// <summary>
        /// Gets the placement found: its weight and position.
        /// </summary>
        Tuple<double, Point> Placement { get; }

        /// <summary>
        /// Finds the placement of the item.
        /// </summary>
        void CalculatePlacement();
    }
}
