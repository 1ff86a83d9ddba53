/*
 * Extension methods turn a reference entry into a SolidColorBrush that follows a
 * ComponentResourceKey. The brush is tagged with that key so SetBrush and IsReference can read it
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeReferenceExtensions
    {
        public static bool IsReference(this SolidColorBrush brush)
        {
            return XmlThemeTags.GetReference(brush) != null;
        }

        public static SolidColorBrush GetBrush(this XmlThemeReference self, IEnumerable<ComponentResourceKey> keys)
        {
            // object.Equals compares the entry's text with each ResourceId; with no match, the
            // method returns null instead of a brush.
            var key = keys.FirstOrDefault(k => object.Equals(self.key, k.ResourceId));

            if (key == null)
            {
                return null;
            }

            var result = new SolidColorBrush();

            XmlThemeTags.SetReference(result, key);
            result.SetDynamicResourceKey(SolidColorBrush.ColorProperty, key);

            return result;
        }

        public static void SetBrush(this XmlThemeReference self, SolidColorBrush value)
        {
            // Expects a brush for which IsReference is true.
            self.key = XmlThemeTags.GetReference(value).ResourceId.ToString();
        }
    }
}
