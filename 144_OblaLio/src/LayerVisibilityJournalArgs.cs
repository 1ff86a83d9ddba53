/*
 * Holds the layer names and visibility flag of a layer visibility change. Both are plain
 * properties, so they serialize without helper strings, and the constructor builds its own list of
 * the names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    [Serializable]
    public class LayerVisibilityJournalArgs
    {
        private List<string> layers;
        private bool visible;

        private LayerVisibilityJournalArgs()
        {
        }

        public LayerVisibilityJournalArgs(IEnumerable<string> layers, bool visible)
        {
            this.layers = layers.ToList();
            this.visible = visible;
        }

        public List<string> Layers
        {
            get { return layers; }
            set { layers = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
    }
}
