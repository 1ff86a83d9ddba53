/*
 * Applies the values of an XmlTheme to an existing resource dictionary and records the entries it
 * could not place. The constructor merges the dictionary into a private FrameworkElement so
 * TryFindResource can see each key's current value. For each entry's id, GetKey picks the first
 * known key whose current resource has the expected type. Read runs the six setters in a fixed
 * order (colors, brushes, thicknesses, lengths, corners, fonts), writes matches straight into the
 * caller's dictionary and collects one message line per unmatched entry into Output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public class XmlThemeReader
    {
        /// <summary>
        /// This is the dictionary passed in, so assignments through Resources change it in place.
        /// </summary>
        readonly ResourceDictionary _resources;
        readonly IEnumerable<ComponentResourceKey> _keys;
        readonly FrameworkElement _element;

        /// <summary>
        /// Message text from the last Read; null until Read has run.
        /// </summary>
        string _output;

        public XmlThemeReader(ResourceDictionary resources, IEnumerable<ComponentResourceKey> keys)
        {
            _resources = resources;
            _keys = keys;
            // This element serves only as a lookup scope for GetKey.
            _element = new FrameworkElement();

            _element.Resources.MergedDictionaries.Add(_resources);
        }

        public ResourceDictionary Resources
        {
            get { return _resources; }
        }

        public string Output
        {
            get { return _output; }
        }

        void SetColors(XmlTheme theme, StringBuilder output)
        {
            if (theme.colors == null)
            {
                return;
            }

            foreach (var item in theme.colors)
            {
                var key = GetKey<Color>(item.key);

                if (key != null)
                {
                    Resources[key] = item.GetColor();
                    continue;
                }

                // An unmatched entry is reported and skipped, and processing continues with the
                // next one.
                output.AppendLine(string.Format("No matching resource could be found for Color with Id: {0}", item.key));
            }
        }

        void SetBrushes(XmlTheme theme, StringBuilder output)
        {
            // This entry is written on every call, before the null check, so the dictionary gains
            // it even when the theme has no brushes.
            Resources[new ComponentResourceKey(typeof(XmlThemeReader), "DictionaryIsThemeDummyKey")] = new SolidColorBrush();

            if (theme.brushes == null)
            {
                return;
            }

            foreach (var item in theme.brushes)
            {
                var key = GetKey<Brush>(item.key);

                if (key != null)
                {
                    Resources[key] = item.GetBrush(_keys);
                    continue;
                }

                output.AppendLine(string.Format("No matching resource could be found for Brush with Id: {0}", item.key));
            }
        }

        void SetThicknesses(XmlTheme theme, StringBuilder output)
        {
            if (theme.thicknesses == null)
            {
                return;
            }

            foreach (var item in theme.thicknesses)
            {
                var key = GetKey<Thickness>(item.key);

                if (key != null)
                {
                    Resources[key] = item.GetThickness();
                    continue;
                }

                output.AppendLine(string.Format("No matching resource could be found for Thickness with Id: {0}", item.key));
            }
        }

        void SetLengths(XmlTheme theme, StringBuilder output)
        {
            if (theme.lengths == null)
            {
                return;
            }

            foreach (var item in theme.lengths)
            {
                var key = GetKey<double>(item.key);

                if (key != null)
                {
                    // Lengths match only keys whose current resource is a boxed double.
                    Resources[key] = item.GetLength();
                    continue;
                }

                output.AppendLine(string.Format("No matching resource could be found for length with Id: {0}", item.key));
            }
        }

        void SetCorners(XmlTheme theme, StringBuilder output)
        {
            if (theme.corners == null)
            {
                return;
            }

            foreach (var item in theme.corners)
            {
                var key = GetKey<CornerRadius>(item.key);

                if (key != null)
                {
                    Resources[key] = item.GetCornerRadius();
                    continue;
                }

                output.AppendLine(string.Format("No matching resource could be found for CornerRadius with Id: {0}", item.key));
            }
        }

        void SetFonts(XmlTheme theme, StringBuilder output)
        {
            if (theme.fonts == null)
            {
                return;
            }

            foreach (var item in theme.fonts)
            {
                var key = GetKey<FontFamily>(item.key);

                if (key != null)
                {
                    Resources[key] = item.GetFontFamily();
                    continue;
                }

                output.AppendLine(string.Format("No matching resource could be found for FontFamily with Id: {0}", item.key));
            }
        }

        ComponentResourceKey GetKey<T>(string id)
        {
            // An id matches only a key whose current value has type T. For example, an id naming a
            // key that now holds a SolidColorBrush is found by GetKey<Brush> but not by
            // GetKey<Color>. A key with no resource never matches, because TryFindResource then
            // returns null.
            return _keys.FirstOrDefault(k => k.ResourceId.Equals(id) && _element.TryFindResource(k) is T);
        }

        public void Read(XmlTheme theme)
        {
            var output = new StringBuilder();

            SetColors(theme, output);
            SetBrushes(theme, output);
            SetThicknesses(theme, output);
            SetLengths(theme, output);
            SetCorners(theme, output);
            SetFonts(theme, output);

            // Output is replaced, not appended, on each call.
            _output = output.ToString();
        }
    }
}
