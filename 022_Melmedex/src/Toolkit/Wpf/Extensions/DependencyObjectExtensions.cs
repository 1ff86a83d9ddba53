namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// <see cref="DependencyObject"/> extensions that search the element tree.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Finds the nearest ancestor of <paramref name="child"/> (not the element itself) that is a
        /// <typeparamref name="T"/> and, when given, matches <paramref name="predicate"/>.
        /// </summary>
        /// <returns>The ancestor, or null when none matches.</returns>
        public static T FindParent<T>(this DependencyObject child, Func<T, bool> predicate = null) where T : class
        {
            var current = GetParent(child);
            while (current != null)
            {
                if (current is T match && (predicate == null || predicate(match)))
                {
                    return match;
                }

                current = GetParent(current);
            }

            return null;
        }

        /// <summary>
        /// Finds the nearest ancestor of <paramref name="child"/> (not the element itself) that is a <typeparamref name="T"/>.
        /// </summary>
        /// <returns>The ancestor, or null when there is none.</returns>
        public static T FindAncestor<T>(this DependencyObject child) where T : class
        {
            return FindParent<T>(child);
        }

        /// <summary>
        /// Finds the nearest descendant of <paramref name="parent"/> in the visual tree (not the element itself)
        /// that is a <typeparamref name="T"/> and, when given, matches <paramref name="predicate"/>; nearer levels
        /// are searched first.
        /// </summary>
        /// <returns>The descendant, or null when none matches.</returns>
        public static T FindChild<T>(this DependencyObject parent, Func<T, bool> predicate = null) where T : class
        {
            if (parent == null)
            {
                return null;
            }

            var queue = new Queue<DependencyObject>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (!(current is Visual) && !(current is Visual3D))
                {
                    continue;
                }

                int count = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; i++)
                {
                    var child = VisualTreeHelper.GetChild(current, i);
                    if (child is T match && (predicate == null || predicate(match)))
                    {
                        return match;
                    }

                    queue.Enqueue(child);
                }
            }

            return null;
        }

        /// <summary>
        /// The visual parent of an element in the visual tree, else its logical parent (content elements,
        /// popup content).
        /// </summary>
        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element == null)
            {
                return null;
            }

            DependencyObject parent = null;
            if (element is Visual || element is Visual3D)
            {
                parent = VisualTreeHelper.GetParent(element);
            }

            return parent ?? LogicalTreeHelper.GetParent(element);
        }

        /// <summary>
        /// Sets <paramref name="property"/> to follow the resource of <paramref name="key"/>, as a
        /// DynamicResource does in XAML; unlike SetResourceReference this works on any dependency object
        /// (a brush as well as an element).
        /// </summary>
        public static void SetDynamicResourceKey(this DependencyObject obj, DependencyProperty property, object key)
        {
            obj.SetValue(property, new DynamicResourceExtension(key).ProvideValue(null));
        }
    }
}
