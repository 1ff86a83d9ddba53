/*
 * Delegate types for layer lists. One fetches the selected layer names for an item. The others
 * handle a generic item pick, a layer color pick, a layer state change and a name change.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public delegate ICollection<string> GetSelectedLayersMethod(LayerListItem item);

    public delegate void ItemPickedEventHandler<T>(object sender, ItemPickedEventArgs<T> e);

    public delegate void LayerColorPickedEventHandler(object sender, LayerColorEventsArgs e);

    public delegate void LayerStateChangedEventHandler(object sender, LayerStateChangedEventArgs e);

    public delegate void NameChangedEventHandler(object sender, NameChangedEventArgs e);
}
