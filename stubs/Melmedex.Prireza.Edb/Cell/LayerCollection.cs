// Stand-in for the electronics layout database library's LayerCollection: the layers of a layout, top to bottom as
// they were added, and the collection's mode.
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Cell
{
    public class LayerCollection
    {
        private readonly List<Layer> layers = new List<Layer>();
        private LayerCollectionMode mode = LayerCollectionMode.Laminate;

        public LayerCollection()
        {
        }

        /// <summary>
        /// A copy of the collection: copies of its layers, with their ids, and its mode.
        /// </summary>
        public LayerCollection(LayerCollection other)
        {
            layers.AddRange(other.layers.Select(l => l.Clone(true)));
            mode = other.mode;
        }

        /// <summary>
        /// Adds copies of the layers (with their ids); false when a name is already in the collection.
        /// </summary>
        public bool AddLayers(IEnumerable<Layer> newLayers)
        {
            var list = newLayers.ToList();
            var names = new HashSet<string>(layers.Select(l => l.GetName()));
            foreach (var layer in list)
            {
                if (!names.Add(layer.GetName()))
                {
                    return false;
                }
            }
            layers.AddRange(list.Select(l => l.Clone(true)));
            return true;
        }

        public IEnumerable<ILayerReadOnly> Layers(LayerTypeSet set)
        {
            return layers.Where(l => InSet(l, set)).ToList();
        }

        public LayerCollectionMode GetMode()
        {
            return mode;
        }

        public bool SetMode(LayerCollectionMode newMode)
        {
            mode = newMode;
            return true;
        }

        private static bool InSet(Layer layer, LayerTypeSet set)
        {
            switch (set)
            {
                case LayerTypeSet.SignalLayerSet:
                    return layer.GetLayerType() == LayerType.SignalLayer;
                case LayerTypeSet.DielectricLayerSet:
                    return layer.GetLayerType() == LayerType.DielectricLayer;
                case LayerTypeSet.StackupLayerSet:
                case LayerTypeSet.BoardLayerSet:
                    return layer.IsStackupLayer();
                case LayerTypeSet.NonStackupLayerSet:
                    return !layer.IsStackupLayer();
                default:
                    return true;
            }
        }
    }
}
