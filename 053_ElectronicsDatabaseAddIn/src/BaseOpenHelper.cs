using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.LayoutInstance;
using Melmedex.Prireza.Edb.Utility;
using Melmedex.Prireza.EdbBuilderUtils;
using ElectronicsDatabaseAddIn.Forms;
using OblaLio.Api.V22;
using OblaLio.Api.V22.Geometry;
using OblaLio.Api.V22.Modeler;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Path = System.IO.Path;
using Point = OblaLio.Api.V22.Geometry.Point;
using Logger = Melmedex.Prireza.EdbBuilderUtils.Logger;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The shared part of the two open helpers (layout geometry and layer topology): it gets an EDB
    /// for the chosen file (the .def's own EDB, or one translated from another ECAD file into the
    /// working directory), configures a GDS import, and turns EDB polygons and layers into design
    /// bodies, curves and layers. EDB lengths are in metres; Len scales them by SUScaleFactor.
    /// </summary>
    internal abstract class BaseOpenHelper
    {
        protected BaseOpenHelper(string workingDir)
        {
            WorkingDirectory = workingDir;
            ActiveEdb = new EdbHandler();
            InputFileType = FileType.Unknown;
            SUScaleFactor = 1.0;
        }

        /// <summary>
        /// The add-in's working directory: translated EDBs are written there.
        /// </summary>
        public string WorkingDirectory { get; }

        /// <summary>
        /// The EDB being imported, with its chosen cell and layout.
        /// </summary>
        protected EdbHandler ActiveEdb { get; }

        /// <summary>
        /// The type of the file being opened, from its extension (set by GetEdbForImport).
        /// </summary>
        protected FileType InputFileType { get; private set; }

        /// <summary>
        /// The factor every EDB length is multiplied by (Len): 1 unless the helper sets it for the
        /// document's units.
        /// </summary>
        protected double SUScaleFactor { get; set; }

        /// <summary>
        /// Opens the file into the target window (a new document for none).
        /// </summary>
        public abstract void OpenFile(string filename, Window targetWindow);

        /// <summary>
        /// The EDB to import for the file and whether it is a temporary copy to delete afterwards:
        /// a .def file is read from its own EDB directory; any other ECAD file is translated into a
        /// new EDB in the working directory. Null (after a message) when no EDB can be had.
        /// </summary>
        protected Tuple<string, bool> GetEdbForImport(string filename)
        {
            InputFileType = GetFileType(filename);
            if (InputFileType == FileType.EDB)
            {
                return new Tuple<string, bool>(Path.GetDirectoryName(Path.GetFullPath(filename)), false);
            }

            string edbPath = Path.Combine(WorkingDirectory,
                EdbHandler.GetUniqueName(Path.GetFileNameWithoutExtension(filename) + "_", ".aedb"));
            AnsTranslatorRunner translator = new AnsTranslatorRunner(filename, edbPath, Path.ChangeExtension(edbPath, ".log"), WorkingDirectory);
            if (!translator.Translate())
            {
                Message(string.Format("Failed to translate \"{0}\"", filename));
                return null;
            }
            return new Tuple<string, bool>(edbPath, true);
        }

        /// <summary>
        /// The file type by extension: .def an EDB, .anf ANF, .tgz ODB++, .xml IPC-2581, .gds, .sf
        /// and .strm GDSII stream; any other Unknown (the translator decides).
        /// </summary>
        private static FileType GetFileType(string filename)
        {
            switch (Path.GetExtension(filename).ToLowerInvariant())
            {
                case ".def":
                    return FileType.EDB;
                case ".anf":
                    return FileType.ANFv2;
                case ".tgz":
                    return FileType.ODB;
                case ".xml":
                    return FileType.IPC2581;
                case ".gds":
                case ".sf":
                case ".strm":
                    return FileType.GDS;
                default:
                    return FileType.Unknown;
            }
        }

        /// <summary>
        /// Releases an EDB left open by an earlier import, so the EDB API is free for this one.
        /// </summary>
        protected void UnlockEdbAPI()
        {
            if (ActiveEdb.dB != null)
            {
                ActiveEdb.CloseEDB(false);
            }
        }

        /// <summary>
        /// Shows the message to the user and writes it to the log.
        /// </summary>
        protected void Message(string message)
        {
            Logger.Info(message, nameof(ElectronicsDatabaseAddIn));
            MessageBox.Show(message, nameof(ElectronicsDatabaseAddIn), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Lets the user set the stackup of a GDS layout's layers (GDSImportForm): the layers kept
        /// for import take their elevation and thickness, the others are removed. False when the
        /// user cancels.
        /// </summary>
        protected bool ConfigureGDSLayersAndOptions()
        {
            LayerCollection lc = ActiveEdb.layout.GetLayerCollection();
            using (GDSImportForm form = new GDSImportForm(lc))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    Logger.Info("GDS layer configuration cancelled at import", "");
                    return false;
                }
                ApplyLayerInfo(form.ImportLayerInfo);
            }
            return true;
        }

        /// <summary>
        /// Reads the layer stackup from the .xml control file beside the input file, when there is
        /// one, and applies it to the layout's layers.
        /// </summary>
        protected void ProcessXmlControlFile(string path)
        {
            List<LayerInfo> layers;
            if (!LayerInfo.ReadXmlControlFile(path, out layers) || layers.Count == 0)
            {
                return;
            }
            Logger.Info(string.Format("Applying control file \"{0}\"", path), "");
            ApplyLayerInfo(layers);
        }

        /// <summary>
        /// Sets each named stackup layer's elevation and thickness; a layer marked not to import is
        /// removed from the layout.
        /// </summary>
        private void ApplyLayerInfo(IEnumerable<LayerInfo> layers)
        {
            LayerCollection lc = ActiveEdb.layout.GetLayerCollection();
            LayerCollection result = new LayerCollection();
            var infoByName = layers.GroupBy(li => li.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (ILayerReadOnly lyr in lc.Layers(LayerTypeSet.AllLayerSet))
            {
                LayerInfo info;
                Melmedex.Prireza.Edb.Cell.Layer copy = lyr.Clone(true);
                if (infoByName.TryGetValue(lyr.GetName(), out info))
                {
                    if (!info.Import)
                    {
                        continue;
                    }
                    StackupLayer stackupLayer = copy as StackupLayer;
                    if (stackupLayer != null)
                    {
                        stackupLayer.SetLowerElevation(info.ElevationVal);
                        stackupLayer.SetThickness(info.ThicknessVal);
                    }
                }
                result.AddLayers(new[] { copy });
            }
            ActiveEdb.layout.SetLayerCollection(result);
        }

        /// <summary>
        /// Zooms the active window to the imported design.
        /// </summary>
        protected void FitView()
        {
            Window window = Window.ActiveWindow;
            if (window != null)
            {
                window.ZoomExtents();
            }
        }

        /// <summary>
        /// An EDB length in the document (times SUScaleFactor).
        /// </summary>
        protected double Len(double value)
        {
            return value * SUScaleFactor;
        }

        /// <summary>
        /// The document point of an EDB position.
        /// </summary>
        protected Point CreatePoint(double x, double y, double z)
        {
            return Point.Create(Len(x), Len(y), Len(z));
        }

        /// <summary>
        /// The plane through three points; null when they lie on one line.
        /// </summary>
        protected Plane GetPlane(Point p1, Point p2, Point p3)
        {
            double ux = p2.X - p1.X, uy = p2.Y - p1.Y, uz = p2.Z - p1.Z;
            double vx = p3.X - p1.X, vy = p3.Y - p1.Y, vz = p3.Z - p1.Z;
            double nx = uy * vz - uz * vy, ny = uz * vx - ux * vz, nz = ux * vy - uy * vx;
            double ulen = Math.Sqrt(ux * ux + uy * uy + uz * uz);
            double nlen = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            if (ulen == 0 || nlen <= 1e-12 * ulen * ulen)
            {
                return null;
            }
            Direction dirX = Direction.Create(ux, uy, uz);
            // The frame's Y axis is the normal crossed with X, so it lies in the plane.
            Direction dirY = Direction.Create(ny * uz - nz * uy, nz * ux - nx * uz, nx * uy - ny * ux);
            return Plane.Create(Frame.Create(p1, dirX, dirY));
        }

        /// <summary>
        /// The EDB colour (red, green, blue) as a colour.
        /// </summary>
        protected Color ConvertEdbColor(Tuple<uint, uint, uint> color)
        {
            if (color == null)
            {
                return Color.Gray;
            }
            return Color.FromArgb((int)Math.Min(color.Item1, 255u), (int)Math.Min(color.Item2, 255u), (int)Math.Min(color.Item3, 255u));
        }

        /// <summary>
        /// The document's layer of that name, made in that colour when there is none.
        /// </summary>
        protected OblaLio.Api.V22.Layer CreateOrGetVisibilityLayer(Document doc, string name, Color color)
        {
            return doc.GetLayer(name) ?? OblaLio.Api.V22.Layer.Create(doc, name, color);
        }

        /// <summary>
        /// Gives the body its EDB colour; a dielectric body is shown transparent. The material name
        /// is written to the log with the body, as the document keeps no EDB materials.
        /// </summary>
        protected void AssignBodyProperties(DesignBody body, Tuple<uint, uint, uint> color, string material, bool isDielectric = false)
        {
            if (body == null)
            {
                return;
            }
            body.SetColor(null, ConvertEdbColor(color));
            if (isDielectric)
            {
                body.Style = BodyStyle.Transparent;
            }
            if (!string.IsNullOrEmpty(material))
            {
                Logger.Info(string.Format("Body material: {0}", material), "");
            }
        }

        /// <summary>
        /// The outline of the polygon (without its arcs) as closed curves at height z, first the
        /// outer loop, then each hole's.
        /// </summary>
        protected List<ITrimmedCurve> GetPolygonBoundary(PolygonData pd, double z = 0.0)
        {
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            PolygonData flat = pd.GetPolygonWithoutArcs();
            AddLoop(curves, flat.Points, z);
            foreach (PolygonData hole in flat.Holes)
            {
                AddLoop(curves, hole.Points, z);
            }
            return curves;
        }

        private void AddLoop(List<ITrimmedCurve> curves, IEnumerable<PointData> points, double z)
        {
            List<Point> pts = points.Select(p => CreatePoint(p.X.ToDouble(), p.Y.ToDouble(), z)).ToList();
            for (int i = 0; i < pts.Count; i++)
            {
                Point start = pts[i];
                Point end = pts[(i + 1) % pts.Count];
                // Repeated points give no segment.
                if (start != end)
                {
                    curves.Add(CurveSegment.Create(start, end));
                }
            }
        }

        /// <summary>
        /// The polygon as a body: a flat sheet at elevation for no thickness, else the solid from
        /// elevation up by thickness. Null when the polygon gives no planar region.
        /// </summary>
        protected Body CreatePolygonBody(PolygonData pd, double elevation, double thickness, string name = null)
        {
            List<ITrimmedCurve> boundary = GetPolygonBoundary(pd, elevation);
            if (boundary.Count < 3)
            {
                return null;
            }
            Plane plane = Plane.Create(Frame.Create(CreatePoint(0, 0, elevation), Direction.DirX, Direction.DirY));
            if (thickness <= 0)
            {
                return Body.CreatePlanarBody(plane, boundary);
            }
            return Body.ExtrudeProfile(new Profile(plane, boundary), Len(thickness));
        }

        /// <summary>
        /// Leaves the polygon's outline at elevation as design curves in the part (for a polygon
        /// whose body failed).
        /// </summary>
        protected void CreatePolygonDesignCurves(Part part, string layerName, PolygonData pd, double elevation)
        {
            foreach (ITrimmedCurve curve in GetPolygonBoundary(pd, elevation))
            {
                DesignCurve.Create(part, curve);
            }
            Logger.Info(string.Format("Outline of layer {0} left as curves", layerName), "");
        }

        /// <summary>
        /// The body of a 3D geometry from its triangles: each triangle a planar sheet, the sheets
        /// united (an open sleeve stays a sheet body).
        /// </summary>
        protected Body Create3DBodyFromTessellation(LayoutObjInstance3DGeometry geom, Part part)
        {
            Body result = null;
            foreach (Point3DData[] triangle in geom.GetTriangles())
            {
                Point p1 = CreatePoint(triangle[0].X, triangle[0].Y, triangle[0].Z);
                Point p2 = CreatePoint(triangle[1].X, triangle[1].Y, triangle[1].Z);
                Point p3 = CreatePoint(triangle[2].X, triangle[2].Y, triangle[2].Z);
                Plane plane = GetPlane(p1, p2, p3);
                if (plane == null)
                {
                    continue;
                }
                Body facet = Body.CreatePlanarBody(plane, new List<ITrimmedCurve>
                {
                    CurveSegment.Create(p1, p2), CurveSegment.Create(p2, p3), CurveSegment.Create(p3, p1)
                });
                if (result == null)
                {
                    result = facet;
                }
                else
                {
                    result.Unite(new List<Body> { facet });
                }
            }
            return result;
        }

        /// <summary>
        /// Blocks for the layout's stackup layers over its outline (each at its elevation, of its
        /// thickness, coloured as its layer), in the part; only the dielectric layers when
        /// dielectricsOnly. False when the layout has no outline.
        /// </summary>
        protected bool CreateLayerBlocks(Part parent, Layout layout, bool dielectricsOnly = false)
        {
            PolygonData outline = EdbHandler.GetOutlinePolygon(layout);
            if (outline == null)
            {
                Logger.Error(string.Format("No outline for layout {0}", layout.GetCell().GetName()), "");
                return false;
            }
            foreach (ILayerReadOnly lyr in layout.GetLayerCollection().Layers(LayerTypeSet.StackupLayerSet))
            {
                StackupLayer stackupLayer = lyr as StackupLayer;
                if (stackupLayer == null)
                {
                    continue;
                }
                bool isDielectric = stackupLayer.GetLayerType() == LayerType.DielectricLayer;
                if (dielectricsOnly && !isDielectric)
                {
                    continue;
                }
                try
                {
                    Body block = CreatePolygonBody(outline, stackupLayer.GetLowerElevation(), stackupLayer.GetThickness(), lyr.GetName());
                    if (block == null)
                    {
                        continue;
                    }
                    DesignBody body = DesignBody.Create(parent, lyr.GetName(), block);
                    AssignBodyProperties(body, lyr.GetColor(), stackupLayer.GetMaterial(true), isDielectric);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message + ex.StackTrace, "");
                }
            }
            return true;
        }
    }
}
