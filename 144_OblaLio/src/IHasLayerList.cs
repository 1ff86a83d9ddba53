/*
 * Layer list with a cached item list and a call that adds an item for a layer.
 */
using System.Collections.Generic;

namespace OblaLio
{
    internal interface IHasLayerList
    {
        List<LayerListItem> ItemCache { get; }

        LayerListItem AddListItem(ILayer layer);
    }

}
