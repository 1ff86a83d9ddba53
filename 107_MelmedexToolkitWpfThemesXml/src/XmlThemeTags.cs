using System.Windows;

namespace Melmedex.Toolkit.Wpf.Themes.Xml
{
    /// <summary>
    /// Provides the dependency properties used for Xml theming.
    /// </summary>
    public static class XmlThemeTags
    {
        /// <summary>
        /// Idnetifies the reference key for a brush.
        /// </summary>
        public static readonly DependencyProperty ReferenceProperty =
            DependencyProperty.RegisterAttached("Reference", typeof(ComponentResourceKey), typeof(XmlThemeTags), new PropertyMetadata());

        /// <summary>
        /// Get the current reference key.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ComponentResourceKey GetReference(DependencyObject obj)
        {
            // Returns null when no reference has been set on the object.
            return (ComponentResourceKey)obj.GetValue(ReferenceProperty);
        }

        /// <summary>
        /// Set the reference key.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetReference(DependencyObject obj, ComponentResourceKey value)
        {
            obj.SetValue(ReferenceProperty, value);
        }
    }
}
