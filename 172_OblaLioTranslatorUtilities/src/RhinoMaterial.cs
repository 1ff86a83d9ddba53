/*
 * Holds a material's ID, its name and the IDs of entities using it; only the two-argument
 * constructor creates the entityIds list.
 */
using System.Collections.Generic;

namespace OblaLio.TranslatorUtilities
{
    public class RhinoMaterial
    {
        public ICollection<string> entityIds;
        public string materialId;
        public string materialName;

        public RhinoMaterial()
        {
        }

        public RhinoMaterial(string id, string name)
        {
            this.materialId = id;
            this.materialName = name;
            this.entityIds = new List<string>();
        }
    }
}
