// Stand-in for the electronics layout database library's LayerMap: a map of layer ids to layer ids; forward unique,
// each id maps to at most one.
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Utility
{
    public class LayerMap
    {
        private readonly UniqueDirection direction;
        private readonly List<KeyValuePair<int, int>> mappings = new List<KeyValuePair<int, int>>();

        public LayerMap(UniqueDirection direction)
        {
            this.direction = direction;
        }

        /// <summary>
        /// Maps the id; false when it is mapped already (the map being forward unique).
        /// </summary>
        public bool SetMapping(int fromId, int toId)
        {
            if (direction == UniqueDirection.ForwardUnique && mappings.Any(m => m.Key == fromId))
            {
                return false;
            }
            mappings.Add(new KeyValuePair<int, int>(fromId, toId));
            return true;
        }

        public IEnumerable<int> GetMappingsForward(int fromId)
        {
            return mappings.Where(m => m.Key == fromId).Select(m => m.Value).ToList();
        }

        internal LayerMap Copy()
        {
            var copy = new LayerMap(direction);
            copy.mappings.AddRange(mappings);
            return copy;
        }
    }
}
