/*
 * Imports an electronics database layout into a modeling document as design bodies, grouped by net
 * and by layer. OpenFile prepares the database, lets the user pick a top circuit cell when there
 * are several, applies GDS options and any XML control file, then runs RenderLayout inside a write
 * task. RenderLayout walks every layout object instance: padstack instances go to
 * RenderPadstackInstance, and other objects have 2D polygons extruded through their stackup layer
 * or 3D tessellations turned into solids. GetOrCreateComponent caches parts and components by name
 * in Components, and each new body occurrence is recorded in Nets and Layers. After all geometry
 * is built, those two maps become groups. The database is closed and any temporary copy is deleted
 * when the import ends, whether it succeeded or not.
 */
using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.LayoutInstance;
using Melmedex.Prireza.EdbBuilderUtils;
using ElectronicsDatabaseAddIn.Forms;
using OblaLio.Api.V22;
using OblaLio.Api.V22.Extensibility;
using OblaLio.Api.V22.Geometry;
using OblaLio.Api.V22.Modeler;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Linq;
using StringComparer = Melmedex.Prireza.EdbBuilderUtils.StringComparer;
using Component = OblaLio.Api.V22.Component;
using Group = OblaLio.Api.V22.Group;
using Path = System.IO.Path;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// Opens an EDB layout and renders its geometry as design bodies
    /// </summary>
    internal class LayoutGeometryOpenHelper : BaseOpenHelper
    {
        /// <summary>
        /// Net name to the body occurrences on that net, kept in the order of the custom string
        /// comparer. AddDesignBodyToNet fills it and CreateNetGroups reads it, and it lasts for the
        /// life of this helper.
        /// </summary>
        private SortedDictionary<string, ICollection<IDocObject>> Nets { get; set; }
        /// <summary>
        /// Layer name to body occurrences. Names may carry an instance prefix such as "U1.TOP".
        /// CreateLayers seeds an empty list for each layer, so layers that never receive a body are
        /// skipped when groups are made.
        /// </summary>
        private Dictionary<string, ICollection<IDocObject>> Layers { get; set; }
        /// <summary>
        /// Cache of components keyed by plain name. A later request for the same name gets the
        /// first component back, whatever parent it asks from.
        /// </summary>
        private Dictionary<string, Component> Components { get; set; }
        public LayoutGeometryOpenHelper(string workingDir) : base(workingDir) 
        {
            Nets = new SortedDictionary<string, ICollection<IDocObject>>(new StringComparer());
            Layers = new Dictionary<string, ICollection<IDocObject>>();
            Components = new Dictionary<string, Component>();
        }

        /// <summary>
        /// GetEdbForImport supplies the database path and whether that path is a temporary copy. A
        /// null result or a null path means there is nothing to import.
        /// </summary>
        public override void OpenFile(string filename, OblaLio.Api.V22.Window targetWindow)
        {
            Tuple<string, bool> edbInfo = GetEdbForImport(filename);
            if (edbInfo == null) {
                return;
            }

            string edbPath = edbInfo.Item1;
            bool edbTemporary = edbInfo.Item2;
            if (edbPath == null) {
                return;
            }

            try { 
                // Unlock existing EDB API if it is locked.
                UnlockEdbAPI();

                // When the open fails, the message is shown and the method returns; the finally
                // block still closes the database and removes a temporary copy.
                if (!ActiveEdb.OpenAndInitEDB(edbPath, false)) 
                {
                    Message(string.Format("Failed to open \"{0}\"", edbPath));
                    return;
                }

                // Allow designating a cell to import when there is more than one
                if (ActiveEdb.dB.TopCircuitCells.Count() > 1)
                {
                    // The dialog lists the names of all top circuit cells. With a single top cell
                    // this block is skipped and the current cell is left unchanged.
                    using (SelectCellForm frm = new SelectCellForm(ActiveEdb.dB.TopCircuitCells.Select(c => c.GetName()).ToList(), 0))
                    {
                        frm.ShowDialog();

                        // Cancelling stops the import. Nothing has been created yet, so no
                        // document changes need undoing.
                        if (frm.DialogResult != System.Windows.Forms.DialogResult.OK)
                        {
                            Logger.Info("Select cell cancelled at import", "");
                            return;
                        }

                        string selected = frm.SelectedCell;
                        // The chosen cell and its layout replace the current ones, and rendering
                        // below uses ActiveEdb.cell.
                        ActiveEdb.cell = Melmedex.Prireza.Edb.Cell.Cell.FindByName(ActiveEdb.dB, CellType.CircuitCell, selected);
                        ActiveEdb.layout = ActiveEdb.cell.GetLayout();
                    }
                }

                // Configure GDS layers and other options if needed
                if (InputFileType == FileType.GDS && !ConfigureGDSLayersAndOptions())
                {
                    // Declining the GDS layer setup ends the import before any geometry is
                    // created.
                    return;
                }

                // Look for an .xml control file beside the input file
                if (String.Compare(Path.GetExtension(filename), ".xml", true) != 0) {
                    ProcessXmlControlFile(Path.ChangeExtension(filename, ".xml"));
                }

                // All document changes happen inside this single write task. RenderLayout's true
                // or false result is not used here.
                OblaLio.Api.V22.WriteBlock.ExecuteTask("Import Layout Geometry", () =>
                {
                    RenderLayout(ActiveEdb.cell, targetWindow);
                });

                // Zoom To Fit
                FitView();
            }
            catch (Exception e)
            {
                // Any failure during setup or rendering is shown to the user and logged with its
                // stack trace instead of propagating.
                Message(e.Message);
                Logger.Error(e.Message + e.StackTrace, "");
            }
            finally
            {
                // The database is closed even after a caught failure or an early return inside
                // the try.
                ActiveEdb.CloseEDB(false);

                // Deletion runs after CloseEDB, so the database is no longer open when its folder
                // is removed recursively.
                if (edbTemporary) {
                    Directory.Delete(edbPath, true);
                }
            }
        }

        /// <summary>
        /// Returns false without touching any document when the cell has no layout, and true once
        /// the layout part is attached to the main part.
        /// </summary>
        private bool RenderLayout(Cell cell, OblaLio.Api.V22.Window targetWindow)
        {
            Melmedex.Prireza.Edb.Cell.Layout layout = cell.GetLayout();
            if (layout.IsNull())
            {
                return false;
            }

            Document doc = null;
            // A supplied window is made active and its document is reused. Otherwise a new
            // document is created, and ActiveWindow is assumed to belong to it for the interaction
            // mode below.
            if (targetWindow != null)
            {
                OblaLio.Api.V22.Window.ActiveWindow = targetWindow;
                doc = OblaLio.Api.V22.Window.ActiveWindow.Document;
            }
            else
            {
                doc = OblaLio.Api.V22.Document.Create();
            }
            OblaLio.Api.V22.Window.ActiveWindow.InteractionMode = OblaLio.Api.V22.InteractionMode.Pan;

            MetricLengthUnit units = doc.Units.MetricUnits.Length;
            // SUScaleFactor is set to 1000 only for meter or millimeter length units; other units
            // keep whatever value it already had.
            if (units == MetricLengthUnit.Meters || units == MetricLengthUnit.Millimeters)
            {
                SUScaleFactor = 1000.0;
            }

            // Every body, component and group built below hangs off this part, which is placed in
            // the main part only at the end.
            Part layoutPart = Part.Create(doc, layout.GetCell().GetName());
            // The top layout's layers are registered without a prefix. Each cell instance's layers
            // get "instanceName." in front, the same prefix-dot-layer form used for body layer
            // names below.
            CreateLayers(doc, layout);
            foreach (CellInstance ci in layout.CellInstances)
            {
                string nm = ci.GetName();
                CreateLayers(doc, ci.GetReferenceLayout(), nm + ".");
            }

            // Dielectric blocks go into their own part, placed under the layout part, for every
            // input type except GDS and DPF.
            if (InputFileType != FileType.GDS && InputFileType != FileType.DPF)
            {
                Part dielectricsPart = Part.Create(doc, "Dielectrics");
                CreateLayerBlocks(dielectricsPart, layout, true);
                Component.Create(layoutPart, dielectricsPart);
            }

            // idx counts successfully created bodies. It makes 2D body names unique and is
            // reported as progress.
            var instances = layout.GetLayoutInstance().GetAllLayoutObjInstances().Items;
            int idx = 0;

            using (ProgressTracker pt = ProgressTracker.Create(instances.Count()))
            {
                foreach (LayoutObjInstance loi in instances)
                {
                    LayoutObj lobj = loi.GetLayoutObj();
                    // Terminals produce no geometry. Padstack instances are built by
                    // RenderPadstackInstance, which creates holes, pads and solder balls.
                    if (lobj.GetObjType() == LayoutObjType.Terminal)
                    {
                        continue;
                    }

                    if (lobj.GetObjType() == LayoutObjType.PadstackInstance)
                    {
                        RenderPadstackInstance(layoutPart, loi);
                        continue;
                    }

                    // The last context entry is the innermost instance name. When it is absent or
                    // empty, layer names stay unprefixed.
                    string layerPrefix = loi.GetContext().LastOrDefault();

                    // This placement elevation is added to every layer elevation, so geometry from
                    // placed cells sits at its placed height.
                    double zOffset = loi.GetLayoutInstanceContext().GetTopOrBlackBox().GetPlacementElevation();
                    string nm = GetNetName(lobj);
                    Component cmpInst = null;
                    string cmpNm = GetComponentName(lobj);
                    // A component member gets a "Components" part under the layout part, and under
                    // that a part named after its component, for example "Components" then "U1".
                    if (cmpNm != null) {
                        Component cmp;
                        Part tmpPart;
                        GetOrCreateComponent(layoutPart, "Components", out cmp, out tmpPart);
                        GetOrCreateComponent(tmpPart, cmpNm, out cmpInst, out tmpPart);
                    }

                    // The component's part is found by name among the document's parts, taking the
                    // first match.
                    Part cmpPart = (cmpInst != null) ?
                        layoutPart.Document.Parts.Where(p => p.Name == cmpNm).FirstOrDefault() : layoutPart;

                    foreach (ILayerReadOnly lyr in loi.GetLayers())
                    {
                        // For example, prefix "U1" and layer "TOP" give "U1.TOP"; the layer groups
                        // are keyed by this name.
                        string lyrName = string.IsNullOrEmpty(layerPrefix) ? lyr.GetName() : layerPrefix + "." + lyr.GetName();

                        foreach (LayoutObjInstanceGeometry geom in loi.GetGeometries(lyr))
                        {
                            pt.Progress = idx;

                            try
                            {
                                if (geom.Is2DGeometry())
                                {
                                    // 2D geometry on layers outside the stackup has no elevation
                                    // to extrude from, so it is skipped, and idx does not advance.
                                    if (!lyr.IsStackupLayer())
                                    {
                                        continue;
                                    }

                                    // For example, "TOP_12" for the thirteenth body created.
                                    string bodyName = string.Format("{0}_{1}", lyrName, idx);
                                    pt.Message = string.Format("Creating body {0}", bodyName);

                                    StackupLayer stackupLayer = lyr as StackupLayer;
                                    bool isDielectric = stackupLayer.GetLayerType() == LayerType.DielectricLayer;
                                    LayoutObjInstance2DGeometry geom2D = geom as LayoutObjInstance2DGeometry;

                                    // Create 2D geometry
                                    Body layerBody = Create2DBodyFromPolygonData(geom2D, stackupLayer, zOffset);
                                    // A null body means the geometry is negative, the polygon is
                                    // empty, or body creation threw. The outline is then drawn as
                                    // design curves at the layer's lower elevation plus the
                                    // offset, so it stays visible.
                                    if (layerBody == null)
                                    {
                                        Logger.Error(string.Format("Polygon profile failed on layer {0}", lyrName), "");

                                        PolygonData pd = geom2D.GetPolygonData(true);
                                        GetPolygonBoundary(pd);
                                        CreatePolygonDesignCurves(cmpPart, lyr.GetName(), geom2D.GetPolygonData(true), 
                                            stackupLayer.GetLowerElevation() + zOffset);
                                        continue;
                                    }

                                    // Without a component, bodies are placed in one shared part
                                    // per layer named "<layer> Metal" under the layout part.
                                    Part layerPart = cmpPart;
                                    Component layerCmp = cmpInst;

                                    if (cmpInst == null) {
                                        // Create a part and component for each layer
                                        GetOrCreateComponent(layoutPart, lyrName + " Metal", out layerCmp, out layerPart);
                                    }

                                    // Occurrences are taken through the owning component, so the
                                    // groups refer to the placed instance and not the bare part
                                    // body.
                                    DesignBody body = DesignBody.Create(layerPart, bodyName, layerBody);
                                    AssignBodyProperties(body, lyr.GetColor(), geom.GetMaterial(), isDielectric);

                                    AddDesignBodyToNet(nm, body.GetOccurrence(layerCmp));
                                    AddDesignBodyToLayer(lyrName, body.GetOccurrence(layerCmp));
                                    // The visibility layer is assigned only when the document
                                    // already has one with this name, for example one made by
                                    // CreateLayers.
                                    OblaLio.Api.V22.Layer spclyr = doc.GetLayer(lyrName);
                                    if (spclyr != null)
                                    {
                                        body.Layer = spclyr;
                                    }
                                }
                                else
                                {
                                    // Create 3D solid
                                    pt.Message = string.Format("Creating 3D body on layer {0}", lyrName);

                                    LayoutObjInstance3DGeometry geom3D = geom as LayoutObjInstance3DGeometry;
                                    // 3D bodies are named by layer only, so several on one layer
                                    // share a name. Outside components they are collected in a
                                    // shared "3D" part.
                                    Body layerBody = Create3DBodyFromTessellation(geom3D, cmpPart);
                                    if (lobj is Bondwire)
                                    {
                                        // Bondwire geometry from the API is an unfilled sleeve.
                                        // The end caps must be created and united with the sleeve.
                                        layerBody = CapBondwireEndsToCreateSolid(layerBody);
                                    }

                                    Part layerPart = cmpPart;
                                    Component layerCmp = cmpInst;

                                    if (cmpInst == null) {
                                        // Create a part and component for 3D bodies
                                        GetOrCreateComponent(layoutPart, "3D", out layerCmp, out layerPart);
                                    }

                                    DesignBody body = DesignBody.Create(layerPart, lyrName, layerBody);
                                    AssignBodyProperties(body, lyr.GetColor(), geom.GetMaterial(), false);

                                    AddDesignBodyToNet(nm, body.GetOccurrence(layerCmp));
                                    AddDesignBodyToLayer(lyrName, body.GetOccurrence(layerCmp));
                                }

                                // Reached only after a body is created. A thrown exception skips
                                // the increment, reports the layer and net, and moves on to the
                                // next geometry.
                                idx++;
                            }
                            catch (Exception ex)
                            {
                                Message(string.Format("Failed to create body on layer \"{0}\" net \"{1}\": {2}", lyrName, nm, ex.Message));
                            }
                        }
                    }
                }
            }

            // Groups are built only after every body exists. A failure here is logged, and the
            // layout part is still added to the document.
            try 
            {
                CreateNetGroups(layoutPart);
                CreateLayerGroups(layoutPart);
            }
            catch (Exception ex) 
            {
                Logger.Error(ex.Message + ex.StackTrace, "");
            }
            Component.Create(doc.MainPart, layoutPart);

            return true;
        }

        /// <summary>
        /// Registers a visibility layer for every layer of any type, with its converted color. The
        /// Layers entry is reset to an empty list, which replaces anything already collected under
        /// that name.
        /// </summary>
        private void CreateLayers(Document doc, Melmedex.Prireza.Edb.Cell.Layout layout, string prefix = "")
        {
            IEnumerable<ILayerReadOnly> layers = layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet);
            foreach (ILayerReadOnly lyr in layers)
            {
                string nm = prefix + lyr.GetName();
                CreateOrGetVisibilityLayer(doc, nm, ConvertEdbColor(lyr.GetColor()));
                Layers[nm] = new List<IDocObject>();
            }
        }

        /// <summary>
        /// Builds one padstack instance in two passes. The first pass finds a vent polygon and
        /// extrudes it through the instance's layer range as a hole body. The second pass builds
        /// pads on the non-dielectric stackup layers, skipping that vent outline, and turns 3D
        /// geometry into solder balls.
        /// </summary>
        private void RenderPadstackInstance(Part parent, LayoutObjInstance loi)
        {
            LayoutObj lobj = loi.GetLayoutObj();
            PadstackInstance psi = lobj as PadstackInstance;

            ulong id = psi.GetId();
            string nm = GetNetName(lobj);
            Component cmpInst = null;
            string cmpNm = GetComponentName(lobj);
            // Component membership is resolved exactly as in RenderLayout, with parts under a
            // shared "Components" part.
            if (cmpNm != null) {
                Component cmp;
                Part tmpPart;
                GetOrCreateComponent(parent, "Components", out cmp, out tmpPart);
                GetOrCreateComponent(tmpPart, cmpNm, out cmpInst, out tmpPart);
            }

            Part cmpPart = (cmpInst != null) ?
                parent.Document.Parts.Where(p => p.Name == cmpNm).FirstOrDefault() : parent;

            string layerPrefix = loi.GetContext().LastOrDefault();

            LayoutInstanceContext cntxt = loi.GetLayoutInstanceContext();
            double zOffset = cntxt.GetTopOrBlackBox().GetPlacementElevation();
            IEnumerable<ILayerReadOnly> stackupLayers = cntxt.GetTopOrBlackBox().GetLayout().GetLayerCollection().Layers(LayerTypeSet.StackupLayerSet);

            PolygonData ventPolys = null;
            string PSMaterial = psi.GetPadstackDef().GetData().GetMaterial();
            // An empty padstack material becomes "UNDEFINED". This material is used only for the
            // hole body.
            PSMaterial = string.IsNullOrEmpty(PSMaterial) ? "UNDEFINED" : PSMaterial;
            foreach (ILayerReadOnly lyr in stackupLayers)
            {                
                foreach (LayoutObjInstanceGeometry geom in loi.GetGeometries(lyr))
                {
                    LayoutObjInstance2DGeometry geom2D = geom as LayoutObjInstance2DGeometry;
                    if (geom2D == null)
                    {
                        continue;
                    }

                    // A PadstackInstance will have a vent hole polygon on all appropriate layers
                    PolygonData pd = geom2D.GetPolygonData(true);
                    // Only the first 2D polygon found is kept, so the order of the stackup layers
                    // decides which outline becomes the vent.
                    if (ventPolys == null)
                    {
                        ventPolys = pd;
                    }
                }
            }
            
            // Vent holes
            DesignBody holeBody = null;
            if (ventPolys != null)
            {
                ILayerReadOnly minLayer, maxLayer;
                psi.GetLayerRange(out minLayer, out maxLayer);

                IStackupLayerReadOnly stackupLayerA = minLayer as IStackupLayerReadOnly;
                IStackupLayerReadOnly stackupLayerB = maxLayer as IStackupLayerReadOnly;

                // Both ends of the layer range must be stackup layers to have elevations. For
                // example, lower and upper elevations of 0 and 0.035 for A and 1.6 and 1.635 for B
                // give a hole from 0 to 1.635, which is 1.635 thick, starting at zOffset.
                if (stackupLayerA != null && stackupLayerB != null)
                {
                    double maxElevation = Math.Max(stackupLayerA.GetUpperElevation(), stackupLayerB.GetUpperElevation());
                    double minElevation = Math.Min(stackupLayerA.GetLowerElevation(), stackupLayerB.GetLowerElevation());

                    try
                    {
                        Body layerBody = CreatePolygonBody(ventPolys, minElevation + zOffset, maxElevation - minElevation, null);
                        if (layerBody != null)
                        {
                            // For example, "U1.hole.42" inside a component, or "hole.42" in the
                            // shared "Holes" part.
                            string bodyName = (cmpInst != null) ? string.Format("{0}.hole.{1}", psi.GetName(), id) : string.Format("hole.{0}", id);
                            Part holePart = cmpPart;
                            Component holeCmp = cmpInst;

                            if (cmpInst == null) {
                                // Create a part and component for holes
                                GetOrCreateComponent(parent, "Holes", out holeCmp, out holePart);
                            }

                            holeBody = DesignBody.Create(holePart, bodyName, layerBody);
                            // Holes get a fixed grey color and the padstack material. They join
                            // their net group but no layer group.
                            AssignBodyProperties(holeBody, new Tuple<uint, uint, uint>(192, 192, 192), PSMaterial, false);

                            AddDesignBodyToNet(nm, holeBody.GetOccurrence(holeCmp));
                        }
                    }
                    catch (Exception ex)
                    {
                        Message(ex.Message);
                        Logger.Error(ex.Message + ex.StackTrace, "");
                    }
                }
            }

            foreach (ILayerReadOnly lyr in loi.GetLayers())
            {
                string lyrName = string.IsNullOrEmpty(layerPrefix) ? lyr.GetName() : layerPrefix + "." + lyr.GetName();
                if (!lyr.IsStackupLayer())
                {
                    continue;
                }

                StackupLayer stackupLayer = lyr as StackupLayer;
                if (stackupLayer.GetLayerType() == LayerType.DielectricLayer)
                {
                    continue;
                }

                int i = 0;
                foreach (LayoutObjInstanceGeometry geom in loi.GetGeometries(lyr))
                {
                    if (geom.Is2DGeometry())
                    {
                        // Create 2D geometry
                        LayoutObjInstance2DGeometry geom2D = geom as LayoutObjInstance2DGeometry;

                        // A polygon whose bounding circle has exactly the vent's center and radius
                        // is treated as the vent outline, which the hole body already covers, so
                        // no pad is built for it.
                        if (ventPolys != null && geom2D.GetPolygonData(true).GetBoundingCircleCenter() == ventPolys.GetBoundingCircleCenter()
                            && geom2D.GetPolygonData(true).GetBoundingCircleRadius() == ventPolys.GetBoundingCircleRadius())
                        {
                            continue;
                        }

                        Body layerBody = Create2DBodyFromPolygonData(geom2D, stackupLayer, zOffset);
                        if (layerBody == null)
                        {
                            continue;
                        }

                        // i restarts on each layer, giving names such as "TOP.42_0" and
                        // "TOP.42_1", or "U1.TOP.42_0" inside a component.
                        string bodyName = (cmpInst != null) ? string.Format("{0}.{1}.{2}_{3}", psi.GetName(), lyrName, id, i++)
                            : string.Format("{0}.{1}_{2}", lyrName, id, i++);
                        Part layerPart = cmpPart;
                        Component layerCmp = cmpInst;

                        if (cmpInst == null) {
                            // Create a part and component for each layer
                            GetOrCreateComponent(parent, lyrName + " Metal", out layerCmp, out layerPart);
                        }

                        DesignBody body = DesignBody.Create(layerPart, bodyName, layerBody);
                        AssignBodyProperties(body, lyr.GetColor(), geom.GetMaterial(), false);

                        AddDesignBodyToNet(nm, body.GetOccurrence(layerCmp));
                        AddDesignBodyToLayer(lyrName, body.GetOccurrence(layerCmp));
                        OblaLio.Api.V22.Layer spclyr = parent.Document.GetLayer(lyrName);
                        if (spclyr != null)
                        {
                            body.Layer = spclyr;
                        }
                    }
                    else 
                    {
                        // Create 3D solid geometry
                        LayoutObjInstance3DGeometry geom3D = geom as LayoutObjInstance3DGeometry;
                        Body layerBody = Create3DBodyFromTessellation(geom3D, cmpPart);

                        // Ball names depend only on the instance, so each 3D geometry of one
                        // padstack instance gets the same name.
                        string bodyName = (cmpInst != null) ? string.Format("{0}.ball", psi.GetName()) : string.Format("ball.{0}", id);
                        Part layerPart = cmpPart;
                        Component layerCmp = cmpInst;

                        if (cmpInst == null) {
                            // Create a part and component for solder balls
                            GetOrCreateComponent(parent, "Solderballs", out layerCmp, out layerPart);
                        }

                        DesignBody body = DesignBody.Create(layerPart, bodyName, layerBody);
                        AssignBodyProperties(body, new Tuple<uint, uint, uint>(192, 192, 192), geom.GetMaterial(), false);

                        AddDesignBodyToNet(nm, body.GetOccurrence(layerCmp));
                    }
                }
            }
        }

        /// <summary>
        /// Extrudes a positive polygon through its stackup layer. For example, a lower elevation of
        /// 0.1, an offset of 0.5 and a thickness of 0.035 give a body from 0.6 to 0.635. Negative
        /// geometry, an empty polygon or a thrown exception gives null.
        /// </summary>
        private Body Create2DBodyFromPolygonData(LayoutObjInstance2DGeometry geom, StackupLayer lyr, double elOffset = 0.0)
        {
            if (geom.IsNegative())
            {
                return null;
            }

            double bottomElevation = lyr.GetLowerElevation();
            double thickness = lyr.GetThickness();
            PolygonData pd = geom.GetPolygonData(true);
            if (pd.Count == 0)
            {
                return null;
            }

            Body layerBody = null;
            try
            {
                layerBody = CreatePolygonBody(pd, bottomElevation + elOffset, thickness, lyr.GetName());
            }
            catch (Exception ex)
            {
                Message(ex.Message);
                Logger.Error(ex.Message + ex.StackTrace, "");
            }

            return layerBody;
        }

        /// <summary>
        /// Collects the open boundary edges of the sleeve, which are edges with one adjacent face.
        /// It chains one connected loop from the first such edge and treats the remaining edges as
        /// the other end. Each end is closed with a planar face that is united with the sleeve.
        /// Whenever ends can't be found, sorted or planed, or when uniting fails, the body is
        /// returned unchanged.
        /// </summary>
        private Body CapBondwireEndsToCreateSolid(Body body)
        {
            List<Edge> ends = new List<Edge>();
            foreach (Face face in body.Faces)
            {
                foreach (Loop loop in face.Loops)
                {
                    foreach (Edge edge in loop.Edges)
                    {
                        if (edge.Faces.Count == 1)
                        {
                            ends.Add(edge);
                        }
                    }
                }
            }

            if (ends.Count == 0)
            {
                return body;
            }

            // NOTE: There is assumption here that 1st and last cap loops are planar. Is it possible to have a multi-angled end?
            List<Edge> loop1 = new List<Edge>(); // Sort edges into connected loop
            loop1.Add(ends[0]);
            ends.RemoveAt(0);

            // The chain grows only while some remaining edge starts at the vertex where the last
            // edge ends. Edges running the opposite way stop it.
            while (ends.Where(e => loop1.Last().EndVertex == e.StartVertex).Any())
            {
                loop1.Add(ends.Where(e => loop1.Last().EndVertex == e.StartVertex).First());
                ends.Remove(loop1.Last());
            }

            // A planar cap needs at least three edges on each end, which also makes ends[1] safe
            // to read below.
            if (loop1.Count < 3 || ends.Count < 3)
            {
                return body;
            }

            Plane p1 = GetPlane(loop1[0].StartPoint, loop1[0].EndPoint, loop1[1].EndPoint);
            Point p3 = ends[0].StartPoint;
            Point p4 = ends[0].EndPoint;
            Point p5 = ends[1].EndPoint;
            // When ends[1]'s end point repeats a point of the first edge, its start point is used
            // instead, so the second plane is built from three distinct points.
            if (p5 == p3 || p5 == p4)
            {
                p5 = ends[1].StartPoint;
            }
            Plane p2 = GetPlane(p3, p4, p5);

            // When either plane can't be built, the sleeve is returned uncapped.
            if (p1 == null || p2 == null)
            {
                return body;
            }

            try
            {
                Body b1 = Body.CreatePlanarBody(p1, loop1.Select(e => (ITrimmedCurve)e).ToList());
                Body b2 = Body.CreatePlanarBody(p2, ends.Select(e => (ITrimmedCurve)e).ToList());
                body.Unite(new List<Body>() { b1, b2 });
            }
            catch (Exception) { }
            
            return body;
        }

        /// <summary>
        /// Get net name from layout object
        /// </summary>
        /// <param name="lobj">LayoutObj</param>
        /// <returns>Name of net or null if not applicable</returns>
        private string GetNetName(LayoutObj lobj)
        {
            Connectable cnxble = lobj as Connectable;
            if (cnxble == null)
            {
                return null;
            }

            Melmedex.Prireza.Edb.Cell.Net net = cnxble.GetNet();
            // The check covers both a C# null reference and the API's null object.
            if (net == null || net.IsNull())
            {
                return null;
            }

            return net.GetName();
        }

        /// <summary>
        /// Get component name from layout object
        /// </summary>
        /// <param name="lobj">LayoutObj</param>
        /// <returns>Name of component or null if not applicable</returns>
        private string GetComponentName(LayoutObj lobj)
        {
            Connectable cnxble = lobj as Connectable;
            if (cnxble == null)
            {
                return null;
            }

            // Note: GetPrimGroup returns Null, while GetGroup returns the component.
            // To avoid name collision with OblaLio.Api.V22.Component class, specifics must be used.
            Melmedex.Prireza.Edb.Cell.Hierarchy.Component cmp =
                cnxble.GetGroup() as Melmedex.Prireza.Edb.Cell.Hierarchy.Component;
            // Only a group that is a hierarchy component yields a name. Other groups, or none,
            // give null.
            if (cmp == null || cmp.IsNull())
            {
                return null;
            }

            return cmp.GetName();
        }

        /// <summary>
        /// Get Component named part 
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="nm">name for component</param>
        /// <param name="cmp">Returns component of the part</param>
        /// <param name="inst">Returns part for the component</param>
        private void GetOrCreateComponent(Part parent, string nm, out Component cmp, out Part inst)
        {
            // Null inputs produce null outputs, which callers pass on as a missing component.
            if (parent == null || nm == null)
            {
                cmp = null;
                inst = null;
                return;
            }

            // A cache hit returns the stored component, and the part is looked up by name in the
            // document, taking the first match.
            if (Components.ContainsKey(nm))
            {
                cmp = Components[nm];
                inst = parent.Document.Parts.Where(p => p.Name == nm).FirstOrDefault();
                return;
            }

            // Create a part and a component for the name
            inst = Part.Create(parent.Document, nm);
            // The new part is placed as a component under the given parent and cached under its
            // name.
            Components.Add(nm, Component.Create(parent, inst));
            cmp = Components[nm];
        }

        /// <summary>
        /// Add Body to a Net
        /// </summary>
        /// <remarks>
        /// This keeps track of DesignBodies in a Net to group them in Net groups when
        /// done with the import process.
        /// </remarks>
        /// <param name="net">Name of net</param>
        /// <param name="body">DesignBody to add to the net</param>
        private void AddDesignBodyToNet(string net, IDesignBody body)
        {
            // Bodies with no net name are not grouped.
            if (string.IsNullOrEmpty(net))
            {
                return;
            }

            if (!Nets.ContainsKey(net))
            {
                Nets[net] = new List<IDocObject>();
            }

            Nets[net].Add(body);
        }

        /// <summary>
        /// Create Net group objects after layout is rendered
        /// </summary>
        private void CreateNetGroups(Part parent)
        {
            // Group names join the part name and the key, for example "Board.Net.GND". Groups are
            // created in the main part, and nets with no bodies are skipped.
            foreach (var item in Nets)
            {
                if (item.Value.Count == 0)
                {
                    continue;
                }
                Group.Create(parent.Document.MainPart, string.Format("{0}.Net.{1}", parent.Name, item.Key), item.Value);
            }
        }

        /// <summary>
        /// Add Body to a Layer
        /// </summary>
        /// <remarks>
        /// This keeps track of DesignBodies in a Layer to group them in Layer groups when
        /// done with the import process.
        /// </remarks>
        /// <param name="lyr">Name of layer</param>
        /// <param name="body">DesignBody to add to the Layer</param>
        private void AddDesignBodyToLayer(string lyr, IDesignBody body)
        {
            // Bodies with no layer name are not grouped.
            if (string.IsNullOrEmpty(lyr))
            {
                return;
            }

            if (!Layers.ContainsKey(lyr))
            {
                Layers[lyr] = new List<IDocObject>();
            }

            Layers[lyr].Add(body);
        }

        /// <summary>
        /// Create Layer group objects after layout is rendered
        /// </summary>
        private void CreateLayerGroups(Part parent)
        {
            // For example, "Board.Layer.U1.TOP". Layers seeded by CreateLayers that received no
            // bodies are skipped.
            foreach (var item in Layers)
            {
                if (item.Value.Count == 0)
                {
                    continue;
                }
                Group.Create(parent.Document.MainPart, string.Format("{0}.Layer.{1}", parent.Name, item.Key), item.Value);
            }
        }
    }
}
