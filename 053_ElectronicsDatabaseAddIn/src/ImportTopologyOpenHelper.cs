using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.EdbBuilderUtils;
using ElectronicsDatabaseAddIn.Forms;
using OblaLio.Api.V22;
using OblaLio.Api.V22.Extensibility;
using OblaLio.Api.V22.Geometry;
using OblaLio.Api.V22.Modeler;
using OblaLio.Api.V22.Unsupported;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using StringComparer = Melmedex.Prireza.EdbBuilderUtils.StringComparer;
using System.Windows.Forms;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// Open helper class used to import EDB topology.
    /// </summary>
    class ImportTopologyOpenHelper : BaseOpenHelper
    {
        /// <inheritdoc/>
        public ImportTopologyOpenHelper(string workingDir) : base(workingDir)
        {

        }

        /// <inheritdoc/>
        public override void OpenFile(string filename, Window targetWindow)
        {
            var pair = GetEdbForImport(filename);
            if (pair == null) return;
            var fileName = pair.Item1;
            var isExtracted = pair.Item2;
            // A null path means nothing usable was provided, so the import stops before the EDB is
            // opened or closed.
            if (fileName == null) return;

            try
            {
                // The API must be unlocked before any EDB call, including opening the file.
                UnlockEdbAPI();

                //open EDB
                var ret = ActiveEdb.OpenAndInitEDB(fileName);
                if (!ret)
                {
                    Message(string.Format("Failed to open \"{0}\"", fileName));
                    return;
                }

                //select cell if multiple
                if (ActiveEdb.dB.TopCircuitCells.Count() > 1)
                {
                    //create cell selection form
                    string selCellNm;
                    using (var selection = new SelectCellForm(ActiveEdb.dB.TopCircuitCells.Select(c => c.GetName()).ToList()))
                    {
                        if (selection.ShowDialog() != DialogResult.OK)
                        {
                            Logger.Info("Select cell cancelled at import", "");
                            return;
                        }

                        //re-set cell selection
                        selCellNm = selection.SelectedCell;
                    }
                    // The selected cell replaces the default cell and layout so that the rest of
                    // the import uses the user's choice.
                    ActiveEdb.cell = Melmedex.Prireza.Edb.Cell.Cell.FindByName(ActiveEdb.dB, CellType.CircuitCell, selCellNm);
                    ActiveEdb.layout = ActiveEdb.cell.GetLayout();
                }

                //configure import for GDS
                if (InputFileType == FileType.GDSII && !ConfigureGDSLayersAndOptions())
                {
                    // Cancelling the GDS options ends the import; the EDB is still closed below,
                    // because the clean-up is in the finally block.
                    return;
                }

                //re-process API control file
                this.ProcessXmlControlFile(Path.ChangeExtension(filename, ".xml"));

                //import into new SC design
                WriteBlock.ExecuteTask("Import Layer Topology", new Task(delegate ()
                {
                    //create topology
                    CreateCellTopology(ActiveEdb.cell, targetWindow);

                }));

                //fit view
                FitView();
            }
            catch (Exception e)
            {
                // Errors are shown to the user rather than rethrown, so that clean-up below still
                // runs.
                Message(e.Message);
            }
            finally
            {
                //close EDB
                ActiveEdb.CloseEDB();

                //if extracted, delete extracted folder
                if (isExtracted)
                {
                    Directory.Delete(fileName, true);
                }
            }
        }

        /// <summary>
        /// Creates a cell topology.
        /// </summary>
        /// <param name="cell">Cell to create topology for</param>
        /// <param name="targetWindow">Target window to use for import</param>
        private bool CreateCellTopology(Melmedex.Prireza.Edb.Cell.Cell cell, Window targetWindow)
        {
            //get layout
            var layout = cell.GetLayout();
            if (layout.IsNull())
                return false;

            //activate target SC window or if null create new window
            if (targetWindow != null)
            {
                Window.ActiveWindow = targetWindow;
            }
            else
            {
                Document.Create();
            }

            //update imported units to be consistent
            var doc = Window.ActiveWindow.Document;
            Window.ActiveWindow.InteractionMode = InteractionMode.Solid;
            var lengthUnit = doc.Units.MetricUnits.Length;
            // In metre or kilometre documents, imported lengths are scaled by 1000 through
            // SUScaleFactor so that the imported units stay consistent.
            if (lengthUnit == MetricLengthUnit.Meters || lengthUnit == MetricLengthUnit.Kilometers)
            {
                SUScaleFactor = 1000;
            }

            //create cell part
            var cellPart = Part.Create(doc, layout.GetCell().GetName());
            if (!CreateLayoutTopology(cellPart, layout))
            {
                // This closes the EDB early on failure; OpenFile also closes it afterwards, so
                // closing must tolerate being called twice.
                ActiveEdb.CloseEDB();
                return false;
            }

            //share topology
            cellPart.ShareTopology = ShareTopologyType.Share;

            //add layout component
            var cellCmp = Component.Create(doc.MainPart, cellPart);

            //done
            return true;
        }

        /// <summary>
        /// Creates an assembly for the EDB layout.
        /// </summary>
        /// <param name="parent">Part to create components on</param>
        /// <param name="layout">Layout to create components for</param>
        private bool CreateLayoutTopology(Part parent, Layout layout)
        {
            //create layer blocks
            if (!CreateLayerBlocks(parent, layout))
            {
                return false;
            }

            //create sball bodies
            CreateSolderballs(parent, layout);

            //create component footprints
            CreateComponentFootprints(parent, layout);

            //create sub-instances
            foreach (var ci in layout.CellInstances)
            {
                // Footprint cells are drawn as component bodies by CreateComponentFootprints, so
                // they are not also instantiated as sub-layouts.
                if (ci.GetReferenceLayout().GetCell().IsFootprint())
                    continue;

                var layoutInst = ci.GetReferenceLayout();
                var cell = layoutInst.GetCell();
                var instCellNm = cell.GetName();

                // Parts are matched by cell name, so a layout referenced by several instances is
                // built once and reused; this recursion has no depth guard and relies on the
                // layout hierarchy being acyclic.
                var layPart = parent.Document.Parts.Where(p => p.Name == instCellNm).FirstOrDefault();
                if (layPart == null)
                {
                    //create part
                    layPart = Part.Create(parent.Document, instCellNm);

                    //create layout topology
                    CreateLayoutTopology(layPart, layoutInst);
                }

                //create component
                var layCmp = Component.Create(parent, layPart);

                //apply transformation to get from def layout to instance location
                var transf = Matrix.Identity;
                if (ci.Is3DPlacement())
                {
                    //get 3D transform
                    Point3DData xl = default(Point3DData), yl = default(Point3DData), zl = default(Point3DData);
                    Melmedex.Prireza.Edb.Utility.Value angle = default(Melmedex.Prireza.Edb.Utility.Value);
                    Point3DData loffset = default(Point3DData);
                    if (ci.Get3DTransformation(ref xl, ref yl, ref zl, ref angle, ref loffset))
                    {
                        //if mirrored, mirror component about YZ plane
                        if (ci.GetTransform().Mirror)
                        {
                            var C = MatrixMethods.GetMirror(Plane.PlaneYZ);
                            layCmp.Transform(C);
                        }

                        //get design direction. proceed with rotation if directions are aligned
                        var dirX = Direction.Create(Len(yl.X), Len(yl.Y), Len(yl.Z));
                        var dirZ = Direction.Create(Len(zl.X), Len(zl.Y), Len(zl.Z));
                        // Rotation is applied only when the two EDB direction vectors have the
                        // same unit vector; otherwise only mirror and translation are applied.
                        if (dirX.UnitVector == dirZ.UnitVector)
                        {
                            //transform for rotation
                            var axis = Line.Create(CreatePoint(xl.X, xl.Y, xl.Z), dirZ);
                            layCmp.Transform(Matrix.CreateRotation(axis, angle));
                        }

                        //transform by translation
                        var offset = loffset;
                        var off = Vector.Create(Len(offset.X), Len(offset.Y), Len(offset.Z));
                        layCmp.Transform(Matrix.CreateTranslation(off));
                    }
                }
                else
                {
                    //get 2D transformations
                    var trans = Transform2DToMatrix(ci.GetTransform());
                    foreach (var t in trans)
                    {
                        layCmp.Transform(t);
                    }

                    //get instance placement layer
                    var iplre = ci.GetPlacementLayer() as IStackupLayerReadOnly;
                    if (iplre != null)
                    {
                        //no flipping in SC so move instance to top
                        var zoff = iplre.GetLowerElevation() + iplre.GetThickness();
                        if (zoff != 0)
                        {
                            var toc = Matrix.CreateTranslation(Vector.Create(0, 0, Len(zoff)));
                            layCmp.Transform(toc);
                        }
                    }
                }
            }

            //done
            return true;
        }

        /// <summary>
        /// Create solderballs, as per settings in Options Page.
        /// </summary>
        /// <param name="parent">Part to create sballs in</param>
        /// <param name="layout">Layout to get sball placement from</param>
        private void CreateSolderballs(Part parent, Layout layout)
        {
            //get addin
            var addIn = OblaLio.Api.V22.Extensibility.AddIn.GetInstance<EDBAddIn>();

            //get generation method
            var handled = Properties.Settings.Default.SolderballsMode == 0;

            //time the operation
            var sw = Stopwatch.StartNew();

            //get top & bottom signal layers
            ILayerReadOnly topSig, botSig;
            if (HfssUtilities.GetTopBottomSignalLayers(layout, out topSig, out botSig))
            {
                var topLayerName = topSig.GetName();
                var botLayerName = botSig.GetName();

                //create for components
                foreach (var g in layout.Groups)
                {
                    var cmp = g as Melmedex.Prireza.Edb.Cell.Hierarchy.Component;
                    if (cmp != null)
                    {
                        var cmpName = cmp.GetName();

                        if (handled)
                        {
                            //create solderball block from component bounding box
                            CreateSolderballBlock(parent, cmp, topSig, botSig);
                        }
                        else
                        {
                            //create round solderballs using instancing
                            CreateSolderballsWithInstancing(parent, cmp, topSig, botSig);
                        }
                    }
                }
            }
            sw.Stop();

            //report
            Logger.Info(string.Format("Create sballs for {0}: {1}", layout.GetCell().GetName(), sw.ElapsedMilliseconds), "");
        }

        /// <summary>
        /// Create solderball block from the component bounding box and assign solder material.
        /// </summary>
        /// <param name="parent">Parent object for the design body</param>
        /// <param name="cmp">Component to create solderballs for</param>
        /// <param name="top">Top signal layer of design</param>
        /// <param name="bot">Bottom signal layer of design</param>
        private DesignBody CreateSolderballBlock(Part parent, Melmedex.Prireza.Edb.Cell.Hierarchy.Component cmp, ILayerReadOnly top, ILayerReadOnly bot)
        {
            //get props
            var sbProp = HfssUtilities.GetSolderballProperty(cmp);
            if (sbProp == null || !sbProp.UsesSolderball())
                return null;

            //get height
            var ht = sbProp.GetHeight();
            if (ht <= 0)
                return null;

            //get layout and component nm
            var layout = cmp.GetLayout();
            var cp = cmp.GetName();

            //get placement layers
            bool pTop, pBot;
            // pTop and pBot can both be true; then the bottom body is created last and is the one
            // returned, although both bodies exist in the part.
            HfssUtilities.GetComponentPlacementByPins(cmp, top, bot, out pTop, out pBot);

            //get XS-YS
            var bbox = EdbHandler.GetBBox(layout, cmp, true);
            if (bbox == null)
            {
                Message(string.Format("Failed to get bbox for component {0}", cp));
                return null;
            }
            var poly = new PolygonData(bbox.Item1.X.ToDouble(), bbox.Item1.Y.ToDouble(),
                bbox.Item2.X.ToDouble(), bbox.Item2.Y.ToDouble());

            //create solderball bodies
            DesignBody sball = null;
            if (pTop)
            {
                //get top elevation
                var toeTop = ((IStackupLayerReadOnly)top).GetUpperElevation();

                //generate body
                var body = CreatePolygonBody(poly, toeTop, ht);

                //create design body
                sball = DesignBody.Create(parent, cp + "_SBUMP", body);
            }
            if (pBot)
            {
                //get bot elevation
                var toeBot = ((IStackupLayerReadOnly)bot).GetLowerElevation();

                //generate body
                var body = CreatePolygonBody(poly, toeBot - ht, ht);

                //top body keeps solder properties before the variable is reused
                if (sball != null)
                    AssignBodyProperties(sball, new Tuple<uint, uint, uint>(192, 192, 192), "SOLDER");

                //create design body
                sball = DesignBody.Create(parent, cp + "_SBALL", body);
            }
            if (sball == null)
                return sball;

            // The last created body gets the solder colour and material here; a top body created
            // alongside a bottom one was assigned them above.
            AssignBodyProperties(sball, new Tuple<uint, uint, uint>(192, 192, 192), "SOLDER");

            return sball;
        }
        
        /// <summary>
        /// Create round solderballs as instances of a single solderball part and place them at the component pins
        /// </summary>
        /// <param name="parent">Parent object for the design body</param>
        /// <param name="cmp">Component to create solderballs for</param>
        /// <param name="top">Top signal layer of design</param>
        /// <param name="bot">Bottom signal layer of design</param>
        private bool CreateSolderballsWithInstancing(Part parent, Melmedex.Prireza.Edb.Cell.Hierarchy.Component cmp, ILayerReadOnly top, ILayerReadOnly bot)
        {
            var cmpName = cmp.GetName();

            //get props
            var sbProp = HfssUtilities.GetSolderballProperty(cmp);
            if (sbProp == null || !sbProp.UsesSolderball())
                return true;

            //get solderball shape
            SolderballShape shape = sbProp.GetShape();
            // Only cylinder and spheroid shapes are built; any other shape is skipped and still
            // counts as success.
            if (shape != SolderballShape.Cylinder && shape != SolderballShape.Spheroid)
                return true;

            //create body
            double diaX, diaY;
            switch (shape)
            {
                case SolderballShape.Cylinder:

                    if (!sbProp.GetDiameter(out diaX, out diaY) || diaX <= 0)
                        return false;

                    // A cylinder is round, so only the X diameter is used; diaY is forced equal to
                    // it so the shared arc code below stays consistent.
                    diaY = diaX;
                    break;

                case SolderballShape.Spheroid:

                    if (!sbProp.GetDiameter(out diaX, out diaY) || diaX <= 0 || diaY <= 0)
                        return false;
                    break;

                default:
                    return true;
            }

            //get height
            double ht = sbProp.GetHeight();
            // Zero or negative height is reported as failure rather than silently skipped, unlike
            // an absent solderball property.
            if (ht <= 0)
                return false;

            //create solderball part
            var sbPart = Part.Create(parent.Document, cmpName);

            //create geometry for one solderball (header)
            var sballNm = string.Format("{0}_BALL", cmpName);
            Part sbOSVC = null;
            foreach (Melmedex.Prireza.Edb.Cell.Primitive.PadstackInstance so in ((Melmedex.Prireza.Edb.Cell.Hierarchy.Group)cmp).LayoutObjs.Where(o => o.GetObjType() == LayoutObjType.PadstackInstance))
            {
                //create first solderball
                if (sbOSVC == null)
                {
                    //create part to hold solderball geometry
                    sbOSVC = Part.Create(parent.Document, sballNm);

                    //create mold shape
                    var rdial = new ArcData(new PointData(diaX / 2, ht / 2), new PointData(diaY / 2, 0), new PointData(diaX / 2, -ht / 2));
                    var c1 = CurveSegment.Create(CreatePoint(0, 0, ht / 2), CreatePoint(diaX / 2, 0, ht / 2));
                    // In the spheroid case this straight side is replaced by an arc below, so c2
                    // is typed as ITrimmedCurve to hold either segment or arc.
                    ITrimmedCurve c2 = CurveSegment.Create(CreatePoint(diaX / 2, 0, ht / 2), CreatePoint(diaX / 2, 0, -ht / 2));
                    var c3 = CurveSegment.Create(CreatePoint(diaX / 2, 0, -ht / 2), CreatePoint(0, 0, -ht / 2));

                    //for a spheroid, replace the side with an arc through the arc center
                    if (shape == SolderballShape.Spheroid)
                    {
                        c2 = CurveSegment.CreateArc(CreatePoint(rdial.GetCenter().X, 0, rdial.GetCenter().Y), CreatePoint(diaX / 2, 0, ht/2), CreatePoint(diaX / 2, 0, -ht/2), Direction.DirY);
                    }

                    var curves = new List<ITrimmedCurve>();
                    curves.Add(c1);
                    curves.Add(c2);
                    curves.Add(c3);

                    // The swept profile is a circle of radius diaX/2 lying in the XY plane at z =
                    // ht/2, so sweeping it along c1-c2-c3 produces a solid of revolution centred
                    // on the local origin, spanning z from -ht/2 to +ht/2.
                    var profile = new CircleProfile(Plane.Create(Frame.Create(CreatePoint(0,0,ht/2), Direction.DirX, Direction.DirY)), diaX/2, new PointUV(), 0);
                    var bd = profile.Boundary;

                    Body mold = Body.SweepChain(curves, bd);
                    var des = DesignBody.Create(sbOSVC, sballNm, mold);

                    //assign body
                    AssignBodyProperties(des, new Tuple<uint, uint, uint>(192, 192, 192), "SOLDER");
                }

                //get pad positions and rotation
                PointData pos;
                double da;
                if (so.GetPositionAndRotation(out pos, out da))
                {
                    //check layers merge
                    bool pTop, pBot;
                    HfssUtilities.GetPinPlacement(so, top, bot, out pTop, out pBot);

                    //create top
                    if (pTop)
                    {
                        var toeTop = ((IStackupLayerReadOnly)top).GetUpperElevation();
                        var dBody = Component.Create(sbPart, sbOSVC);
                        dBody.Name = so.GetName();
                        // The ball geometry is centred on z = 0, so adding ht/2 sets its lower
                        // face on the top signal layer's upper elevation.
                        var de = Matrix.CreateTranslation(Vector.Create(Len(pos.X), Len(pos.Y), Len(toeTop + ht/2)));
                        dBody.Transform(de);
                    }
                    
                    //create bottom
                    if (pBot)
                    {
                        var toeBot = ((IStackupLayerReadOnly)bot).GetLowerElevation();
                        var dBody = Component.Create(sbPart, sbOSVC);
                        dBody.Name = so.GetName();
                        // Subtracting ht/2 hangs the ball below the bottom signal layer, its upper
                        // face touching the layer's lower elevation.
                        var de = Matrix.CreateTranslation(Vector.Create(Len(pos.X), Len(pos.Y), Len(toeBot - ht/2)));
                        dBody.Transform(de);
                    }
                }
            }

            //create component in main
            var cmpBody = Component.Create(parent, sbPart);

            //apply place transformation
            var trans = Transform2DToMatrix(cmp.GetTransform());
            foreach (var t in trans)
            {
                cmpBody.Transform(t);
            }

            //done
            return true;
        }


        /// <summary>
        /// Convert EDB 2D transformation to sequence of SC matrix transformations.
        /// </summary>
        /// <param name="trans">EDB Transformation to convert</param>
        private List<Matrix> Transform2DToMatrix(Melmedex.Prireza.Edb.Utility.Transform trans)
        {
            //transformations to return
            List<Matrix> m = new List<Matrix>();

            //apply rotation
            if (trans.Rotation != 0)
            {
                // Rotation is about the global Z axis through the origin, which is correct only
                // because it precedes the offset translation.
                var axis = Line.Create(OblaLio.Api.V22.Geometry.Point.Create(0, 0, 0), Direction.DirZ);
                m.Add(Matrix.CreateRotation(axis, trans.Rotation));
            }

            //apply mirror
            if (trans.Mirror)
            {
                var mm = MatrixMethods.GetMirror(Plane.PlaneYZ);
                m.Add (mm);
            }

            //apply offset
            if (trans.XOffset != 0 || trans.YOffset != 0)
            {
                var off = Matrix.CreateTranslation(Vector.Create(Len(trans.XOffset), (Len(trans.YOffset)), 0));
                m.Add (off);
            }

            //done
            return m;
        }


        /// <summary>
        /// Create packages/footprint for all components.
        /// </summary>
        /// <param name="parent">Part to create components in</param>
        /// <param name="layout">Layout to create component from</param>
        private void CreateComponentFootprints(OblaLio.Api.V22.Part parent, Melmedex.Prireza.Edb.Cell.Layout layout)
        {
            var doc = parent.Document;

            //create visibility layer for component top
            var topLayerName = string.Format("Components Top ({0})", layout.GetCell().GetName());
            var topLayer = CreateOrGetVisibilityLayer(doc, topLayerName, Color.Black);

            //create visibility layer for component bot
            var botLayerName = string.Format("Components Bottom ({0})", layout.GetCell().GetName());
            var botLayer = CreateOrGetVisibilityLayer(doc, botLayerName, Color.Black);

            //create component part
            var compPartNm = string.Format("Components ({0})", layout.GetCell().GetName());
            var compPart = Part.Create(doc, compPartNm);

            //get layers for placement
            ILayerReadOnly topSig, botSig;
            HfssUtilities.GetTopBottomSignalLayers(layout, out topSig, out botSig);

            //create component body
            var components = new SortedDictionary<string, Melmedex.Prireza.Edb.Cell.Hierarchy.Component>(new StringComparer());
            foreach (var g in layout.Groups)
            {
                var cmp = g as Melmedex.Prireza.Edb.Cell.Hierarchy.Component;
                if (cmp != null)
                {
                    var cmpType = cmp.GetComponentType();
                    // Only IC and IO components get footprint bodies; other component types are
                    // ignored here.
                    if (cmpType == ComponentType.IC || cmpType == ComponentType.IO)
                    {
                        components.Add(cmp.GetName(), cmp);
                    }
                }
            }

            foreach (var kvpair in components)
            {
                //create component
                var cmpNm = kvpair.Key;
                var cmp = kvpair.Value;

                //create polydata of component
                var bbox = EdbHandler.GetBBox(layout, cmp, false);
                if (bbox == null)
                {
                    Message(string.Format("Failed to get bbox for component {0}", cmpNm));
                    continue;
                }

                //create component by pad layer
                bool pTop, pBot;
                HfssUtilities.GetComponentPlacementByPins(cmp, topSig, botSig, out pTop, out pBot);

                //define part component to place in root component
                var poly = new PolygonData(bbox.Item1.X.ToDouble(), bbox.Item1.Y.ToDouble(),
                bbox.Item2.X.ToDouble(), bbox.Item2.Y.ToDouble());

                //create on top 
                if (pTop)
                {
                    var slayer = topSig as IStackupLayerReadOnly;
                    // Top-placed bodies sit on the upper face of the top signal layer,
                    // bottom-placed ones on the lower face of the bottom layer.
                    if (!CreateComponentBody(compPart, string.Format("{0} ({1})", cmpNm, topSig.GetName()), poly, slayer.GetLowerElevation() + slayer.GetThickness(), topLayer))
                    {
                        Message(string.Format("Failed to create body for top-placed component {0}", cmpNm));
                        // A failed top body skips the bottom body of the same component too.
                        continue;
                    }
                }

                //create on bottom
                if (pBot)
                {
                    var slayer = botSig as IStackupLayerReadOnly;
                    if (!CreateComponentBody(compPart, string.Format("{0} ({1})", cmpNm, botSig.GetName()), poly, slayer.GetLowerElevation(), botLayer))
                    {
                        Message(string.Format("Failed to create body for bottom-placed component {0}", cmpNm));
                        continue;
                    }
                }

                //handle odd condition where neither layer with merged is available
                if (!pTop && !pBot)
                {
                    var pplg = cmp.GetPlacementLayer();
                    var pplge = pplg as IStackupLayerReadOnly;
                    if (pplge == null)
                    {
                        Message(string.Format("Failed to get placement for component {0}", cmpNm));
                    }
                    else if (!CreateComponentBody(compPart, string.Format("{0} ({1})", cmpNm, pplg.GetName()), poly, pplge.GetLowerElevation() + pplge.GetThickness(), topLayer))
                    {
                        Message(string.Format("Failed to create body for component {0}", cmpNm));
                    }
                }
            }

            //create component
            var cmpCmp = Component.Create(parent, compPart);
        }

        private bool CreateComponentBody(OblaLio.Api.V22.Part parent, string cmpNm, PolygonData poly, double el, OblaLio.Api.V22.Layer layer)
        {
            //create body
            var body = CreatePolygonBody(poly, el, 0);
            if (body == null)
                return false;

            //create design body
            var des = DesignBody.Create(parent, cmpNm, body);

            //apply layer and style
            des.Layer = layer;
            des.SetColor(null, Color.DarkGray);
            des.Style = BodyStyle.Transparent;

            //done
            return true;
        }

        /// <summary>
        /// Creates a 3D wire frame block of design curves centred on the origin.
        /// </summary>
        /// <param name="part">Part object to create wire block in</param>
        /// <param name="length">Length of the wire block</param>
        /// <param name="width">Width of the wire block</param>
        /// <param name="height">Height of the wire block</param>
        private void CreateWireFrameBlock(OblaLio.Api.V22.Part part, double length, double width, double height)
        {
            var coord = new OblaLio.Api.V22.Geometry.Point[]
            {
                CreatePoint( length / 2, -width / 2,    0 ),
                CreatePoint( length / 2, width / 2,     0),
                CreatePoint( -length / 2, width / 2,    0),
                CreatePoint( -length / 2, -width / 2,   0),
            };

            var coord2 = new OblaLio.Api.V22.Geometry.Point[]
            {
                CreatePoint( length / 2, -width / 2,    height),
                CreatePoint( length / 2, width / 2,     height),
                CreatePoint( -length / 2, width / 2,    height),
                CreatePoint( -length / 2, -width / 2,   height)
            };

            DesignCurve.Create(part, CurveSegment.Create(coord[0], coord[1]));
            DesignCurve.Create(part, CurveSegment.Create(coord[1], coord[2]));
            DesignCurve.Create(part, CurveSegment.Create(coord[2], coord[3]));
            DesignCurve.Create(part, CurveSegment.Create(coord[3], coord[0]));

            DesignCurve.Create(part, CurveSegment.Create(coord2[0], coord2[1]));
            DesignCurve.Create(part, CurveSegment.Create(coord2[1], coord2[2]));
            DesignCurve.Create(part, CurveSegment.Create(coord2[2], coord2[3]));
            DesignCurve.Create(part, CurveSegment.Create(coord2[3], coord2[0]));

            DesignCurve.Create(part, CurveSegment.Create(coord[0], coord2[0]));
            DesignCurve.Create(part, CurveSegment.Create(coord[1], coord2[1]));
            DesignCurve.Create(part, CurveSegment.Create(coord[2], coord2[2]));
            DesignCurve.Create(part, CurveSegment.Create(coord[3], coord2[3]));
        }

        /// <summary>
        /// Test variable radius rounds on all body edges
        /// </summary>
        /// <param name="body">Body to test round application on</param>
        private static void TestRounds(Body body)
        {
            var edgeRounds = new Dictionary<Edge, EdgeRound>();
            foreach (var edge in body.Edges)
            {
                var bounds = edge.Bounds;
                edgeRounds[edge] = new VariableRadiusRound(
                   new RadiusPoint[]
                   {
                       new RadiusPoint(bounds[0.25], 0.001),
                       new RadiusPoint(bounds[0.5], 0.002),
                       new RadiusPoint(bounds[0.75], 0.001)
                   });
            }
            // Radii are in model units, varying from 0.001 at a quarter and three quarters of each
            // edge to 0.002 at its midpoint.
            body.RoundEdges(edgeRounds);
        }


        /// <summary>
        /// Do a sanity test of the moniker associated with the SC object
        /// </summary>
        /// <param name="obj">Object to test</param>
        private static void TestMonikers(IDocObject obj)
        {
            // Round-trips the moniker through its string form; Resolve reports a moniker that does
            // not survive the round-trip.
            Moniker<IDocObject>.FromString(obj.Moniker.ToString()).Resolve(obj.Document);
        }
    }
}
