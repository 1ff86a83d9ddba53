/*
 * Builds an XmlTheme snapshot from the resources that an element currently resolves for a fixed
 * set of ComponentResourceKeys. Build sets the theme key, then fills one sorted array for each
 * value kind (fonts, colors, brushes, thicknesses, lengths, corner radii). Each array is filled by
 * looking every key up on the element and keeping those whose value has that kind. When a base
 * theme dictionary is given, entries whose value matches the base theme's value for the same key
 * are dropped, so the result holds only the differences. Without a base theme, no entry is dropped
 * at that step, and the builder keeps no state between Build calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Themes.Xml
{
    /// <summary>
    /// A class to build an Xml theme.
    /// </summary>
    public class XmlThemeBuilder
    {
        /// <summary>
        /// Element whose resource lookup supplies the current values; lookups use FindResource, so
        /// they follow its normal resource search rather than reading one dictionary.
        /// </summary>
        private readonly FrameworkElement _element;
        /// <summary>
        /// Candidate keys; only these are ever exported, and each must occur once, or the
        /// ToDictionary call in GetKeys throws on the duplicate.
        /// </summary>
        private readonly IEnumerable<ComponentResourceKey> _keys;
        /// <summary>
        /// Optional; when null, GetModifiedKeys and GetModifiedBrushKeys return every key found on
        /// _element.
        /// </summary>
        private readonly ResourceDictionary _baseTheme;
        private readonly FrameworkElement _baseThemeElement;

        /// <summary>
        /// Create a new Xml theme builder.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="keys"></param>
        public XmlThemeBuilder(FrameworkElement element, IEnumerable<ComponentResourceKey> keys)
            : this(element, keys, null)
        {
        }

        /// <summary>
        /// Create a new Xml theme builder.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="keys"></param>
        /// <param name="baseTheme"></param>
        public XmlThemeBuilder(FrameworkElement element, IEnumerable<ComponentResourceKey> keys, ResourceDictionary baseTheme)
        {
            _element = element;
            _baseTheme = baseTheme;
            // Wraps the base dictionary in a detached element so its values can be looked up with
            // FindResource, as on _element; it is created even when baseTheme is null but is only
            // read when _baseTheme is not null.
            _baseThemeElement = new FrameworkElement()
            {
                Resources = baseTheme
            };

            _keys = keys;
        }

        private void PopulateTheme(XmlTheme theme, ComponentResourceKey key)
        {
            // The ResourceId text becomes the theme's key; the Populate steps that follow each
            // write their own array and do not depend on one another.
            theme.key = key.ResourceId.ToString();
            PopulateFonts(theme);
            PopulateColors(theme);
            PopulateBrushes(theme);
            PopulateThicknesses(theme);
            PopulateLengths(theme);
            PopulateCorners(theme);
        }

        private void PopulateFonts(XmlTheme theme)
        {
            // Sorting by the text of the resource id keeps the array order stable across builds;
            // the (string) cast requires the ResourceId of every matching key to be a string.
            theme.fonts = GetModifiedKeys<FontFamily>()
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k => new XmlThemeFont() { key = (string)k.Key.ResourceId, FontFamily = k.Value })
                .ToArray();
        }

        private void PopulateCorners(XmlTheme theme)
        {
            theme.corners = GetModifiedKeys<CornerRadius>()
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k => new XmlThemeCorner() { key = (string)k.Key.ResourceId, CornerRadius = k.Value })
                .ToArray();
        }

        private void PopulateLengths(XmlTheme theme)
        {
            // Any resource whose value is a double lands here, so every numeric resource among the
            // keys is exported as a length.
            theme.lengths = GetModifiedKeys<double>()
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k => new XmlThemeLength() { key = (string)k.Key.ResourceId, Length = k.Value })
                .ToArray();
        }

        private void PopulateThicknesses(XmlTheme theme)
        {
            theme.thicknesses = GetModifiedKeys<Thickness>()
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k => new XmlThemeThickness() { key = (string)k.Key.ResourceId, Thickness = k.Value })
                .ToArray();
        }

        private void PopulateBrushes(XmlTheme theme)
        {
            // Each brush is converted into an XmlThemeBrush through SetBrush and then converted
            // back with GetBrush against the known keys; entries for which that round trip yields
            // null are left out of the theme.
            theme.brushes = GetModifiedBrushKeys()
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                 {
                     XmlThemeBrush b = new XmlThemeBrush()
                     {
                         key = (string)k.Key.ResourceId,
                     };

                     b.SetBrush(k.Value);

                     return b;
                 })
                .Where(b => b.GetBrush(_keys) != null)
                .ToArray();
        }

        private void PopulateColors(XmlTheme theme)
        {
            theme.colors = GetModifiedKeys<Color>()
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k => new XmlThemeColor() { key = (string)k.Key.ResourceId, Color = k.Value })
                .ToArray();
        }

        /// <summary>
        /// Find the keys that have a value that is different from the base theme.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private Dictionary<ComponentResourceKey, T> GetModifiedKeys<T>()
        {
            var dict = GetKeys<T>();

            if (_baseTheme is null)
                return dict;

            // Equals compares the boxed value with the base theme's value for the same key; for
            // example, a Thickness of 1,2,1,2 in both is dropped, while a length of 4.0 against
            // 5.0 is kept. FindResource throws when a key is absent from the base element, so
            // every key found here must also exist in the base theme.
            return dict.Where(kv => !(kv.Value.Equals(_baseThemeElement.FindResource(kv.Key))))
                       .ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        /// <summary>
        /// Find the keys that have a value that is different from the base theme.
        /// </summary>
        /// <returns></returns>
        private Dictionary<ComponentResourceKey, Brush> GetModifiedBrushKeys()
        {
            var dict = GetKeys<Brush>();

            if (_baseTheme is null)
                return dict;

            // IsBrushModified returns true when the two brushes match, so the negation keeps the
            // brushes that differ, including pairs of different brush types.
            return dict.Where(kv => !IsBrushModified(kv.Value, (Brush)_baseThemeElement.FindResource(kv.Key))).ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        /// <summary>
        /// Returns true when both brushes are judged equal. Two SolidColorBrushes match when both
        /// carry reference tags with the same ResourceId, or when neither carries one and their
        /// colors are equal; a tagged brush against an untagged one falls through and yields false.
        /// Gradient brushes match when their geometry agrees under IsEqualTo and their stops agree.
        /// Any other pairing returns false.
        /// </summary>
        private bool IsBrushModified(Brush value1, Brush value2)
        {
            if (value1 is SolidColorBrush s1 && value2 is SolidColorBrush s2)
            {
                bool isReference1 = XmlThemeReference.IsReference(s1);
                bool isReference2 = XmlThemeReference.IsReference(s2);

                if (isReference1 && isReference2)
                    return XmlThemeTags.GetReference(s1).ResourceId == XmlThemeTags.GetReference(s2).ResourceId;
                else if (!isReference1 && !isReference2)
                    return s1.Color == s2.Color;
            }

            if (value1 is LinearGradientBrush l1 && value2 is LinearGradientBrush l2)
            {
                if (l1.StartPoint.X.IsEqualTo(l2.StartPoint.X) &&
                    l1.StartPoint.Y.IsEqualTo(l2.StartPoint.Y) &&
                    l1.EndPoint.X.IsEqualTo(l2.EndPoint.X) &&
                    l1.EndPoint.Y.IsEqualTo(l2.EndPoint.Y))
                {
                    // Ordering both stop lists by offset first makes stops declared in a different
                    // order compare equal; for example, stops (1, Red),(0, Blue) match (0,
                    // Blue),(1, Red).
                    if (l1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset).SequenceEqual(l2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset)) &&
                        l1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color).SequenceEqual(l2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color)))
                    {
                        return true;
                    }
                }

                return false;
            }

            if (value1 is RadialGradientBrush r1 && value2 is RadialGradientBrush r2)
            {
                // Only Center and the two radii are compared here; GradientOrigin and other brush
                // properties take no part.
                if (r1.Center.X.IsEqualTo(r2.Center.X) &&
                    r1.Center.Y.IsEqualTo(r2.Center.Y) &&
                    r1.RadiusX.IsEqualTo(r2.RadiusX) &&
                    r1.RadiusY.IsEqualTo(r2.RadiusY))
                {
                    if (r1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset).SequenceEqual(r2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset)) &&
                        r1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color).SequenceEqual(r2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color)))
                    {
                        return true;
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Get the resource keys that attain the given type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private Dictionary<ComponentResourceKey, T> GetKeys<T>()
        {
            // TryFindResource drops keys that do not resolve or resolve to another type, since a
            // null result is not T; FindResource then reads the value a second time for the keys
            // that are kept.
            return _keys.Where(k => _element.TryFindResource(k) is T)
                .ToDictionary(k => k, k => (T)_element.FindResource(k));
        }

        /// <summary>
        /// Build a theme.
        /// </summary>
        /// <returns></returns>
        public XmlTheme Build(ComponentResourceKey key)
        {
            // A new XmlTheme is created on each call, so themes returned by separate builds share
            // no arrays.
            XmlTheme theme = new XmlTheme();
            PopulateTheme(theme, key);
            return theme;
        }
    }
}
