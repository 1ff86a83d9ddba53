using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors
{
    /// <summary>
    /// Provides the behavior of the tree control by adding virtualization and data virtualization capabilities.
    /// </summary>
    public class MelmedexLazyTreeData : TreeDataBehavior<MelmedexLazyTreeData.LazyDataBehavior>
    {
        /// <summary>
        /// Implements the lazy data behavior.
        /// </summary>
        public sealed class LazyDataBehavior : IDataBehavior
        {
            /// <summary>
            /// Unlike the iterated behavior, this keeps no initialized state, so a second
            /// Initialize call simply rebinds over the first.
            /// </summary>
            private ItemsControl _tree;

            /// <inheritdoc/>
            public void Initialize(ItemsControl tree, object source)
            {
                _tree = tree;

                var isType = source.GetType().IsAssignableAsRawGeneric(typeof(IMelmedexVirtualizedDataSource<>));

                if (!isType)
                {
                    // Only sources implementing IMelmedexVirtualizedDataSource<T> can be wrapped
                    // in a LazyDataRoot<T>.
                    throw new InvalidOperationException("Source must be an IMelmedexVirtualizedTreeSource");
                }

                // Get the generic type from the source type
                var genType = source.GetType().GetTypeDefinitionForRawGeneric(typeof(IMelmedexVirtualizedDataSource<>)).GetGenericArguments();

                // Generate the type representation
                var rootType = typeof(LazyDataRoot<>).MakeGenericType(genType);

                // Create an instance
                var newSource = Activator.CreateInstance(rootType, new object[] { source }) as IMelmedexVirtualizedDataRoot;

                // Create binding to the root object
                Binding bind = new Binding
                {
                    Source = newSource,
                    Path = new PropertyPath(MelmedexVirtualizedDataRoot.ItemsSourceProperty)
                };

                // Transfer bind
                _tree.SetBinding(ItemsControl.ItemsSourceProperty, bind);

                // Enable item virtualization
                VirtualizingPanel.SetIsVirtualizing(_tree, true);
                // Recycling reuses item containers as they scroll out of view instead of creating
                // new ones per item.
                VirtualizingPanel.SetVirtualizationMode(_tree, VirtualizationMode.Recycling);

                // Deferred scrolling updates content only when the thumb is released, so dragging
                // does not load every item passed over.
                ScrollViewer.SetIsDeferredScrollingEnabled(_tree, true);
            }

            /// <inheritdoc/>
            public void Dispose()
            {
                // Only the ItemsSource binding is cleared; the virtualization and
                // deferred-scrolling settings stay on the tree.
                BindingOperations.ClearBinding(_tree, ItemsControl.ItemsSourceProperty);
            }
        }
    }
}
