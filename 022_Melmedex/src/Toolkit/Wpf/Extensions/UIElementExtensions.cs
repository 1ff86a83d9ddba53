namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// <see cref="UIElement"/> extensions.
    /// </summary>
    public static class UIElementExtensions
    {
        /// <summary>
        /// Clears all adorners from <paramref name="element"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> from which the adorners are to be cleared.</param>
        public static void ClearAdorners(this UIElement element)
        {
            ClearAdorners(element, true);
        }

        /// <summary>
        /// Clears all adorners from <paramref name="element"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> from which the adorners are to be cleared.</param>
        /// <param name="dispose">Bool for whether or not to dispose the adorners.</param>
        public static void ClearAdorners(this UIElement element, bool dispose)
        {
            // There is no adorner layer until the element sits under an adorner decorator in the
            // visual tree. GetAdorners returns null when the element has none. In either case
            // nothing happens.
            var layer = AdornerLayer.GetAdornerLayer(element);
            var adorners = layer?.GetAdorners(element);
            if (adorners != null)
            {
                foreach (var a in adorners)
                {
                    layer.Remove(a);
                    // Each adorner is removed from the layer before it is disposed, and only
                    // adorners that implement IDisposable are disposed.
                    if (dispose && a is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Clears all existing adorners from <paramref name="element"/> and set new ones.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> from which the adorners are set.</param>
        /// <param name="value"><see cref="Adorner"/> object to be set.</param>
        public static void SetAdorner(this UIElement element, Adorner value)
        {
            // The previous adorners are disposed. If the element has no adorner layer, value is
            // not added and no error is raised.
            ClearAdorners(element);
            AdornerLayer.GetAdornerLayer(element)?.Add(value);
        }
    }
}
