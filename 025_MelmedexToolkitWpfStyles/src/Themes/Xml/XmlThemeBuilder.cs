/*
 * Turns the resources that a WPF element resolves for a fixed set of component keys into an
 * XmlTheme of fonts, colors, brushes, thicknesses, lengths and corner radii. Build creates the
 * theme and fills each section in turn. Each section collects key/value pairs through GetKeys,
 * optionally filters them against a base resource dictionary, sorts them by resource id and maps
 * them into the matching XML entry type. The element, key list and base dictionary are fixed at
 * construction and shared by every Build call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Common.Themes.Xml;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public class XmlThemeBuilder
    {
        /// <summary>
        /// Source of the current values; every key in _keys is resolved against this element's
        /// resource lookup.
        /// </summary>
        private readonly FrameworkElement _element;
        private readonly IEnumerable<ComponentResourceKey> _keys;
        private readonly ResourceDictionary _baseTheme;
        /// <summary>
        /// Wraps the base dictionary in a standalone element so FindResource can be used to read
        /// base values the same way as current ones.
        /// </summary>
        private readonly FrameworkElement _baseThemeElement;

        public XmlThemeBuilder(FrameworkElement element, IEnumerable<ComponentResourceKey> keys) : this(element, keys, null)
        {
        }

        public XmlThemeBuilder(FrameworkElement element, IEnumerable<ComponentResourceKey> keys, ResourceDictionary baseTheme)
        {
            _element = element;
            _baseTheme = baseTheme;
            _baseThemeElement = new FrameworkElement { Resources = baseTheme };
            _keys = keys;
        }

        /// <summary>
        /// The theme key comes from ToString here, but each entry key below is a direct string
        /// cast, so entry ResourceIds must be strings or the cast throws.
        /// </summary>
        private void PopulateTheme(XmlTheme theme, ComponentResourceKey key, bool includeUnmodified)
        {
            theme.key = key.ResourceId.ToString();
            PopulateFonts(theme, includeUnmodified);
            PopulateColors(theme, includeUnmodified);
            PopulateBrushes(theme, includeUnmodified);
            PopulateThicknesses(theme, includeUnmodified);
            PopulateLengths(theme, includeUnmodified);
            PopulateCorners(theme, includeUnmodified);
        }

        private void PopulateFonts(XmlTheme theme, bool includeUnmodified)
        {
            // Sorting by resource id makes the output order depend only on the keys, not on the
            // order of _keys.
            theme.fonts = GetModifiedKeys<FontFamily>(includeUnmodified)
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                {
                    var b = new XmlThemeFont { key = (string) k.Key.ResourceId };
                    b.SetFontFamily(k.Value);
                    return b;
                })
                .ToArray();
        }

        private void PopulateCorners(XmlTheme theme, bool includeUnmodified)
        {
            theme.corners = GetModifiedKeys<CornerRadius>(includeUnmodified)
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                {
                    var b = new XmlThemeCorner { key = (string) k.Key.ResourceId };
                    b.SetCornerRadius(k.Value);
                    return b;
                })
                .ToArray();
        }

        private void PopulateLengths(XmlTheme theme, bool includeUnmodified)
        {
            theme.lengths = GetModifiedKeys<double>(includeUnmodified)
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                {
                    var b = new XmlThemeLength { key = (string) k.Key.ResourceId };
                    b.SetLength(k.Value);
                    return b;
                })
                .ToArray();
        }

        private void PopulateThicknesses(XmlTheme theme, bool includeUnmodified)
        {
            theme.thicknesses = GetModifiedKeys<Thickness>(includeUnmodified)
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                {
                    var b = new XmlThemeThickness { key = (string) k.Key.ResourceId };
                    b.SetThickness(k.Value);
                    return b;
                })
                .ToArray();
        }

        private void PopulateBrushes(XmlTheme theme, bool includeUnmodified)
        {
            // Same pipeline as the other sections, except brushes use their own comparison and are
            // filtered after mapping.
            theme.brushes = GetModifiedBrushKeys(includeUnmodified)
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                {
                    var b = new XmlThemeBrush { key = (string) k.Key.ResourceId };
                    b.SetBrush(k.Value);
                    return b;
                })
                .Where(b => b.GetBrush(_keys) != null)
                .ToArray();
        }

        private void PopulateColors(XmlTheme theme, bool includeUnmodified)
        {
            theme.colors = GetModifiedKeys<Color>(includeUnmodified)
                .OrderBy(kv => kv.Key.ResourceId.ToString())
                .Select(k =>
                {
                    var b = new XmlThemeColor { key = (string) k.Key.ResourceId };
                    b.SetColor(k.Value);
                    return b;
                })
                .ToArray();
        }

        /// <summary>
        /// With no base theme every resolved value is returned, whatever includeUnmodified says.
        /// Otherwise a value is kept when includeUnmodified is set or when it is not Equals to the
        /// base value for the same key.
        /// </summary>
        private Dictionary<ComponentResourceKey, T> GetModifiedKeys<T>(bool includeUnmodified)
        {
            var d = GetKeys<T>();
            if (_baseTheme is null)
            {
                return d;
            }

            // FindResource throws if the base lookup cannot resolve a key, so every key that
            // resolves on _element must also resolve on the base element.
            return d.Where(kv => includeUnmodified || !kv.Value.Equals(_baseThemeElement.FindResource(kv.Key)))
                .ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        private Dictionary<ComponentResourceKey, Brush> GetModifiedBrushKeys(bool includeUnmodified)
        {
            var d = GetKeys<Brush>();
            if (_baseTheme is null)
            {
                return d;
            }

            // A brush is kept when includeUnmodified is set or when IsBrushModified returns false
            // against the base brush.
            return d.Where(kv => includeUnmodified || !IsBrushModified(kv.Value, (Brush) _baseThemeElement.FindResource(kv.Key)))
                .ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        /// <summary>
        /// Returns true only when both brushes have the same kind and match. Two solid brushes
        /// match when both are references with equal ResourceIds, or when neither is a reference
        /// and their colors are equal. Two linear or radial gradients match on geometry and stops.
        /// Any other pair returns false, for example a referencing solid brush against a plain one.
        /// </summary>
        private bool IsBrushModified(Brush value1, Brush value2)
        {
            if (value1 is SolidColorBrush scb1 && value2 is SolidColorBrush scb2)
            {
                var reference1 = scb1.IsReference();
                var reference2 = scb2.IsReference();
                if (reference1 && reference2)
                {
                    return scb1.GetReference().ResourceId == scb2.GetReference().ResourceId;
                }
                else if (!reference1 && !reference2)
                {
                    return scb1.Color == scb2.Color;
                }
            }

            if (value1 is LinearGradientBrush lgb1 && value2 is LinearGradientBrush lgb2)
            {
                // Stops are sorted by offset before comparing, so stops listed as offsets 1,0 and
                // 0,1 with the same colors at each offset still match.
                if (lgb1.StartPoint.X.IsEqualTo(lgb2.StartPoint.X)
                    && lgb1.StartPoint.Y.IsEqualTo(lgb2.StartPoint.Y)
                    && lgb1.EndPoint.X.IsEqualTo(lgb2.EndPoint.X)
                    && lgb1.EndPoint.Y.IsEqualTo(lgb2.EndPoint.Y)
                    && lgb1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset).SequenceEqual(lgb2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset))
                    && lgb1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color).SequenceEqual(lgb2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color)))
                {
                    return true;
                }
            }

            if (value1 is RadialGradientBrush rgb1 && value2 is RadialGradientBrush rgb2)
            {
                // Besides the stops, the radial comparison checks only Center, RadiusX and
                // RadiusY.
                if (rgb1.Center.X.IsEqualTo(rgb2.Center.X))
                {
                    if (rgb1.Center.Y.IsEqualTo(rgb2.Center.Y)
                        && rgb1.RadiusX.IsEqualTo(rgb2.RadiusX)
                        && rgb1.RadiusY.IsEqualTo(rgb2.RadiusY))
                    {
                        if (rgb1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset).SequenceEqual(rgb2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Offset))
                        && rgb1.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color).SequenceEqual(rgb2.GradientStops.OrderBy(s => s.Offset).Select(s => s.Color)))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// TryFindResource yields null for a missing key, and null fails the "is T" test, so
        /// unresolved keys and keys of another type are skipped. ToDictionary throws if _keys
        /// repeats a key that passes the filter.
        /// </summary>
        private Dictionary<ComponentResourceKey, T> GetKeys<T>()
        {
            return _keys.Where(k => _element.TryFindResource(k) is T)
                .ToDictionary(k => k, k => (T) _element.FindResource(k));
        }

        /// <summary>
        /// By default only values that differ from the base theme are written.
        /// </summary>
        public XmlTheme Build(ComponentResourceKey key) => Build(key, false);

        public XmlTheme Build(ComponentResourceKey key, bool includeUnmodified)
        {
            var theme = new XmlTheme();
            PopulateTheme(theme, key, includeUnmodified);
            return theme;
        }
    }
}
