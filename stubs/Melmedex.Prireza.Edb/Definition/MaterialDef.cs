// Stand-in for the electronics layout database library's MaterialDef: a named material of a database and the
// properties set on it.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Definition
{
    public class MaterialDef
    {
        private static readonly MaterialDef NullMaterial = new MaterialDef(null);

        private readonly string name;
        private readonly Dictionary<MaterialPropertyId, Value> properties = new Dictionary<MaterialPropertyId, Value>();

        private MaterialDef(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// A new material of the database; a null material when the database holds one of that name already.
        /// </summary>
        public static MaterialDef Create(Database db, string name)
        {
            if (db == null || db.IsNull() || !FindByName(db, name).IsNull())
            {
                return NullMaterial;
            }
            var material = new MaterialDef(name);
            db.Materials.Add(material);
            return material;
        }

        public static MaterialDef FindByName(Database db, string name)
        {
            if (db == null || db.IsNull())
            {
                return NullMaterial;
            }
            return db.Materials.FirstOrDefault(m => m.name == name) ?? NullMaterial;
        }

        public bool IsNull()
        {
            return name == null;
        }

        public string GetName()
        {
            return name ?? "";
        }

        public bool SetProperty(MaterialPropertyId id, Value value)
        {
            if (IsNull() || value == null)
            {
                return false;
            }
            properties[id] = value;
            return true;
        }

        public bool GetProperty(MaterialPropertyId id, out Value value)
        {
            return properties.TryGetValue(id, out value);
        }

        /// <summary>
        /// The ids of the properties set on the material.
        /// </summary>
        public IEnumerable<MaterialPropertyId> GetAllProperties()
        {
            return properties.Keys.ToList();
        }
    }
}
