/*
 * Holds one layer's ID, parent link, name, index, color, visibility, lock and current flags, and
 * the IDs of the entities on it, as passed between RhinoMetaDataReader and RhinoMetaDataWriter.
 */
using System.Collections.Generic;

namespace OblaLio.TranslatorUtilities
{
    public class RhinoLayer
    {
        public ICollection<string> entityIds;
        public bool isCurrentLayer;
        public RhinoColor layerColor;
        public string layerId;
        public int layerIndex;
        public bool layerLocked;
        public string layerName;
        public bool layerVisible;
        public string parentLayerId;

        /// <summary>
        /// Leaves entityIds null, while the writer enumerates it, so the field must be set before
        /// such a layer is written.
        /// </summary>
        public RhinoLayer()
        {
        }

        public RhinoLayer(
            string id,
            string parentId,
            string name,
            int index, RhinoColor color,
            bool visible,
            bool locked,
            bool isCurrent)
        {
            this.layerId = id;
            this.parentLayerId = parentId;
            this.layerName = name;
            this.layerIndex = index;
            this.layerColor = color;
            this.layerVisible = visible;
            this.layerLocked = locked;
            this.isCurrentLayer = isCurrent;
            this.entityIds = new List<string>();
        }
    }
}
