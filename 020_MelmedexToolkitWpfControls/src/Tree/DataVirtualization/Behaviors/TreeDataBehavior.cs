/*
 * Keeps one behavior object of type T for each ItemsControl and drives it through the attached
 * Source property. A non-null Source creates the behavior if needed and initializes it with that
 * source, while null disposes and drops it. Loaded and Unloaded handlers dispose the behavior when
 * the tree leaves the visual tree and rebuild it when the tree returns with Source still set.
 * Derived classes reach a tree's behavior through GetBehavior, and TreeDataBehaviorBase adds an
 * inherited item template property shared by every T.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors
{
    /// <summary>
    /// Statics belong to each closed generic type, so every T has its own map and its own
    /// registration of Source.
    /// </summary>
    public class TreeDataBehavior<T> : TreeDataBehaviorBase where T : IDataBehavior, new()
    {
        /// <summary>
        /// Keyed by strong reference: a tree stays in the map until its Source is set back to null
        /// or the tree is unloaded; it is added again when the tree is loaded with a Source set.
        /// </summary>
        private static readonly Dictionary<ItemsControl, T> _behavior = new Dictionary<ItemsControl, T>();

        

        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(object), typeof(TreeDataBehavior<T>), new FrameworkPropertyMetadata(null, SourcePropertyChanged));

        public static object GetSource(DependencyObject obj)
        {
            return obj.GetValue(SourceProperty);
        }

  

        public static void SetSource(DependencyObject obj, object value)
        {
            obj.SetValue(SourceProperty, value);
        }

        private static void SourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            ItemsControl tree = d as ItemsControl;
            if (tree != null)
            {
                object source = a.NewValue;
                if (source != null)
                {
                    // A second non-null Source reuses the existing behavior and initializes it
                    // again with the new source, rather than replacing it.
                    if (!_behavior.ContainsKey(tree))
                    {
                        _behavior.Add(tree, Activator.CreateInstance<T>());
                    }
                    // Removing each handler before adding it keeps exactly one Loaded and one
                    // Unloaded subscription however often Source changes.
                    tree.Unloaded -= TreeUnloaded;
                    tree.Unloaded += TreeUnloaded;
                    tree.Loaded -= TreeLoaded;
                    tree.Loaded += TreeLoaded;
                    T behavior = _behavior[tree];
                    behavior.Initialize(tree, source);
                }
                else
                {
                    if (_behavior.ContainsKey(tree))
                    {
                        // Disposed before removal so that its bindings and events are released.
                        _behavior[tree].Dispose();
                        _behavior.Remove(tree);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the behavior of a tree that leaves the visual tree.
        /// </summary>
        private static void TreeUnloaded(object sender, RoutedEventArgs e)
        {
            ItemsControl tree = (ItemsControl)sender;
            T behavior;
            // TryGetValue is used because a tree whose Source was cleared before unloading has no
            // entry.
            if (_behavior.TryGetValue(tree, out behavior))
            {
                behavior.Dispose();
                _behavior.Remove(tree);
            }
        }

        /// <summary>
        /// Recreates the behavior of a tree that returns to the visual tree with a Source set.
        /// </summary>
        private static void TreeLoaded(object sender, RoutedEventArgs e)
        {
            ItemsControl tree = (ItemsControl)sender;
            object source = GetSource(tree);
            // Skips trees that already hold a behavior, such as on the first Loaded after Source
            // was set, so Initialize does not run twice.
            if (source != null && !_behavior.ContainsKey(tree))
            {
                T behavior = Activator.CreateInstance<T>();
                _behavior.Add(tree, behavior);
                behavior.Initialize(tree, source);
            }
        }

        protected static T GetBehavior(ItemsControl tree)
        {
            T value;
            // Returns default(T), which is null when T is a class, for a tree without a behavior;
            // callers guard with ?. for that case.
            _behavior.TryGetValue(tree, out value);
            return value;
        }
    }

    public class TreeDataBehaviorBase
    {
        protected TreeDataBehaviorBase()
        { }

        /// <summary>
        /// Inherits down the element tree and is registered on the non-generic base, so it is a
        /// single property for every T.
        /// </summary>
        public static readonly DependencyProperty SourceItemTemplateProperty = DependencyProperty.RegisterAttached("SourceItemTemplate", typeof(DataTemplate), typeof(TreeDataBehaviorBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static DataTemplate GetSourceItemTemplate(DependencyObject obj)
        {
            return (DataTemplate)obj.GetValue(SourceItemTemplateProperty);
        }

        public static void SetSourceItemTemplate(DependencyObject obj, DataTemplate value)
        {
            obj.SetValue(SourceItemTemplateProperty, value);
        }
    }
}
