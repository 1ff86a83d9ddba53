// Stand-in for the electronics layout database library's Cell: a named cell of a database, with its layout. No
// native engine stands behind it, so its native handle is none.
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell
{
    public class Cell
    {
        private static readonly Cell NullCell = new Cell(null, CellType.CircuitCell, "");

        private readonly Database database;
        private string name;
        private Layout layout;

        private Cell(Database database, CellType type, string name)
        {
            this.database = database;
            Type = type;
            this.name = name;
        }

        internal CellType Type { get; }

        /// <summary>
        /// The native engine's handle of the cell: no engine stands behind this stand-in, so none.
        /// </summary>
        public IntPtr EDBHandle => IntPtr.Zero;

        /// <summary>
        /// A new cell of the database with an empty layout; a null cell when the database is null or already holds a
        /// cell of that type and name.
        /// </summary>
        public static Cell Create(Database db, CellType type, string name)
        {
            if (db == null || db.IsNull() || !FindByName(db, type, name).IsNull())
            {
                return NullCell;
            }
            var cell = new Cell(db, type, name);
            cell.layout = new Layout(cell);
            db.Cells.Add(cell);
            return cell;
        }

        public static Cell FindByName(Database db, CellType type, string name)
        {
            if (db == null || db.IsNull())
            {
                return NullCell;
            }
            return db.Cells.FirstOrDefault(c => c.Type == type && c.name == name) ?? NullCell;
        }

        public bool IsNull()
        {
            return database == null;
        }

        public string GetName()
        {
            return name;
        }

        public bool SetName(string newName)
        {
            if (IsNull() || !FindByName(database, Type, newName).IsNull())
            {
                return false;
            }
            name = newName;
            return true;
        }

        public Database GetDatabase()
        {
            return database;
        }

        /// <summary>
        /// Whether the cell is a component footprint: the stand-in makes circuit cells only, so false.
        /// </summary>
        public bool IsFootprint()
        {
            return false;
        }

        public Layout GetLayout()
        {
            return layout;
        }

        internal HFSSExtentInfo ExtentInfo { get; private set; }

        public bool SetHFSSExtentInfo(HFSSExtentInfo info)
        {
            if (IsNull() || info == null)
            {
                return false;
            }
            ExtentInfo = info;
            return true;
        }

        // The names of the cell's simulation setups (HFSS and SIwave share the names).
        private readonly List<string> setupNames = new List<string>();

        internal List<HFSSSimulationSetup> HfssSetups { get; } = new List<HFSSSimulationSetup>();

        internal List<SIWaveSimulationSetup> SIwaveSetups { get; } = new List<SIWaveSimulationSetup>();

        /// <summary>
        /// Adds the setup to the cell; false for a null cell or a name the cell's setups already have.
        /// </summary>
        public bool AddSimulationSetup(HFSSSimulationSetup setup)
        {
            if (!TakeSetupName(setup?.Info.Name))
            {
                return false;
            }
            HfssSetups.Add(setup);
            return true;
        }

        public bool AddSimulationSetup(SIWaveSimulationSetup setup)
        {
            if (!TakeSetupName(setup?.Info.Name))
            {
                return false;
            }
            SIwaveSetups.Add(setup);
            return true;
        }

        private bool TakeSetupName(string setupName)
        {
            if (IsNull() || setupName == null || setupNames.Contains(setupName))
            {
                return false;
            }
            setupNames.Add(setupName);
            return true;
        }

        public bool Delete()
        {
            return !IsNull() && database.Cells.Remove(this);
        }

        /// <summary>
        /// A new cell of the database, named after this one with "_cutout" (and a number while that name is taken),
        /// with this cell's layers and the polygons and paths of the nets to include and to clip that lie in the
        /// polygon (all of them for a null polygon): the polygons of the nets to clip cut at its boundary, the
        /// others kept whole; an object that only reaches into it is kept when includePartialInstances. Padstack
        /// instances, components and terminals are not carried over. A null cell for a null cell.
        /// </summary>
        public Cell CutOut(IList<Net> netsToInclude, IList<Net> netsToClip, PolygonData polygon, bool includePartialInstances)
        {
            if (IsNull())
            {
                return NullCell;
            }
            string cutName = name + "_cutout";
            for (int i = 1; !FindByName(database, Type, cutName).IsNull(); i++)
            {
                cutName = name + "_cutout" + i;
            }
            var cut = Create(database, Type, cutName);
            var cutLayout = cut.GetLayout();
            cutLayout.SetLayerCollection(layout.GetLayerCollection());
            var include = netsToInclude ?? new List<Net>();
            var clip = netsToClip ?? new List<Net>();
            bool inRegion = polygon == null || polygon.IsNull();
            foreach (var prim in layout.Primitives)
            {
                Net net = prim.GetNet();
                bool toClip = clip.Contains(net);
                if (!toClip && !include.Contains(net))
                {
                    continue;
                }
                string layerName = prim.GetLayer().GetName();
                var polygonPrim = prim as Polygon;
                var pathPrim = prim as Path;
                PolygonData shape = polygonPrim?.Shape ?? pathPrim?.GetCenterLine();
                if (shape == null || shape.IsNull())
                {
                    continue;
                }
                int where = inRegion ? 3 : polygon.GetIntersectionType(shape, 0);
                bool whole = where >= 3;
                if (!whole && !(where == 2 && (includePartialInstances || (toClip && polygonPrim != null))))
                {
                    continue;
                }
                Net cutNet = Net.FindByName(cutLayout, net.GetName());
                if (!net.IsNull() && cutNet.IsNull())
                {
                    cutNet = new Net(cutLayout, net.GetName());
                    cutLayout.NetList.Add(cutNet);
                }
                if (polygonPrim != null)
                {
                    var pieces = toClip && !whole ? shape.Intersect(polygon) : new List<PolygonData> { shape };
                    foreach (var piece in pieces)
                    {
                        Polygon.Create(cutLayout, layerName, cutNet, piece);
                    }
                }
                else
                {
                    new Path(cutLayout, cutNet, Primitive.Primitive.LayerOf(cutLayout, layerName), shape);
                }
            }
            return cut;
        }
    }
}
