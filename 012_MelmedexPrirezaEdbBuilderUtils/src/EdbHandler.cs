/*
 * Wraps a layout database that is stored on disk as a directory. It keeps the open database, one
 * circuit cell and that cell's layout in three properties, and open, create, close and save-as
 * rewrite them together. Opening selects the first top circuit cell, creating selects a new cell
 * only when a name is given, and closing clears all three. SaveAs saves and closes, copies the
 * directory tree, reopens either the copy or the source, and then restores the earlier cell by
 * name. Static helpers find the largest closed outline polygon and compute bounding boxes for a
 * layout or a component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.LayoutInstance;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Utility;
using Melmedex.Prireza.Edb.Geometry;
using System.IO;
using Path = System.IO.Path;
using Melmedex.Prireza.SimSetupData.Data;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class EdbHandler
    {
        /// <summary>
        /// Holds the open database; it is null before any open or create and after CloseEDB, and
        /// CloseEDB checks for both null and a null-handle object.
        /// </summary>
        public Database dB { get; set; }
        public Cell cell { get; set; }
        public Layout layout { get; set; }
        /// <summary>
        /// Every constructor sets this to 1e-9, including the constructors that open nothing.
        /// </summary>
        public double tol { get; set; }

        public EdbHandler()
        {
            tol = 1e-9;
        }

        /// <summary>
        /// A null path leaves everything unset; an open failure is only logged by OpenAndInitEDB,
        /// so dB can end up holding the null-handle object that Open returned.
        /// </summary>
        public EdbHandler(string edbFN)
        {
            if (edbFN != null)
            {
                OpenAndInitEDB(edbFN);
            }
            tol = 1e-9;
        }

        /// <summary>
        /// Adopts an existing cell and derives its database and layout from it; a null or
        /// null-handle cell leaves all three properties unset.
        /// </summary>
        public EdbHandler(Cell c)
        {
            if (c != null && !c.IsNull())
            {
                cell = c;
                dB = cell.GetDatabase();
                layout = cell.GetLayout();
            }
            tol = 1e-9;
        }

        /// <summary>
        /// The finalizer closes without saving, so any edits not yet saved are dropped if the
        /// handler is collected while a database is open.
        /// </summary>
        ~EdbHandler()
        {
            CloseEDB(false);
        }

        /// <summary>
        /// The database is a directory, which is why Directory.Exists is used. Standalone mode is
        /// switched on before every open. On success the first top circuit cell becomes active, and
        /// First() throws if the database has no top circuit cell.
        /// </summary>
        public bool OpenAndInitEDB(string edbFN, bool readOnly = false)
        {
            if (!Directory.Exists(edbFN))
            {
                Logger.Error("edb does not exist");
                return false;
            }

            Database.SetRunAsStandAlone(true);
            dB = Database.Open(edbFN, readOnly);
            if (dB.IsNull())
            {
                Logger.Error("database open failed");
                return false;
            }

            cell = dB.TopCircuitCells.First();
            layout = cell.GetLayout();
            
            return true;
        }

        /// <summary>
        /// With the default overwrite, an existing directory is deleted recursively first, and a
        /// failed delete is logged and returns false. Without a cell name, cell and layout keep
        /// whatever values they held before.
        /// </summary>
        public bool CreateEDB(string edbFN, string newCellNm = "", bool overwrite = true)
        {
            if (Directory.Exists(edbFN))
            {
                if (overwrite)
                {
                    Logger.Info($"Directory at \"{edbFN}\" already exists - removing.");
                    try
                    {
                        Directory.Delete(edbFN, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return false;
                    }
                }
                else
                {
                    Logger.Error($"Directory at \"{edbFN}\" already exists.");
                    return false;
                }
            }

            Database.SetRunAsStandAlone(true);
            dB = Database.Create(edbFN);
            if (dB.IsNull())
            {
                Logger.Error("database create failed");
                return false;
            }

            if (!string.IsNullOrEmpty(newCellNm))
            {
                cell = Cell.Create(dB, CellType.CircuitCell, newCellNm);
                if (cell.IsNull())
                {
                    Logger.Error("cell create failed");
                    return false;
                }
                layout = cell.GetLayout();
            }
            return true;
        }

        /// <summary>
        /// Returns false without closing when nothing is open or when a requested save fails, and
        /// in that case the properties stay set. Once Close is called, all three properties are
        /// cleared even if Close reports failure.
        /// </summary>
        public bool CloseEDB(bool doSave = false)
        {
            if (dB == null || dB.IsNull())
            {
                return false;
            }

            if (doSave && !dB.Save())
            {
                return false;
            }
            bool cr_status = dB.Close();
            dB = null;
            layout = null;
            cell = null;
            return cr_status;
        }

        /// <summary>
        /// The cell name, read-only flag and source directory are captured first, because CloseEDB
        /// clears the properties they come from. A target string equal to the source returns true
        /// at once, without saving.
        /// </summary>
        public bool SaveAs(string newFN, bool setNewAsActive = true)
        {
            var ogCellNm = cell?.GetName();
            var ro = dB.IsReadOnly();
            var ogF = dB.GetDirectory();

            if (newFN == ogF)
            {
                return true;
            }
            
            // The target is deleted while the source is still open, so a failed delete returns
            // false with the source database left open and unchanged.
            if (Directory.Exists(newFN))
            {
                Logger.Info($"Directory at \"{newFN}\" already exists - removing.");
                try
                {
                    Directory.Delete(newFN, true);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return false;
                }
            }

            // Saving during the close makes the copied files include the edits held in memory.
            if (!CloseEDB(true))
            {
                Logger.Error("Close EDB failed");
                return false;
            }

            try
            {
                DirectoryCopy(ogF, newFN, true);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }

            // Reopens with the original read-only flag. When setNewAsActive is false, the source
            // is reopened instead and the copy stays on disk unopened.
            if (!OpenAndInitEDB(setNewAsActive? newFN: ogF, ro))
            {
                return false;
            }

            // Reopening always selects the first top cell, so the earlier cell is looked up by
            // name; if it is not found, the first top cell stays active.
            if (!string.IsNullOrEmpty(ogCellNm))
            {
                Cell c = Cell.FindByName(dB, CellType.CircuitCell, ogCellNm);
                if (!c.IsNull())
                {
                    cell = c;
                    layout = cell.GetLayout();
                }
            }
            return true;
        }

        /// <summary>
        /// Copies recursively. CopyTo with overwrite false throws if a file already exists at the
        /// target, and SaveAs avoids that by deleting the target first.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Ticks count 100-nanosecond units since the Unix epoch, so the result is pre, then a long
        /// decimal number, then post. Two calls give different names only if they fall in different
        /// ticks.
        /// </summary>
        public static string GetUniqueName(string pre = "", string post = "")
        {
            // taken from https://stackoverflow.com/questions/1249554/in-c-sharp-generate-unique-10-character-alphanumeric-id-not-guid
            // compute the difference in Ticks that is inherently unique
            var diff = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            var uNm = $"{pre}{diff.Ticks}{post}";
            return uNm;
        }

        /// <summary>
        /// Find Primitive with largest (polygon) area on Outline layer.
        /// </summary>
        private static Tuple<Primitive, PolygonData> GetOutlinePrimPolyPair(Layout lyt)
        {
            if (lyt.IsNull())
            {
                return null;
            }

            // Matches a non-stackup layer named "outline" without regard to case; if several
            // match, the first one wins.
            var olyr = lyt.GetLayerCollection().Layers(LayerTypeSet.NonStackupLayerSet).Where(l => string.Compare(l.GetName(), "outline", true) == 0).FirstOrDefault();
            if (olyr == null)
            {
                return null;
            }
            
            var loic = lyt.GetLayoutInstance().GetLayoutObjInstance(olyr, null);
            if (!loic.Items.Any())
            {
                return null;
            }

            List<Tuple<Primitive, PolygonData>> olPrimPoly = [];
            foreach (var loi in loic.Items)
            {
                var lo = loi.GetLayoutObj();
                // Only rectangle, circle and polygon primitives count. Each closed 2D geometry on
                // the outline layer adds its own pair, so one primitive can appear more than once.
                if (lo.GetObjType() == LayoutObjType.Primitive)
                {
                    var p = lo as Primitive;
                    if (p is not null)
                    {
                        var pt = p.GetPrimitiveType();
                        if (pt == PrimitiveType.Rectangle || pt == PrimitiveType.Circle || pt == PrimitiveType.Polygon)
                        {
                            var plois = loi.GetGeometries(olyr);
                            foreach (var poli in plois)
                            {
                                if (poli.Is2DGeometry())
                                {
                                    var poli2d = poli as LayoutObjInstance2DGeometry;
                                    if (poli2d is not null)
                                    {
                                        var poly = poli2d.GetPolygonData(false);
                                        if (!poly.IsNull() && poly.IsClosed())
                                        {
                                            olPrimPoly.Add(new(p, poly));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // OrderBy is stable and sorts ascending by area, so Last() gives the largest; among
            // equal areas, the pair added last wins.
            if (olPrimPoly.Count == 0)
            {
                return null;
            }

            // find largest
            return olPrimPoly.OrderBy(pr => pr.Item2.Area()).Last();
        }

        /// <summary>
        /// This method and GetOutlinePolygon each rerun the whole search, so calling both scans the
        /// outline layer twice.
        /// </summary>
        public static Primitive GetOutlinePolygonPrimitive(Layout lyt)
        {
            var prVSprimPoly = GetOutlinePrimPolyPair(lyt);
            if (prVSprimPoly == null)
            {
                return null;
            }

            return prVSprimPoly.Item1;
        }

        public static PolygonData GetOutlinePolygon(Layout lyt)
        {
            var prVSprimPoly = GetOutlinePrimPolyPair(lyt);
            if (prVSprimPoly == null)
            {
                return null;
            }

            return prVSprimPoly.Item2;
        }

        /// <summary>
        /// Unions the context bounding boxes of every layout object instance through
        /// GetBBoxOfBoxes.
        /// </summary>
        public static Tuple<PointData, PointData> GetBBox(Layout lyt)
        {
            if (lyt == null || lyt.IsNull())
            {
                return null;
            }

            var loic = lyt.GetLayoutInstance().GetAllLayoutObjInstances();
            if (!loic.Items.Any())
            {
                return null;
            }

            List<Tuple<PointData, PointData>> bbs = [];
            foreach (var o in loic.Items)
            {
                var ic = o.GetLayoutInstanceContext();
                bbs.Add(ic.GetBBox(false));
            }

            if (bbs.Any())
            {
                return PolygonData.GetBBoxOfBoxes(bbs);
            }

            var o2 = loic.Items.FirstOrDefault(o => o.GetLayoutInstanceContext().IsTopOrBlackBox());
            if (o2 != null)
            {
                return o2.GetLayoutInstanceContext().GetBBox(false);
            }

            return loic.Items.First().GetLayoutInstanceContext().GetTopOrBlackBox().GetBBox(false);
        }

        /// <summary>
        /// With pinsOnly, only the component's padstack instances are measured and their corners
        /// are merged by min and max. For example, pins at (0,0)-(1,1) and (2,-1)-(3,0) give
        /// (0,-1)-(3,1). With no pins, the minimums stay above the maximums and the method returns
        /// null.
        /// </summary>
        public static Tuple<PointData, PointData> GetBBox(Layout lyt, Component cmp, bool pinsOnly = false)
        {
            if (lyt == null || lyt.IsNull())
            {
                return null;
            }

            var lyI = lyt.GetLayoutInstance();
            if (lyI.IsNull())
            {
                return null;
            }
            if (pinsOnly)
            {
                double minX = double.MaxValue;
                double maxX = double.MinValue;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                foreach (var pin in cmp.LayoutObjs.Where(o=>o.GetObjType() == LayoutObjType.PadstackInstance))
                {
                    var bb = lyI.GetLayoutObjInstance(pin, (IList<string>)null).GetBBox(false);
                    if (bb.Item1.X.ToDouble() < minX)
                    {
                        minX = bb.Item1.X.ToDouble();
                    }
                    if (bb.Item1.Y.ToDouble() < minY)
                    {
                        minY = bb.Item1.Y.ToDouble();
                    }
                    if (bb.Item2.X.ToDouble() > maxX)
                    {
                        maxX = bb.Item2.X.ToDouble();
                    }
                    if (bb.Item2.Y.ToDouble() > maxY)
                    {
                        maxY = bb.Item2.Y.ToDouble();
                    }
                }
                if (minX > maxX || minY > maxY)
                {
                    return null;
                }
                return new(new PointData(minX, minY), new PointData(maxX,maxY));
            }
            else
            {
                // Without pinsOnly, the box comes from the component's own layout object instance,
                // with an empty layer list passed.
                var lo = lyI.GetLayoutObjInstance(cmp, new List<string>());
                if (lo.IsNull())
                {
                    return null;
                }
                return lo.GetBBox(false);
            }
        }
    }
}
