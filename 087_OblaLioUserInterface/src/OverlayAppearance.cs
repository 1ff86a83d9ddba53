using System.Collections.Generic;
using System.Drawing;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An overlay that causes objects to be displayed with an alpha or color applied.
    /// </summary>
    public class OverlayAppearance
    {
        public readonly Color? Color;
        public readonly FillStyle? FillStyle;
        public readonly bool? IsVisible;
        public readonly IBodyDisplay BodyDisplay;
        public readonly bool Ghost;

        OverlayAppearance.ColorOverrideTable colorOverrideTable;

        /// <summary>
        /// Negative means no alpha is applied; the constructor is the only place that sets it.
        /// </summary>
        public readonly int Alpha = -1;

        /// <summary>
        /// Overlay with the specified alpha value.  An alpha value less than zero means
        /// the values are not used.
        /// </summary>
        /// <param name="alpha">The alpha value to use.</param>
        public OverlayAppearance(int alpha)
        {
            // A non-negative alpha always pairs with a transparent fill style; only negative
            // values leave alpha unused.
            Alpha = alpha;
            this.FillStyle = OblaLio.FillStyle.Transparent;
        }

        /// <summary>
        /// Overlay with no alpha and no fill style, for the color overrides set on it afterwards.
        /// </summary>
        public OverlayAppearance()
        {
        }

        /// <summary>
        /// The overlay's rank; Normal unless given.
        /// </summary>
        public readonly OverlayPriority Priority;

        /// <summary>
        /// Overlay with no alpha and no fill style at the given priority, for the color overrides
        /// set on it afterwards.
        /// </summary>
        public OverlayAppearance(OverlayPriority priority)
        {
            this.Priority = priority;
        }

        /// <summary>
        /// Overlay with the given fill style, color and visibility (null leaves each unchanged), shown
        /// through the given body display, as a ghost if ghost is set.
        /// </summary>
        public OverlayAppearance(FillStyle? fillStyle, Color? color, bool? isVisible = null, IBodyDisplay bodyDisplay = null, bool ghost = false)
        {
            this.FillStyle = fillStyle;
            this.Color = color;
            this.IsVisible = isVisible;
            this.BodyDisplay = bodyDisplay;
            this.Ghost = ghost;
        }

        /// <summary>
        /// Overlay with the given fill style only (no color, visibility unchanged).
        /// </summary>
        public OverlayAppearance(FillStyle fillStyle)
            : this(fillStyle, null)
        {
        }



        /// <summary>
        /// Whether this overlay has a color.
        /// </summary>
        public bool HasColor
        {
            get
            {
                // Alpha of zero or more counts as a color even when Color is null, so an
                // alpha-only overlay reports HasColor.
                return this.Color != null || Alpha >= 0;
            }
        }

        /// <summary>
        /// The map of objects to colors that override the display color of individual objects.
        /// </summary>
        public ColorOverrideTable ColorOverrides
        {
            get
            {
                // Null until one of the SetColorOverrides overloads runs, so callers must check
                // before looking up colors.
                return colorOverrideTable;
            }
        }

        /// <summary>
        /// Sets a map of Object -> Color pairs that override the display color of individual objects
        /// </summary>
        /// <param name="colorOverrides">the map to use</param>
        /// <param name="meshingOverride"> TRUE if objects can't have TRUE overrides just for better display</param>
        public void SetColorOverrides(IDictionary<object, ColorOverride> colorOverrides, bool meshingOverride = false)
        {
            // The table keeps the caller's dictionary rather than a copy, so later changes to it
            // show through.
            colorOverrideTable = new ColorOverrideTable(colorOverrides, meshingOverride);
        }

        /// <summary>
        /// Sets a map of Object -> Color pairs that override the display color of individual objects
        /// </summary>
        /// <param name="colorOverrides">the map to use</param>
        public void SetColorOverrides(IDictionary<object, System.Drawing.Color> colorOverrides)
        {
            // Each plain color becomes a ColorOverride with CanSuppress left at true and
            // MeshingOverride false.
            var overrides = new Dictionary<object, ColorOverride>();
            foreach (var pair in colorOverrides)
            {
                // Add throws on duplicate keys, but those cannot come from a source dictionary.
                overrides.Add(pair.Key, new ColorOverride { Color = pair.Value });
            }
            colorOverrideTable = new ColorOverrideTable(overrides, false);
        }

        /// <summary>
        /// Appearance Override Table for specific objects.
        /// </summary>
        public class ColorOverrideTable
        {
            public readonly IDictionary<object, ColorOverride> ObjectsToColorsMap;
            public readonly bool MeshingOverride;

            internal ColorOverrideTable(IDictionary<object, ColorOverride> objectsToColorsMap, bool meshingOverride)
            {
                ObjectsToColorsMap = objectsToColorsMap;
                MeshingOverride = meshingOverride;
            }

            /// <summary>
            /// Looks up the override color of an object.
            /// </summary>
            /// <returns>Whether or not the pair was found</returns>
            public bool TryGetColor(object obj, out System.Drawing.Color color)
            {
                ColorOverride colorOverride;
                if (ObjectsToColorsMap.TryGetValue(obj, out colorOverride))
                {
                    color = colorOverride.Color;
                    return true;
                }
                // On a miss the out color is filled by the shared failure helper and false is
                // returned.
                return OblaLio.TryGetHelper.Failed(out color);
            }

            /// <summary>
            /// Looks up the color override of an object.
            /// </summary>
            /// <returns>Whether or not the pair was found</returns>
            public bool TryGetColorOverride(object obj, out ColorOverride colorOverride)
            {
                return ObjectsToColorsMap.TryGetValue(obj, out colorOverride);
            }
        }

        /// <summary>
        /// Color Override Class
        /// </summary>
        public class ColorOverride
        {
            /// <summary>
            /// Starts true for every override, including those built from plain colors.
            /// </summary>
            public bool CanSuppress = true;

            public Color Color;
        }
    }
}
