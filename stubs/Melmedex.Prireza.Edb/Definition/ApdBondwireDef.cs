// Stand-in for the electronics layout database library's ApdBondwireDef: an APD (Cadence) bondwire profile definition
// of a database, found by its name. The profiles come from Cadence definition files, which the library reads with
// its native engine; no such reader stands behind this stand-in, so loading a file adds none and fails.
namespace Melmedex.Prireza.Edb.Definition
{
    public class ApdBondwireDef : BondwireDef
    {
        private static readonly ApdBondwireDef NullDef = new ApdBondwireDef(null);

        private ApdBondwireDef(string name)
            : base(name)
        {
        }

        public static ApdBondwireDef FindByName(Database db, string name)
        {
            return Find<ApdBondwireDef>(db, name) ?? NullDef;
        }

        /// <summary>
        /// Loads the profiles of a Cadence bondwire definition file into the database: no reader of that format
        /// stands behind this stand-in, so false.
        /// </summary>
        public static bool LoadDefinitionsFromFile(Database db, string fileName)
        {
            return false;
        }
    }
}
