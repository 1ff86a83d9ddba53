// Stand-in for the electronics layout database library's Jedec4BondwireDef: a JEDEC type 4 bondwire definition,
// its name and top-to-die height.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Definition
{
    public class Jedec4BondwireDef : BondwireDef
    {
        private static readonly Jedec4BondwireDef NullDef = new Jedec4BondwireDef(null, new Value(0));

        private Jedec4BondwireDef(string name, Value height)
            : base(name)
        {
            Height = height;
        }

        internal Value Height { get; }

        /// <summary>
        /// A new definition of the database; a null definition when the database holds one of that name already.
        /// </summary>
        public static Jedec4BondwireDef Create(Database db, string name, Value height)
        {
            if (db == null || db.IsNull() || Find<Jedec4BondwireDef>(db, name) != null)
            {
                return NullDef;
            }
            var def = new Jedec4BondwireDef(name, height);
            db.BondwireDefs.Add(def);
            return def;
        }

        public static Jedec4BondwireDef FindByName(Database db, string name)
        {
            return Find<Jedec4BondwireDef>(db, name) ?? NullDef;
        }
    }
}
