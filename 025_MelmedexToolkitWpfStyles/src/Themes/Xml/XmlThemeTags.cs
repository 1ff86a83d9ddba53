/*
 * Two attached properties tag brushes with where their value comes from: Reference holds a
 * ComponentResourceKey and ImageReference holds a string key. Both default to null, which the
 * IsReference and IsImageReference checks treat as an untagged brush.
 */
using System;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeTags
    {
        public static readonly DependencyProperty ReferenceProperty =
            DependencyProperty.RegisterAttached("Reference",
                typeof(ComponentResourceKey), typeof(XmlThemeTags),
                new FrameworkPropertyMetadata { PropertyChangedCallback = null });

        /// <summary>
        /// Unlike the other accessors, this is declared as an extension method, so it can also be
        /// called as obj.GetReference().
        /// </summary>
        public static ComponentResourceKey GetReference(this DependencyObject obj)
        {
            return (ComponentResourceKey)obj.GetValue(ReferenceProperty);
        }

        public static void SetReference(DependencyObject obj, ComponentResourceKey value)
        {
            obj.SetValue(ReferenceProperty, value);
        }

        public static readonly DependencyProperty ImageReferenceProperty =
            DependencyProperty.RegisterAttached("ImageReference",
                typeof(String), typeof(XmlThemeTags),
                new FrameworkPropertyMetadata { PropertyChangedCallback = null });

        public static string GetImageReference(DependencyObject obj)
        {
            return (string)obj.GetValue(ImageReferenceProperty);
        }

        public static void SetImageReference(DependencyObject obj, string value)
        {
            obj.SetValue(ImageReferenceProperty, value);
        }
    }
}
