using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors
{
    public class TreeDataBehavior<T> : TreeDataBehaviorBase where T : IDataBehavior, new()
    {
        /// <summary>
        /// Keyed by strong reference: a tree stays in the map until its Source is set back to null.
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

        /// <summary>
        /// A new non-null source reuses the tree's existing behavior and initializes it again; null
        /// disposes and removes it.
        /// </summary>
        private static void SourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            ItemsControl tree = d as ItemsControl;
            if (tree != null)
            {
                object source = a.NewValue;
                if (source != null)
                {
                    if (!_behavior.ContainsKey(tree))
                    {
                        _behavior.Add(tree, Activator.CreateInstance<T>());
                    }
                    T behavior = _behavior[tree];
                    behavior.Initialize(tree, source);
                }
                else
                {
                    if (_behavior.ContainsKey(tree))
                    {
                        _behavior[tree].Dispose();
                        _behavior.Remove(tree);
                    }
                }
            }
        }

        /// <summary>
        /// Returns default(T), which is null for a class, when the tree has no behavior; callers
        /// use ?. for this.
        /// </summary>
        protected static T GetBehavior(ItemsControl tree)
        {
            T value;
            _behavior.TryGetValue(tree, out value);
            return value;
        }
    }

    public class TreeDataBehaviorBase
    {
        protected TreeDataBehaviorBase()
        { }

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
