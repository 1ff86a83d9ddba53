/*
 * Applies an XmlTheme to a ResourceDictionary by overwriting entries whose keys are among a known
 * set. Read walks the theme's colors, brushes, thicknesses, lengths, corner radii and fonts in
 * that order. For each item it looks for a known key whose ResourceId equals the item's key and
 * whose current value has the same kind. If it finds one, it writes the new value under that key;
 * otherwise it records a line of text. Those lines become Output when Read ends, replacing the
 * text of any earlier Read, and a null array for a kind skips that kind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Themes.Xml
{
    /// <summary>
    /// Provides functions to populate resource dictionaries from Xml themes.
    /// </summary>
    public class XmlThemeReader
    {
        /// <summary>
        /// Modified in place; entries are replaced but never removed.
        /// </summary>
        private readonly ResourceDictionary _resources;
        private readonly IEnumerable<ComponentResourceKey> _keys;
        private readonly FrameworkElement _element;
        /// <summary>
        /// Null until the first Read.
        /// </summary>
        private string _output;

        /// <summary>
        /// Create a new Xml theme reader.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="keys"></param>
        public XmlThemeReader(ResourceDictionary resources, IEnumerable<ComponentResourceKey> keys)
        {
            _resources = resources;
            _keys = keys;
            _element = new FrameworkElement();
            // Merging the dictionary into a private element lets GetKey use TryFindResource to
            // check what kind of value a key holds now; because the same instance is merged, later
            // writes to _resources are visible through it.
            _element.Resources.MergedDictionaries.Add(_resources);
        }

        /// <summary>
        /// The resources being modified.
        /// </summary>
        public ResourceDictionary Resources => _resources;

        /// <summary>
        /// Any output captured while reading the theme data. Any mismatches between
        /// the resource dictionary and Xml theme data will be included here.
        /// </summary>
        public string Output => _output;

        private void SetColors(XmlTheme theme, StringBuilder output)
        {
            if (theme.colors == null)
                return;

            foreach (XmlThemeColor data in theme.colors)
            {
                // Only a key whose current value is already a Color qualifies, so an id that
                // exists only as a Brush is reported as unmatched here.
                ComponentResourceKey key = GetKey<Color>(data.key);

                if (key != null)
                    _resources[key] = data.Color;
                else
                    output.AppendLine($"No mathcing resource could be found for Color with Id: {data.key}");
            }
        }

        private void SetBrushes(XmlTheme theme, StringBuilder output)
        {
            // Written on every Read and before the null check, so the dictionary gains this entry
            // even when the theme has no brushes; repeated reads overwrite the same key.
            _resources[new ComponentResourceKey(typeof(XmlThemeReader), "DictionaryIsThemeDummyKey")] = new SolidColorBrush();

            if (theme.brushes == null)
                return;

            foreach (XmlThemeBrush data in theme.brushes)
            {
                ComponentResourceKey key = GetKey<Brush>(data.key);

                // The stored value is whatever GetBrush produces from the item when given the
                // known keys.
                if (key != null)
                    _resources[key] = data.GetBrush(_keys);
                else
                    output.AppendLine($"No mathcing resource could be found for Brush with Id: {data.key}");
            }
        }

        private void SetThicknesses(XmlTheme theme, StringBuilder output)
        {
            if (theme.thicknesses == null)
                return;

            foreach (XmlThemeThickness data in theme.thicknesses)
            {
                ComponentResourceKey key = GetKey<Thickness>(data.key);

                if (key != null)
                    _resources[key] = data.Thickness;
                else
                    output.AppendLine($"No mathcing resource could be found for Thickness with Id: {data.key}");
            }
        }

        private void SetLengths(XmlTheme theme, StringBuilder output)
        {
            if (theme.lengths == null)
                return;

            foreach (XmlThemeLength data in theme.lengths)
            {
                // Only resources already holding a double qualify, matching how the builder
                // exports lengths.
                ComponentResourceKey key = GetKey<double>(data.key);

                if (key != null)
                    _resources[key] = data.Length;
                else
                    output.AppendLine($"No mathcing resource could be found for length with Id: {data.key}");
            }
        }

        private void SetCorners(XmlTheme theme, StringBuilder output)
        {
            if (theme.corners == null)
                return;

            foreach (XmlThemeCorner data in theme.corners)
            {
                ComponentResourceKey key = GetKey<CornerRadius>(data.key);

                if (key != null)
                    _resources[key] = data.CornerRadius;
                else
                    output.AppendLine($"No mathcing resource could be found for CornerRadius with Id: {data.key}");
            }
        }

        private void SetFonts(XmlTheme theme, StringBuilder output)
        {
            if (theme.fonts == null)
                return;

            foreach (XmlThemeFont data in theme.fonts)
            {
                ComponentResourceKey key = GetKey<FontFamily>(data.key);

                if (key != null)
                    _resources[key] = data.FontFamily;
                else
                    output.AppendLine($"No mathcing resource could be found for FontFamily with Id: {data.key}");
            }
        }

        private ComponentResourceKey GetKey<T>(string id)
        {
            // ResourceId.Equals(id) compares as object, so only keys with a string id equal to id
            // can match. When several keys share the id, the first one of the right kind wins, and
            // null is returned when none matches.
            return _keys.FirstOrDefault(k => k.ResourceId.Equals(id) && _element.TryFindResource(k) is T);
        }

        /// <summary>
        /// Read the theme and update the resources.
        /// </summary>
        /// <param name="theme"></param>
        public void Read(XmlTheme theme)
        {
            // The theme must not be null. Every step appends to this one builder, so Output lists
            // misses in the order of the calls below, and it is empty when every item found a key.
            StringBuilder builder = new StringBuilder();
            SetColors(theme, builder);
            SetBrushes(theme, builder);
            SetThicknesses(theme, builder);
            SetLengths(theme, builder);
            SetCorners(theme, builder);
            SetFonts(theme, builder);
            _output = builder.ToString();
        }
    }
}
