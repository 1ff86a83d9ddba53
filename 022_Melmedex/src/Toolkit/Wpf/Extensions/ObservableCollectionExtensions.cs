namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// <see cref="ObservableCollection{T}"/> extensions.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Adds items to the <see cref="ObservableCollection{T}"/>.
        /// </summary>
        /// <typeparam name="T">Type of the items to be added.</typeparam>
        /// <param name="collection">Observablecollection to add to.</param>
        /// <param name="items">Items to add.</param>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            // Each item raises its own CollectionChanged notification, so listeners see one Add
            // event per item rather than a single batch.
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
