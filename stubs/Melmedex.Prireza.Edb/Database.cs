// Stand-in for the electronics layout database library's Database: an in-memory database of cells, kept under the
// directory it was created at for as long as the process runs. No engine reads or writes the database files: a
// directory this process did not create opens as a null database.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Definition;

namespace Melmedex.Prireza.Edb
{
    public class Database
    {
        private static readonly Dictionary<string, Database> Created = new Dictionary<string, Database>();
        private static readonly Database NullDatabase = new Database(null, true);

        private readonly string directory;
        private readonly bool isNull;
        private bool readOnly;
        private bool open;

        private Database(string directory, bool isNull)
        {
            this.directory = directory;
            this.isNull = isNull;
        }

        internal List<Cell.Cell> Cells { get; } = new List<Cell.Cell>();

        internal List<MaterialDef> Materials { get; } = new List<MaterialDef>();

        internal List<BondwireDef> BondwireDefs { get; } = new List<BondwireDef>();

        internal List<PadstackDef> PadstackDefs { get; } = new List<PadstackDef>();

        public IEnumerable<MaterialDef> MaterialDefs => Materials.ToList();

        /// <summary>
        /// Whether the library runs inside another program or on its own; kept, nothing else depends on it here.
        /// </summary>
        internal static bool RunAsStandAlone { get; private set; }

        public static void SetRunAsStandAlone(bool standAlone)
        {
            RunAsStandAlone = standAlone;
        }

        /// <summary>
        /// A new, empty database at the directory (the directory is made).
        /// </summary>
        public static Database Create(string dir)
        {
            string key = Path.GetFullPath(dir);
            Directory.CreateDirectory(key);
            var db = new Database(dir, false) { open = true };
            Created[key] = db;
            return db;
        }

        /// <summary>
        /// The database made at the directory by this process; a null database for any other.
        /// </summary>
        public static Database Open(string dir, bool readOnly)
        {
            Database db;
            if (!Created.TryGetValue(Path.GetFullPath(dir), out db))
            {
                return NullDatabase;
            }
            db.open = true;
            db.readOnly = readOnly;
            return db;
        }

        public IEnumerable<Cell.Cell> TopCircuitCells => Cells.Where(c => c.Type == CellType.CircuitCell).ToList();

        public bool IsNull()
        {
            return isNull || !open;
        }

        public bool IsReadOnly()
        {
            return readOnly;
        }

        public string GetDirectory()
        {
            return directory;
        }

        /// <summary>
        /// Keeps the database for a later Open; false for a read-only or null database.
        /// </summary>
        public bool Save()
        {
            return !IsNull() && !readOnly;
        }

        public bool Close()
        {
            if (IsNull())
            {
                return false;
            }
            open = false;
            return true;
        }
    }
}
