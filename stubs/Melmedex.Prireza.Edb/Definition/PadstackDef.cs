// Stand-in for the electronics layout database library's PadstackDef: a named padstack definition of a database and
// its data.
using System.Linq;

namespace Melmedex.Prireza.Edb.Definition
{
    public class PadstackDef
    {
        private static readonly PadstackDef NullDef = new PadstackDef(null);

        private readonly string name;
        private PadstackDefData data = new PadstackDefData();

        internal PadstackDef(string name)
        {
            this.name = name;
        }

        public static PadstackDef FindByName(Database db, string name)
        {
            if (db == null || db.IsNull())
            {
                return NullDef;
            }
            return db.PadstackDefs.FirstOrDefault(d => d.name == name) ?? NullDef;
        }

        public bool IsNull()
        {
            return name == null;
        }

        /// <summary>
        /// A copy of the definition's data; a change to it is the definition's once given to SetData.
        /// </summary>
        public PadstackDefData GetData()
        {
            return new PadstackDefData(data);
        }

        public bool SetData(PadstackDefData newData)
        {
            if (IsNull() || newData == null)
            {
                return false;
            }
            data = new PadstackDefData(newData);
            return true;
        }
    }
}
