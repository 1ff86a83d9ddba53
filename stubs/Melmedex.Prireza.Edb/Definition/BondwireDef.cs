// Stand-in for the electronics layout database library's BondwireDef: a named bondwire definition of a database,
// which its kinds (APD, JEDEC 4, JEDEC 5) extend.
using System.Linq;

namespace Melmedex.Prireza.Edb.Definition
{
    public abstract class BondwireDef
    {
        private readonly string name;

        protected BondwireDef(string name)
        {
            this.name = name;
        }

        public bool IsNull()
        {
            return name == null;
        }

        public string GetName()
        {
            return name ?? "";
        }

        // The definition of that kind and name in the database; null when none.
        internal static T Find<T>(Database db, string name) where T : BondwireDef
        {
            if (db == null || db.IsNull())
            {
                return null;
            }
            return db.BondwireDefs.OfType<T>().FirstOrDefault(d => d.name == name);
        }
    }
}
