// Stand-in for the electronics layout database library's Jedec5BondwireDef: a JEDEC type 5 bondwire definition.
namespace Melmedex.Prireza.Edb.Definition
{
    public class Jedec5BondwireDef : BondwireDef
    {
        private static readonly Jedec5BondwireDef NullDef = new Jedec5BondwireDef(null);

        private Jedec5BondwireDef(string name)
            : base(name)
        {
        }

        public static Jedec5BondwireDef FindByName(Database db, string name)
        {
            return Find<Jedec5BondwireDef>(db, name) ?? NullDef;
        }
    }
}
