/*
 * Prepares a layout database for a pin-to-pin HFSS or SIwave simulation, driven by a parsed
 * SetupInfo. The instance pipeline edits materials, the layer stackup and surface roughness,
 * padstack definitions, bondwires, floating nets and component models. It then creates pin,
 * pin-group and trace-edge terminals, can cut the design into one or more sub-cells, and writes
 * extents and simulation setups into each resulting cell. Almost every method reads or replaces
 * the inherited `dB`, `cell` and `layout` state, and the cutout step reassigns `cell` and
 * `layout`, so every later step acts on the current cutout. Layer edits share one pattern: clone
 * each layer, change the clones, then install a new LayerCollection in a single SetLayerCollection
 * call. Static helpers stage the source data by copying or translating it, measure closest pin
 * spacing, format lengths with unit prefixes and query component properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Cell.Terminal;
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.LayoutInstance;
using Melmedex.Prireza.Edb.Utility;
using Melmedex.Prireza.SimSetupData.Data;
using System.Xml.Serialization;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    /// <summary>
    /// Adds HFSS pin-to-pin preparation to EdbHandler. Its methods act on the inherited dB, cell
    /// and layout, and ProcessEdbForHfssPinToPin reassigns cell and layout when the design is cut
    /// into sub-cells.
    /// </summary>
    public class HfssUtilities : EdbHandler
    {
        /// <summary>
        /// Opens the database at the given path through the base constructor, which fills the
        /// inherited cell and layout.
        /// </summary>
        public HfssUtilities(string edbFN) : base(edbFN) { }
        /// <summary>
        /// Wraps an already open cell through the base constructor, so no database is opened here.
        /// </summary>
        public HfssUtilities(Melmedex.Prireza.Edb.Cell.Cell c) : base(c) { }

        /// <summary>
        /// Builds a new database with a throwaway EdbHandler, closes it, and reopens the same path
        /// as an HfssUtilities instance. Returns null when CreateEDB fails. An existing database at
        /// that path is replaced only when overwrite is true, because the flag is passed straight
        /// to CreateEDB.
        /// </summary>
        public static HfssUtilities Create(string edbFN, string newCellNm = "", bool overwrite = true)
        {
            EdbHandler handler = new EdbHandler();
            if (!handler.CreateEDB(edbFN, newCellNm, overwrite))
                return null;
            handler.CloseEDB(true);
            return new HfssUtilities(edbFN);
        }

        /// <summary>
        /// Polls a BackgroundWorker between pipeline stages. A null worker can't request
        /// cancellation, so the result is false. On a pending cancel it logs once and returns true,
        /// and every caller then returns false.
        /// </summary>
        private static bool CheckForCancellation(System.ComponentModel.BackgroundWorker worker)
        {
            if (worker != null && worker.CancellationPending)
            {
                Logger.Info("EDB processing aborted");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the whole preparation on the open layout in a fixed order, so each step sees the
        /// edits of the ones before it. Returns false when no layout is open, when the worker
        /// cancels between stages, or when a requested cutout yields no cells. Failures inside
        /// single steps are only logged as warnings, and processing goes on.
        /// </summary>
        public bool ProcessEdbForHfssPinToPin(SetupInfo setupInfo, System.ComponentModel.BackgroundWorker worker = null)
        {
            if (layout == null || layout.IsNull())
                return false;

            if (CheckForCancellation(worker)) return false;

            try
            {
                // Materials are created before the stackup is edited because SetStackupInfo
                // assigns material names to layers. Deleted layers are removed first because
                // GetLayerMapping skips entries flagged Delete, so the remaining setup entries
                // line up with the layers that survive.
                SetMaterialInfo(setupInfo.MaterialSetup);
                DeleteLayers(setupInfo.LayerSetup);
                SetStackupInfo(setupInfo.LayerSetup);
                SetDefaultSurfaceRoughnessModels(setupInfo.Options);

                if (CheckForCancellation(worker)) return false;

                // Bondwire definitions are looked up in dB, so the Cadence definition files are
                // imported just before ResolveBondwireProfiles. That call passes false, which
                // leaves component types unchanged.
                SetPadstackDefInfo(setupInfo.Definitions.PadstackDefs);
                SetDefaultTopBottomAssociation();
                ImportCadenceBondwireProfileDefinitions(setupInfo.Definitions.CDNWirebonds);
                ResolveBondwireProfiles(false);
                if (CheckForCancellation(worker)) return false;

                // Floating nets lose their component pins before any terminal is created, so no
                // ports end up on those pins.
                SetFloatingNets(setupInfo.NetSetup);

                // Component properties are set here because later steps read them:
                // SetBondwireOrientation reads the die orientation, and
                // CreatePadstackInstanceTerminals reads the port reference height.
                if (!ConfigureComponentInterfacesForHfss(setupInfo.ComponentSetup, setupInfo.Definitions, setupInfo.Options))
                    Logger.Warning("Failed to configure component interfaces");

                SetBondwireOrientation();

                if (CheckForCancellation(worker)) return false;

                // CreatePinGroups deletes any terminal already on a grouped pin, so it runs after
                // the pin terminals exist.
                if (!CreatePadstackInstanceTerminals(setupInfo.NetSetup, setupInfo.Options))
                    Logger.Warning("Failed to convert pins to port");

                if (CheckForCancellation(worker)) return false;

                CreatePinGroups(setupInfo.ComponentSetup);

                if (CheckForCancellation(worker)) return false;

                // A cutout happens when either cutout or net information is supplied. Otherwise
                // the original cell is the single cell configured below.
                IList<Cell> cutouts = new List<Cell>();
                if (setupInfo.Cutout != null || setupInfo.NetSetup != null)
                {
                    cutouts = CutoutSubdesigns(setupInfo.NetSetup, setupInfo.Cutout, setupInfo.Options);
                    if (!cutouts.Any())
                    {
                        Logger.Error("Cutout failed");
                        return false;
                    }
                    // The source cell is deleted, and the first cutout becomes the current cell
                    // and layout, so a later SaveAs or CloseEDB acts on that cutout. The remaining
                    // cutouts are configured only in the loop below.
                    cell.Delete();
                    cell = cutouts.First();
                    layout = cell.GetLayout();

                    if (CheckForCancellation(worker)) return false;
                }
                else
                {
                    cutouts.Add(cell);
                }

                // Each cutout is made current in turn because ConfigureHfssExtents and the setup
                // methods write to the inherited cell and read the inherited layout.
                foreach (Cell cutout in cutouts)
                {
                    cell = cutout;
                    layout = cutout.GetLayout();

                    if (!ConfigureHfssExtents(setupInfo.HfssExtents))
                        Logger.Warning("Failed to configure HfssExtents");

                    if (CheckForCancellation(worker)) return false;

                    // Setups are dispatched on their runtime type. Any SimulationSetup that is
                    // neither HfssSetupInfo nor SIwaveSetupInfo is passed over.
                    if (setupInfo.SimulationSetups != null)
                    {
                        foreach (SimulationSetup s in setupInfo.SimulationSetups)
                        {
                            if (s is HfssSetupInfo)
                            {
                                if (!ConfigureHfssSimulationSetup(s as HfssSetupInfo))
                                    Logger.Warning("Failed to add HFSS simulation setup");
                            }
                            else if (s is SIwaveSetupInfo)
                            {
                                if (!ConfigureSIwaveSimulationSetup(s as SIwaveSetupInfo))
                                    Logger.Warning("Failed to add SIwave simulation setup");
                            }
                        }
                    }

                    if (CheckForCancellation(worker)) return false;

                    // Runs after the component models are configured, so it checks the S-parameter
                    // models that ConfigureComponentInterfacesForHfss just assigned.
                    VerifyAndFixModel();
                }
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Exception: {0}\n{1}", e.Message, e.StackTrace));
            }
            return true;
        }
        /// <summary>
        /// Opens activeEDB, runs the instance pipeline, saves a copy to outputEDB when a path is
        /// given, and closes the handler. After a successful save the activeEDB directory is
        /// deleted, so only the saved output remains. Returns false when the path is missing or the
        /// pipeline reports failure.
        /// </summary>
        public static bool ProcessEdbForHfssPinToPin(string activeEDB, SetupInfo setupInfo, string outputEDB = null, System.ComponentModel.BackgroundWorker worker = null)
        {
            // A .aedb database is a directory, which is why Directory.Exists is used rather than
            // File.Exists.
            if (activeEDB == null || !System.IO.Directory.Exists(activeEDB))
            {
                Logger.Error("active EDB is null or does not exist");
                return false;
            }

            if (CheckForCancellation(worker)) return false;

            try
            {
                HfssUtilities handler = new HfssUtilities(activeEDB);
                if (!handler.ProcessEdbForHfssPinToPin(setupInfo, worker))
                    return false;

                // saveResult stays false when outputEDB is null or empty. Nothing is saved then,
                // and the failure message below is logged with an empty path.
                bool saveResult = false;
                if (!string.IsNullOrEmpty(outputEDB))
                    saveResult = handler.SaveAs(outputEDB, true);
                handler.CloseEDB(false);

                if (saveResult)
                {
                    Logger.Info(string.Format("EDB output to: \"{0}\"", outputEDB));
                    // A failure to delete the working directory is logged, but it doesn't change
                    // the returned result.
                    try { System.IO.Directory.Delete(activeEDB, true); }
                    catch (Exception ex) { Logger.Error(ex); }
                }
                else
                    Logger.Error(string.Format("EDB output to: \"{0}\" failed", outputEDB));
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Exception: {0}\n{1}", e.Message, e.StackTrace));
            }
            return true;
        }
        /// <summary>
        /// Reads the setup XML and stages its source data in workingDir, returning the staged
        /// database path through outputEdb for the static ProcessEdbForHfssPinToPin. A source
        /// ending in .aedb is a directory and is copied unchanged. Any other file is converted by
        /// AnsTranslatorRunner: "board.brd" yields workingDir/board.aedb and the log
        /// workingDir/board.log.
        /// </summary>
        public static bool ReadXmlAndTranslate(string inputXml, string workingDir, out SetupInfo setupInf, out string outputEdb)
        {
            outputEdb = "";
            setupInf = new SetupInfo();
            if (!setupInf.ReadXml(inputXml))
            {
                Logger.Error(string.Format("Read failed for \"{0}\"", inputXml));
                return false;
            }

            string dataFileNm = setupInf.SourceDataFileName;
            // The extension compare ignores case, so ".AEDB" is also treated as a database
            // directory.
            bool useEdb = string.Equals(System.IO.Path.GetExtension(dataFileNm), ".aedb", StringComparison.CurrentCultureIgnoreCase);
            if (useEdb ? !System.IO.Directory.Exists(dataFileNm) : !System.IO.File.Exists(dataFileNm))
            {
                Logger.Error(string.Format("Source data does not exist at \"{0}\"", dataFileNm));
                return false;
            }

            // The existence check above picks Directory or File to match this branch, so both
            // branches start from a source that exists.
            if (useEdb)
            {
                // just make a copy of the EDB in the working directory
                try
                {
                    // The copy keeps the source folder name, so "design.aedb" becomes
                    // workingDir/design.aedb. The target directory is created first so that
                    // DirectoryCopy has a destination.
                    string activeEDBName = System.IO.Path.Combine(workingDir, System.IO.Path.GetFileName(dataFileNm));
                    System.IO.Directory.CreateDirectory(activeEDBName);
                    DirectoryCopy(dataFileNm, activeEDBName, true);
                    Logger.Info(string.Format("Copying source EDB from \"{0}\" to \"{1}\"", dataFileNm, activeEDBName));
                    outputEdb = activeEDBName;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return false;
                }
            }
            else
            {
                // must be a board design - run Translator command
                string edbName = System.IO.Path.Combine(workingDir, System.IO.Path.GetFileNameWithoutExtension(dataFileNm) + ".aedb");
                // The translator log sits beside the output database and shares its base name.
                string logFile = System.IO.Path.Combine(workingDir, System.IO.Path.GetFileNameWithoutExtension(dataFileNm) + ".log");
                
                try
                {
                    AnsTranslatorRunner translator = new AnsTranslatorRunner(dataFileNm, edbName, logFile, workingDir);
                    // A false return from Translate and an exception both end with false, and
                    // outputEdb stays empty.
                    if (translator.Translate())
                        Logger.Info(string.Format("AnsTranslator succeeded for \"{0}\"", dataFileNm));
                    else
                    {
                        Logger.Error(string.Format("AnsTranslator failed for \"{0}\"", dataFileNm));
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return false;
                }
                // outputEdb is set only after a successful translation, so it is empty on every
                // failure path.
                outputEdb = edbName;
            }
            return true;
        }

        /// <summary>
        /// Walks each component in layout.Groups and checks only those with an S-parameter model.
        /// When the definition pin count differs from the instance pin count, the component
        /// property is replaced by a new empty RLCComponentProperty, which drops the model.
        /// Example: a definition with 4 pins on an instance with 3 pins is warned about and
        /// disabled.
        /// </summary>
        public void VerifyAndFixModel()
        {
            // some components will have incorrect pin pair definitions
            // when the number of pins > 2
            foreach (Group grp in layout.Groups)
            {
                // Groups that aren't components, such as other hierarchy groups, fail the cast and
                // are passed over.
                Component comp = grp as Component;
                if (comp == null)
                    continue;

                // look for s-param models with different num pins then pin names
                if (GetSParameterModel(comp) != null)
                {
                    string comp_nm = comp.GetName();

                    // verify number of pins
                    int num_pin_defs = comp.GetComponentDef().ComponentDefPins.Count();
                    int num_inst_pins = comp.GetNumberOfPins();
                    // Counts are compared only. Pin names aren't matched, so equal counts with
                    // different names pass.
                    if (num_inst_pins != num_pin_defs)
                    {
                        comp.SetComponentProperty(new RLCComponentProperty());
                        Logger.Warning(String.Format("{0}: number of definition pins ({1}) do not match instance ({2}) for S-parameter model.  Disabling model",
                            comp_nm, num_pin_defs, num_inst_pins));
                    }
                }
            }
        }

        /// <summary>
        /// Loads each listed Cadence bondwire definition file into dB. A null list does nothing. A
        /// file that fails to load is logged, and the remaining files still load.
        /// </summary>
        public void ImportCadenceBondwireProfileDefinitions(IList<string> defFiles)
        {
            if (defFiles == null)
                return;

            foreach (string f in defFiles)
            {
                // Each file is loaded separately, so definitions from earlier files stay in dB
                // even if a later file fails.
                if (ApdBondwireDef.LoadDefinitionsFromFile(dB, f))
                    Logger.Info(string.Format("Cadence bondwire definitions loaded from \"{0}\"", f));
                else
                    Logger.Error(string.Format("Failed to load Cadence bondwire definitions from \"{0}\"", f));
            }
        }

        /// <summary>
        /// For each bondwire, finds its definition in the table for its type: Apd, JEDEC type 4 or
        /// JEDEC type 5. A missing definition is replaced by the Apd definition named in the
        /// environment variable PINTOPIN_DEFAULT_BONDWIRE_PROFILE, or by a JEDEC type 4 definition
        /// "J4_200um" with "200um". The wire's type is switched to match the replacement. The
        /// method returns true in every case.
        /// </summary>
        public bool ResolveBondwireProfiles(bool setWirebondCompTypes)
        {
            // Records each missing definition name already reported, so a name shared by many
            // wires produces a single warning.
            List<string> warned = new List<string>();
            foreach (Bondwire wb in layout.Primitives.Where(obj => obj.GetPrimitiveType() == PrimitiveType.Bondwire))
            {
                string defNm = wb.GetDefinitionName(true);
                BondwireDef def = null;
                // Any other bondwire type leaves def null, which sends that wire into the
                // replacement branch below.
                switch (wb.GetType())
                {
                    case BondwireType.Apd:
                        def = ApdBondwireDef.FindByName(dB, defNm);
                        break;
                    case BondwireType.JedecType4:
                        def = Jedec4BondwireDef.FindByName(dB, defNm);
                        break;
                    case BondwireType.JedecType5:
                        def = Jedec5BondwireDef.FindByName(dB, defNm);
                        break;
                }

                // When requested, the wire's component becomes an IC with a Wirebond die. The
                // existing die property is cloned so its other settings, such as orientation and
                // height, are kept.
                if (setWirebondCompTypes)
                {
                    // set component type
                    Component cmp = wb.GetComponent();
                    cmp.SetComponentType(ComponentType.IC);
                    ICComponentProperty icProp = cmp.GetComponentProperty() as ICComponentProperty;
                    if (icProp == null || icProp.IsNull()) icProp = new ICComponentProperty();
                    DieProperty dieProp = icProp.GetDieProperty().Clone();
                    if (dieProp.IsNull()) dieProp = new DieProperty();
                    dieProp.SetType(DieType.Wirebond);
                    icProp.SetDieProperty(dieProp);
                    cmp.SetComponentProperty(icProp);
                }

                if (def == null || def.IsNull())
                {
                    // Drops a null-backed definition object so the check after the environment
                    // lookup sees only the result of that lookup.
                    def = null;
                    // The environment variable names an Apd definition. When it is unset or the
                    // name isn't found, the JEDEC fallback is used.
                    string defaultBwProfileNm = Environment.GetEnvironmentVariable("PINTOPIN_DEFAULT_BONDWIRE_PROFILE");
                    if (!string.IsNullOrEmpty(defaultBwProfileNm))
                        def = ApdBondwireDef.FindByName(dB, defaultBwProfileNm);
                    if (def == null || def.IsNull())
                    {
                        // Create is called each time a wire falls through to this fallback, with
                        // the same name and the same value.
                        def = Jedec4BondwireDef.Create(dB, "J4_200um", "200um");
                        wb.SetType(BondwireType.JedecType4);
                    }
                    else
                        wb.SetType(BondwireType.Apd);
                    wb.SetDefinitionName(def.GetName());

                    // The warning shows the original missing name next to the replacement's name.
                    if (!warned.Contains(defNm))
                    {
                        Logger.Warning(string.Format("Referenced bondwire definition \"{0}\" does not exist in the database.  Replacing with \"{1}\".", defNm, def.GetName()));
                        warned.Add(defNm);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Moves each bondwire onto a layer whose top or bottom association matches its die
        /// orientation: ChipUp gives a loop-up wire, and any other orientation gives a loop-down
        /// wire. Wires whose component is missing or whose property isn't an IC property are left
        /// unchanged.
        /// </summary>
        public  void SetBondwireOrientation()
        {
            foreach (Bondwire wb in layout.Primitives.Where(obj => obj.GetPrimitiveType() == PrimitiveType.Bondwire))
            {
                // determine bondwire orientation based on component and orientation
                Component comp = wb.GetComponent();
                // Wires without a component, or whose component has no IC property, have no die
                // orientation to follow.
                if (comp != null && !comp.IsNull())
                {
                    ICComponentProperty icProp = comp.GetComponentProperty() as ICComponentProperty;
                    if (icProp != null && !icProp.IsNull())
                    {
                        DieOrientation dieOrient = icProp.GetDieProperty().GetOrientation();
                        // The die orientation decides the loop direction, as the trailing note
                        // says.
                        SetWireLoopOrientation(wb, dieOrient == DieOrientation.ChipUp);    // bond up == loop up
                    }
                }
            }
        }

        /// <summary>
        /// Makes a wire's layer association match the loop direction. A MultiZone layer collection
        /// is left alone and counts as success. When the layer already has the matching association
        /// nothing changes. Otherwise the wire moves to a user layer named after its layer plus
        /// "_LoopUp" or "_LoopDown", which is created once with the same color and the matching
        /// association. Example: a loop-down wire on top-associated "TOP" moves to "TOP_LoopDown".
        /// </summary>
        private bool SetWireLoopOrientation(Bondwire wire, bool isLoopUp)
        {
            // MultiZone stackups aren't edited here, matching the other layer-editing methods.
            if (layout.GetLayerCollection().GetMode() == LayerCollectionMode.MultiZone)
                return true;

            TopBottomAssociation curTB = wire.GetLayer().GetTopBottomAssociation();

            // A wire already on a layer associated with the needed side needs no new layer.
            if (isLoopUp && curTB == TopBottomAssociation.TopAssociated)
                return true;
            else if (!isLoopUp && curTB == TopBottomAssociation.BottomAssociated)
                return true;

            // need to create a new layer for the wire
            string wireLayerNm = wire.GetLayer().GetName() + (isLoopUp ? "_LoopUp" : "_LoopDown");
            // Looks up the target name first, so later wires on the same layer and side reuse the
            // layer created for the first one.
            ILayerReadOnly wireLyr = layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet)
                .Where(l => l.GetName() == wireLayerNm)
                .FirstOrDefault();

            if (wireLyr == null)
            {
                // Builds a collection from the current one, appends the new layer, and installs
                // the whole collection, because layers are added through SetLayerCollection.
                var layers = new LayerCollection(layout.GetLayerCollection());
                Layer newLyr = new Layer(wireLayerNm, LayerType.UserLayer);
                newLyr.SetColor((byte)wire.GetLayer().GetColor().Item1,
                                (byte)wire.GetLayer().GetColor().Item2,
                                (byte)wire.GetLayer().GetColor().Item3);
                newLyr.SetTopBottomAssociation(isLoopUp ? TopBottomAssociation.TopAssociated : TopBottomAssociation.BottomAssociated);
                layers.AddLayers(new List<Layer> { newLyr });
                layout.SetLayerCollection(layers);
            }
            // The layer is read back from the layout's collection so that SetLayer receives the
            // stored instance. Both a new layer and an existing one go through this lookup.
            wireLyr = layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet)
                .Where(l => l.GetName() == wireLayerNm)
                .FirstOrDefault();

            // False only if the name still can't be found after the collection was installed.
            if (wireLyr == null)
                return false;
            else
                return wire.SetLayer(wireLyr);
        }

        /// <summary>
        /// GetEdbNets sorts the setup nets into five lists. The first pass puts a terminal on each
        /// layout pin of a signal net (the third list) that belongs to a non-RLC component, limited
        /// to cmpInf reference designators when cmpInf is given. The second pass puts PEC terminals
        /// on the pins of nets in the second list, for components whose IC or IO port property has
        /// a non-zero reference height. SetRadialExtentFactor then tunes the new terminals. Returns
        /// true.
        /// </summary>
        public bool CreatePadstackInstanceTerminals(IList<NetSetupInfo> netInf, Options opts, IList<ComponentSetupInfo> cmpInf = null)
        {
            IList<Net> nets1, nets2, sNets, pNets, iocmpnets;
            // The out lists come from NetSetupInfo.GetEdbNets. This method uses only the third
            // list, for signal pins, and the second list, for reference-height pins.
            NetSetupInfo.GetEdbNets(layout, netInf, out nets1, out nets2, out sNets, out pNets, out iocmpnets, opts);

            int count = 0;

            // look for ic/io pin ports to create
            foreach (Net signalNet in sNets)
            {
                foreach (PadstackInstance pi in signalNet.PadstackInstances)
                {
                    // Only layout pins qualify. Vias on the same net also appear in
                    // PadstackInstances and are skipped.
                    if (pi.IsLayoutPin())
                    {
                        Component comp = pi.GetComponent();
                        // RLC components are skipped here. Their pin-pair ports are made by
                        // ConfigureRLCComponentAsPort.
                        if (comp != null && !comp.IsNull() && !IsComponentTypeRLC(comp))
                        {
                            // A null cmpInf means no restriction. An empty list matches no
                            // component, so no signal terminals are created.
                            if (cmpInf == null || cmpInf.Any(x => x.RefDes == comp.GetName()))
                            {
                                CreatePadstackInstanceTerminal(pi, opts.GetPortName(pi), false);
                                ++count;
                            }
                        }
                    }
                }
            }

            // Deferred query over nets2, enumerated again on each Contains call in the loop below.
            IEnumerable<string> netNms = nets2.Select(n => n.GetName());

            // components with a port reference height
            foreach (Group grp in layout.Groups)
            {
                Component cmp = grp as Component;
                if (cmp != null)
                {
                    // maxZ stays 0 when the property is neither IC nor IO, and zero means the
                    // component gets no PEC terminals.
                    double maxZ = 0;
                    ICComponentProperty icProp = cmp.GetComponentProperty() as ICComponentProperty;
                    if (icProp != null)
                    {
                        maxZ = icProp.GetPortProperty().GetReferenceHeight();
                    }
                    else
                    {
                        IOComponentProperty ioProp = cmp.GetComponentProperty() as IOComponentProperty;
                        if (ioProp != null)
                        {
                            maxZ = ioProp.GetPortProperty().GetReferenceHeight();
                        }
                    }

                    // A reference height of exactly zero is treated as not set.
                    if (maxZ != 0)
                    {
                        IList<PadstackInstance> pins = cmp.LayoutObjs.Where(o => o.GetObjType() == LayoutObjType.PadstackInstance)
                            .Select(o => o as PadstackInstance)
                            .ToList();
                        foreach (PadstackInstance pi in pins)
                        {
                            // only create for pins on the net we need
                            Net net = pi.GetNet();
                            // Pins on nets outside the second list are skipped even when their
                            // component has a reference height.
                            if (!netNms.Contains(net.GetName()))
                                continue;

                            CreatePadstackInstanceTerminal(pi, opts.GetPortName(pi), true);
                        }
                    }
                }
            }

            // set radial extent factor for all components with a cap port defined
            SetRadialExtentFactor(cmpInf);

            // The result of SetRadialExtentFactor isn't checked. This method returns true
            // regardless.
            return true;
        }

        /// <summary>
        /// Creates a terminal on a pin, using the pin's own layout, the top layer of its range and
        /// a name made unique by suffixes. Optionally makes it a PEC boundary, adds it to the pin's
        /// component, and sets the HFSS option "Layer Alignment" to "Upper". Returns null when the
        /// pin has no layer range.
        /// </summary>
        private PadstackInstanceTerminal CreatePadstackInstanceTerminal(PadstackInstance pinst, string name, bool setPEC = false)
        {
            Layout layout = pinst.GetLayout();
            Net net = pinst.GetNet();
            Component comp = pinst.GetComponent();
            ILayerReadOnly topLyr = null, botLyr = null;
            // The top layer of the range is used as the terminal layer, and the bottom layer is
            // ignored.
            if (!pinst.GetLayerRange(out topLyr, out botLyr))
                return null;

            // make sure the name has been given a unique name
            int orignnameCnt = 1;
            string basenm = name;
            // Suffixes count up from 1 until FindByName misses. Example: with "P1" and "P1_1"
            // taken, the name becomes "P1_2".
            while (!Melmedex.Prireza.Edb.Cell.Terminal.Terminal.FindByName(layout, name).IsNull())
                name = string.Format("{0}_{1}", basenm, orignnameCnt++);

            // The terminal's component membership and solver options are set after it exists, so
            // they apply to this new terminal only.
            PadstackInstanceTerminal term = PadstackInstanceTerminal.Create(layout, net, name, pinst, topLyr, false);
            if (setPEC)
                term.SetBoundaryType(BoundaryType.PecBoundary);
            // Adding the terminal to the component keeps it with that component's other layout
            // objects, where SetRadialExtentFactor later finds it.
            if (comp != null && !comp.IsNull())
                comp.AddMember(term);
            // SetHfssSolverOption appends to whatever HFSS option string the terminal already
            // holds.
            SetHfssSolverOption(term, "Layer Alignment", "Upper");
            return term;
        }

        /// <summary>
        /// For each selected component, compares the closest pin spacing s with the solder ball
        /// diameter d through factor = (s − d) / d. When factor ≤ 0.5, every terminal of the
        /// component gets "Radial Extent Factor" = 0.9 × factor, or 0.1 when the factor isn't
        /// positive. Example: d = 0.3, s = 0.4 gives factor ≈ 0.333 and a value of ≈ 0.3. Returns
        /// true.
        /// </summary>
        public bool SetRadialExtentFactor(IList<ComponentSetupInfo> cmpInf = null)
        {
            foreach (Group grp in layout.Groups)
            {
                Component comp = grp as Component;
                if (comp != null)
                {
                    // cmpInf filters by reference designator. Null means all components.
                    if (cmpInf == null || cmpInf.Any(x => x.RefDes == comp.GetName()))
                    {
                        // get solder ball diameter to calculate minimum spacing
                        double diam = GetSolderballDiam(comp);
                        // GetSolderballDiam returns -1 when no diameter is known, so components
                        // without solder ball data are skipped.
                        if (diam <= 0)
                            continue;
                        IList<PadstackInstance> pins = comp.LayoutObjs.Where(o => o.GetObjType() == LayoutObjType.PadstackInstance)
                            .Select(o => o as PadstackInstance)
                            .Where(o => o.IsLayoutPin())
                            .ToList();
                        // Closest-pair search over the component's layout pins, with positions
                        // from GetPadstackInstanceLocation.
                        ArcData minSpacing = GetMinDistancePadstackInstance_Divide(pins.ToList());
                        // Fewer than two pins gives a null arc, treated as infinite spacing, so
                        // the factor is infinite and nothing is set.
                        double factor = ((minSpacing == null ? double.PositiveInfinity : minSpacing.GetLength()) - diam) / diam;
                        // A non-positive factor means pins are closer than one ball diameter, for
                        // example s = d = 0.3. The search is then repeated over only the pins that
                        // carry terminals.
                        if (factor <= 0)
                        {
                            // local minimum too low - use only the pins with terminals
                            List<PadstackInstance> pinsNoPorts = new List<PadstackInstance>();
                            // Collects the pin behind each terminal through GetParameters. Pins
                            // whose terminal can't report its parameters are left out.
                            foreach (PadstackInstanceTerminal term in comp.LayoutObjs.Where(lobj => lobj.GetObjType() == LayoutObjType.Terminal))
                            {
                                PadstackInstance pinst;
                                ILayerReadOnly lyr;
                                if (term != null && term.GetParameters(out pinst, out lyr))
                                    pinsNoPorts.Add(pinst);
                            }
                            // The second spacing replaces the first. If it is still not positive,
                            // the fallback value 0.1 applies below.
                            minSpacing = GetMinDistancePadstackInstance_Divide(pinsNoPorts);
                            factor = ((minSpacing == null ? double.PositiveInfinity : minSpacing.GetLength()) - diam) / diam;
                        }
                        // Components with factor > 0.5, meaning spacing above 1.5 diameters, keep
                        // their default extent.
                        if (factor <= 0.5)
                        {
                            // we need to set the radial extent factor
                            double val = factor > 0 ? 0.9 * factor : 0.1;
                            foreach (PadstackInstanceTerminal term in comp.LayoutObjs.Where(lobj => lobj.GetObjType() == LayoutObjType.Terminal))
                            {
                                // The value is written with Convert.ToString, so its decimal
                                // separator follows the current culture. Layer Alignment is
                                // appended again next to it.
                                SetHfssSolverOption(term, "Radial Extent Factor", Convert.ToString(val));
                                SetHfssSolverOption(term, "Layer Alignment", "Upper");
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Exhaustive closest-pair search, O(n²), which Trace.Assert requires to have at least two
        /// points. It starts from the first two points and keeps a later pair only when it is
        /// strictly closer, so on ties the first pair found wins.
        /// </summary>
        private static ArcData GetClosest_BruteForce(List<PointData> points)
        {
            System.Diagnostics.Trace.Assert(points.Count >= 2);
            int numPts = points.Count;
            // The initial arc sets the distance bound that every later pair must beat.
            ArcData arc = new ArcData(points[0], points[1]);
            double dist = arc.GetLength();
            for (int i = 0; i < numPts; i++)
            {
                for (int j = i + 1; j < numPts; j++)
                {
                    // Distance is compared directly, and an ArcData is built only when a closer
                    // pair is found.
                    if (points[i].Distance(points[j]) < dist)
                    {
                        arc = new ArcData(points[i], points[j]);
                        dist = arc.GetLength();
                    }
                }
            }
            // The returned arc joins the two closest points, and its length is their distance.
            return arc;
        }

        /// <summary>
        /// Brute-force variant over pin locations. Returns null with fewer than two pins, which
        /// keeps GetClosest_BruteForce's assertion from firing.
        /// </summary>
        ArcData GetMinDistanceBetweenPadstackInstances_BruteForce(List<PadstackInstance> pinsts)
        {
            if (pinsts.Count < 2)
                return null;

            // Maps each pin to its placement point before searching.
            return GetClosest_BruteForce(pinsts.Select(pinst => GetPadstackInstanceLocation(pinst)).ToList());
        }

        /// <summary>
        /// Sorts pin locations by X and runs the divide-and-conquer search. Returns null for fewer
        /// than two pins, which callers treat as infinite spacing.
        /// </summary>
        public static ArcData GetMinDistancePadstackInstance_Divide(List<PadstackInstance> pinsts)
        {
            if (pinsts.Count < 2)
                return null;

            // The X ordering is a precondition of GetClosest_Recursive, whose split assumes it.
            return GetClosest_Recursive(pinsts
                .Select(pinst => GetPadstackInstanceLocation(pinst))
                .OrderBy(pt => pt.X.ToDouble())
                .ToList());
        }

        /// <summary>
        /// Divide-and-conquer closest pair over points sorted by X. Four or fewer points are
        /// searched exhaustively. Otherwise both halves are solved, the best distance δ is taken,
        /// and points within δ of the split X are checked in Y order, each against its followers
        /// until the Y gap reaches the current best. Returns an arc between the closest points.
        /// </summary>
        private static ArcData GetClosest_Recursive(List<PointData> pointsByX)
        {
            int numPts = pointsByX.Count;
            // The base case stops at four points. The smallest split, five points into 2 and 3,
            // still gives each half at least the two points brute force requires.
            if (numPts <= 4)
                return GetClosest_BruteForce(pointsByX);

            // recursive call
            List<PointData> subsetLeft = pointsByX.Take(numPts / 2).ToList();
            // The left half takes floor(n/2) points and the right half the rest. Example: 9 points
            // split into 4 and 5.
            ArcData closeLeft = GetClosest_Recursive(subsetLeft);
            ArcData closeRight = GetClosest_Recursive(pointsByX.Skip(numPts / 2).ToList());

            // find min
            ArcData closest = closeRight.GetLength() < closeLeft.GetLength() ? closeRight : closeLeft;

            // The split line is the X of the last point in the left half, which works because the
            // list is X-sorted.
            double midX = subsetLeft.Last().X.ToDouble();
            double bandWidth = closest.GetLength();
            // The strip draws from all points, so cross pairs that straddle the split are
            // compared.
            PointData[] piv = pointsByX.Where(p => Math.Abs(midX - p.X.ToDouble()) <= bandWidth).OrderBy(p => p.Y.ToDouble()).ToArray();
            // stripCount is the last index in the strip, so the outer loop leaves the final point
            // to be reached only as pt2.
            int stripCount = piv.Length - 1;

            for (int i = 0; i < stripCount; i++)
            {
                PointData pt1 = piv[i];
                for (int j = i + 1; j <= stripCount; j++)
                {
                    PointData pt2 = piv[j];
                    // Points are Y-sorted, so once the Y gap alone reaches the best distance no
                    // later point can be closer, and the inner loop stops.
                    if (pt2.Y.ToDouble() - pt1.Y.ToDouble() >= closest.GetLength())
                        break;
                    // The band width stays at the initial δ, while this bound tightens as closer
                    // pairs are found.
                    if (pt1.Distance(pt2) < closest.GetLength())
                        closest = new ArcData(pt1, pt2);
                }
            }

            return closest;
        }

        /// <summary>
        /// Adds 'name'='val' to the terminal's HFSS solver option string for ProductId.Designer,
        /// keeping existing entries. Example: "HFSS('A'='1')" becomes "HFSS('A'='1', 'Layer
        /// Alignment'='Upper')", and an empty string becomes "HFSS('Layer Alignment'='Upper')".
        /// Returns the result of SetProductSolverOption.
        /// </summary>
        public bool SetHfssSolverOption(Melmedex.Prireza.Edb.Cell.Terminal.Terminal term, string name, string val)
        {
            string solverOpt = term.GetProductSolverOption(ProductId.Designer, "HFSS");
            // The greedy .* captures everything up to the last closing parenthesis, so nested
            // parentheses in existing values stay inside props.
            System.Text.RegularExpressions.Match hfss_re = System.Text.RegularExpressions.Regex.Match(solverOpt, @"HFSS\((?<props>.*)\)");

            string newOpt;
            // Without a match the old string is dropped and replaced by a fresh HFSS(...) entry.
            if (hfss_re.Success)
            {
                // there are existing properties
                string propsStr = hfss_re.Groups["props"].ToString();
                // The name is appended without checking whether it is already present, so repeated
                // calls add another entry for the same name.
                newOpt = string.Format("HFSS({0}, '{1}'='{2}')", propsStr, name, val);
            }
            else
            {
                // there are currently no properties
                newOpt = string.Format("HFSS('{0}'='{1}')", name, val);
            }

            return term.SetProductSolverOption(ProductId.Designer, "HFSS", newOpt);
        }

        /// <summary>
        /// Builds one side of a pin port from a PinTerminal or a PinGroupTerminal description and
        /// returns it. Returns null when the pin or pin group can't be found, or when inf is
        /// neither type.
        /// </summary>
        public Melmedex.Prireza.Edb.Cell.Terminal.Terminal CreateTerminal(string name, Component cmp, Terminal inf)
        {
            PinTerminal pinTerm = inf as PinTerminal;
            PinGroupTerminal pgTerm = inf as PinGroupTerminal;

            if (pinTerm != null)
            {
                // Matches the component's pins by name and takes the first hit.
                PadstackInstance pinst = GetPadstackInstancesByPinName(cmp, new List<string> { pinTerm.Pin }).FirstOrDefault();
                if (pinst == null)
                {
                    Logger.Error(string.Format("Create terminal failed for {0}: could not find pin {1}", name, pinTerm.Pin));
                    return null;
                }
                PadstackInstanceTerminal term = pinst.GetPadstackInstanceTerminal();
                // A terminal already on the pin is renamed and reused rather than duplicated.
                if (!term.IsNull())
                    term.SetName(name);
                else
                    term = CreatePadstackInstanceTerminal(pinst, name);

                if (term.IsNull())
                {
                    Logger.Error(string.Format("Create terminal failed for {0}", name));
                    return null;
                }
                return term;
            }
            else if (pgTerm != null)
            {
                // Pin groups are matched by exact name across the whole layout, not only within
                // cmp.
                Melmedex.Prireza.Edb.Cell.Hierarchy.PinGroup pg = layout.PinGroups.Where(pinGrp => pinGrp.GetName() == pgTerm.PinGroup).FirstOrDefault();
                if (pg == null)
                {
                    Logger.Error(string.Format("Create terminal failed for {0}: could not find PinGroup {1}", name, pgTerm.PinGroup));
                    return null;
                }
                // An existing pin group terminal is returned as it is, without taking the
                // requested name.
                Melmedex.Prireza.Edb.Cell.Terminal.PinGroupTerminal term = pg.GetPinGroupTerminal();
                if (term.IsNull())
                {
                    // The terminal's net is the net of the group's first pin. Only a newly created
                    // terminal is added to cmp.
                    term = Melmedex.Prireza.Edb.Cell.Terminal.PinGroupTerminal.Create(layout, pg.GetPins().First().GetNet(), name, pg, false);
                    if (cmp != null)
                        cmp.AddMember(term);
                }
                return term;
            }
            return null;
        }

        /// <summary>
        /// For each component entry that lists pin groups or pin ports, creates the groups and then
        /// the ports, in that order, so ports can refer to groups created here. Stops with false at
        /// the first reference designator not found, leaving earlier components already processed.
        /// Returns true otherwise.
        /// </summary>
        public bool CreatePinGroups(IList<ComponentSetupInfo> cmpInf)
        {
            // Entries with neither pin groups nor pin ports are skipped before the component
            // lookup.
            foreach (ComponentSetupInfo inf in cmpInf.Where(c => c.PinGroups.Any() || c.PinPorts.Any()))
            {
                Component cmp = layout.Groups
                    .Where(g => g.GetName() == inf.RefDes)
                    .Select(g => g as Component)
                    .FirstOrDefault();

                // The cast yields null both when no group has the name and when the matching group
                // isn't a component.
                if (cmp == null)
                {
                    Logger.Error(string.Format("Create PinGroup failed.  Could not find component {0}", inf.RefDes));
                    return false;
                }

                // Pins are matched by net names and by pin names, and the two results are
                // concatenated.
                foreach (PinGroup grp in inf.PinGroups)
                {
                    // get pins on this component that belong to the net (redundant with terminals, but should be fine)
                    IList<PadstackInstance> pins = GetPadstackInstancesByNet(cmp, grp.Nets)
                        .Concat(GetPadstackInstancesByPinName(cmp, grp.Pins))
                        .ToList();

                    // if a terminal exists on any of the pins, we need to delete it
                    foreach (PadstackInstanceTerminal term in pins.Select(pi => pi.GetPadstackInstanceTerminal()))
                    {
                        // Terminals on grouped pins are deleted first, which is why the pipeline
                        // runs this step after CreatePadstackInstanceTerminals.
                        if (!term.IsNull())
                            term.Delete();
                    }

                    // The return value isn't checked, so a failed group creation is not reported.
                    Melmedex.Prireza.Edb.Cell.Hierarchy.PinGroup.Create(layout, grp.Name, pins);
                }

                foreach (PinPort inf_port in inf.PinPorts)
                {
                    // The positive side is created first. The reference side takes the port name
                    // plus "_Ref".
                    Melmedex.Prireza.Edb.Cell.Terminal.Terminal term = CreateTerminal(inf_port.Name, cmp, inf_port.PosTerminal);
                    if (term != null)
                    {
                        Melmedex.Prireza.Edb.Cell.Terminal.Terminal ref_term = CreateTerminal(inf_port.Name + "_Ref", cmp, inf_port.RefTerminal);
                        // If the reference side fails, the positive terminal is deleted so no port
                        // is left without a reference.
                        if (ref_term == null)
                        {
                            term.Delete();
                            continue;
                        }

                        // The reference is linked before the impedance is set from Z0.
                        term.SetReferenceTerminal(ref_term);
                        term.SetImpedance(inf_port.Z0);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// For each net entry marked both Import and IsFloating, removes that net's layout pins
        /// from their components, logging each removal. A null list, or a net name not found in the
        /// layout, is skipped.
        /// </summary>
        public void SetFloatingNets(IList<NetSetupInfo> netInf)
        {
            // remove pins from those nets
            if (netInf == null)
                return;

            // Both flags must be set. A floating net that isn't imported is left alone.
            foreach (NetSetupInfo inf in netInf.Where(n => n.Import && n.IsFloating))
            {
                Net net = Net.FindByName(layout, inf.Name);
                if (!net.IsNull())
                {
                    string net_nm = net.GetName();
                    // Only layout pins owned by a component are removed. Vias and unowned pins
                    // stay.
                    foreach (PadstackInstance pi in net.PadstackInstances)
                    {
                        if (pi.IsLayoutPin())
                        {
                            Component cmp = pi.GetComponent();
                            if (!cmp.IsNull())
                            {
                                // delete this pin
                                string cmpRefDes = cmp.GetName();
                                string pinNm = pi.GetName();
                                // RemoveMember takes the pin out of the component, which is what
                                // keeps later terminal creation from treating it as a component
                                // pin.
                                cmp.RemoveMember(pi);

                                Logger.Warning(string.Format("Floating net \"{0}\" removed pin \"{1}\" from \"{2}\"", net_nm, pinNm, cmpRefDes));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each component entry found in the layout, fills unset fields from values read out of
        /// the database, then applies the part type: RLC model setup, an IC property with die,
        /// solder ball and port settings, or an IO/Other property with solder ball and port
        /// settings. The filled fields are written back into the caller's entries. Returns false
        /// only when the layout has no signal layers, and true otherwise, even when single
        /// components fail.
        /// </summary>
        public bool ConfigureComponentInterfacesForHfss(IList<ComponentSetupInfo> cmpInf, DefinitionsInfo defs, Options opts)
        {
            if (cmpInf == null)
                return true;

            // get layers for validation
            ILayerReadOnly topLayer, botLayer;
            // Without signal layers the method stops before touching any component.
            if (!GetTopBottomSignalLayers(layout, out topLayer, out botLayer))
                return false;

            // create a layout instance for determining placement, solder-ball attributes
            Melmedex.Prireza.Edb.LayoutInstance.LayoutInstance linst = layout.GetLayoutInstance();

            // the components we need to verify
            foreach (ComponentSetupInfo inf in cmpInf)
            {
                // Entries are looked up by reference designator, and names not in the layout are
                // skipped silently.
                string cmpRefDes = inf.RefDes;

                // check if component exists in auto-setup
                Component cmp = Component.FindByName(layout, cmpRefDes);
                if (cmp.IsNull())
                    continue;

                // Database-derived values are used only where the setup leaves a field null.
                ComponentSetupInfo databaseInf = ComponentSetupInfo.GetFromComponent(layout, cmp, true, linst);

                // not verifying right now - just assume they have the correct type
                // for those with certain def prop's fleshed out, use those (this
                // is primarily for components with physical geometry)
                inf.PartType = inf.PartType == null ? databaseInf.PartType : inf.PartType;
                // Each null field falls back separately, so a setup can override just the die type
                // and inherit the rest.
                inf.DieType = inf.DieType == null ? databaseInf.DieType : inf.DieType;
                inf.DieOrientation = inf.DieOrientation == null ? databaseInf.DieOrientation : inf.DieOrientation;
                inf.SBallHeight = inf.SBallHeight == null ? databaseInf.SBallHeight : inf.SBallHeight;
                inf.SBallDiameter = inf.SBallDiameter == null ? databaseInf.SBallDiameter : inf.SBallDiameter;
                inf.SBallMid = inf.SBallMid == null ? databaseInf.SBallMid : inf.SBallMid;

                // PartType is matched against exact strings. A null or unknown value reaches
                // default and leaves the component unchanged.
                switch (inf.PartType)
                {
                    case "Resistor":
                    case "Inductor":
                    case "Capacitor":
                        // configure electrical background for discrete components
                        if (!ConfigureRLCComponent(inf, defs, ref cmp, opts))
                        {
                            // A failed RLC setup is logged and the loop continues with the next
                            // component.
                            Logger.Warning(string.Format("Configuration of RLC component {0} failed", cmpRefDes));
                            continue;   // not fatal, there will just be a warning
                        }
                        break;
                    // ICs get a fresh ICComponentProperty, so earlier die, solder ball and port
                    // settings are replaced, not merged.
                    case "IC":
                        // set general type
                        cmp.SetComponentType(ComponentType.IC);

                        // set ic component property
                        var icprop = new ICComponentProperty();

                        // set die property
                        if (inf.DieType != "None")
                        {
                            // Runs only when DieType isn't "None"; with "None" the IC keeps the
                            // fresh property's default die.
                            DieProperty dieprop = new DieProperty();
                            // Any DieType other than "Wire bond" becomes flip chip, and any
                            // orientation other than "Chip down" becomes chip up.
                            dieprop.SetType(inf.DieType == "Wire bond" ? DieType.Wirebond : DieType.FlipChip);
                            dieprop.SetOrientation(inf.DieOrientation == "Chip down" ? DieOrientation.ChipDown : DieOrientation.ChipUp);
                            dieprop.SetHeight(inf.DieHeight);
                            icprop.SetDieProperty(dieprop);
                        }
                        // set solder ball property
                        icprop.SetSolderBallProperty(GetSolderballProperty(inf));

                        // set port property
                        icprop.SetPortProperty(GetPortProperty(inf));

                        cmp.SetComponentProperty(icprop);
                        break;
                    // IO and Other share one branch and differ only in the component type set.
                    case "IO":
                    case "Other":
                        // set general type
                        cmp.SetComponentType(inf.PartType == "IO" ? ComponentType.IO : ComponentType.Other);

                        // set io component property
                        IOComponentProperty ioprop = new IOComponentProperty();

                        // set solder ball property
                        ioprop.SetSolderBallProperty(GetSolderballProperty(inf));

                        // set port property
                        ioprop.SetPortProperty(GetPortProperty(inf));

                        cmp.SetComponentProperty(ioprop);
                        break;
                    // continue and break are equivalent here, since nothing follows the switch in
                    // the loop.
                    default:
                        continue;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a solder ball property from setup strings. An unknown shape keeps the new
        /// property's default shape. Height and diameter are set every time, and the material only
        /// when it is given.
        /// </summary>
        private SolderBallProperty GetSolderballProperty(ComponentSetupInfo inf)
        {
            SolderBallProperty sbprop = new SolderBallProperty();
            // Shape names are matched exactly, including case.
            switch (inf.SBallShape)
            {
                case "None":
                    sbprop.SetShape(SolderballShape.None);
                    break;
                case "Cylinder":
                    sbprop.SetShape(SolderballShape.Cylinder);
                    break;
                case "Spheroid":
                    sbprop.SetShape(SolderballShape.Spheroid);
                    break;
                default:
                    break;
            }
            // Both diameters are passed together, the full one and the mid one.
            sbprop.SetHeight(inf.SBallHeight);
            sbprop.SetDiameter(inf.SBallDiameter, inf.SBallMid);
            // An empty material leaves the property's default material.
            if (!string.IsNullOrEmpty(inf.SBallMaterial))
                sbprop.SetMaterialName(inf.SBallMaterial);
            return sbprop;
        }

        /// <summary>
        /// Builds a port property. Reference height and reference size are set only when given, and
        /// the auto-size flag is set every time. Size needs both X and Y, otherwise neither is
        /// applied.
        /// </summary>
        private PortProperty GetPortProperty(ComponentSetupInfo inf)
        {
            var portProp = new PortProperty();
            // A null offset leaves the default reference height.
            if (inf.ReferenceOffset != null)
                portProp.SetReferenceHeight(inf.ReferenceOffset);
            // The auto-size flag is applied even when an explicit size follows.
            portProp.SetReferenceSizeAuto(inf.ReferenceSizeAuto);
            if (inf.ReferenceSizeX != null && inf.ReferenceSizeY != null)
                portProp.SetReferenceSize(inf.ReferenceSizeX, inf.ReferenceSizeY);
            return portProp;
        }

        /// <summary>
        /// Single-cell form of CutoutSubdesigns: returns true with the first cutout, or false when
        /// there is none.
        /// </summary>
        public bool CutoutSubdesign(IList<NetSetupInfo> netInf, CutoutSetupInfo cutoutInf, out Cell cutout, Options opts = null)
        {
            IEnumerable<Cell> cutouts = CutoutSubdesigns(netInf, cutoutInf, opts);
            cutout = cutouts.FirstOrDefault();
            return cutout != null;
        }

        /// <summary>
        /// Builds a list of cutout operations, each a name, a net list and an optional clip
        /// polygon, then runs each one through DoCutout. With no cutout type, or with Auto and no
        /// reference nets, there is one net-based cutout. Auto with CompCutouts gives per-component
        /// regions, and plain Auto gives an expanded polygon around the signal nets. The Polygon
        /// type gives one cutout per supplied polygon. Polygon cutouts also get edge ports where
        /// traces cross the boundary.
        /// </summary>
        public IList<Cell> CutoutSubdesigns(IList<NetSetupInfo> netInf, CutoutSetupInfo cutoutInf, Options opts = null)
        {
            // Operations whose DoCutout fails are left out, so the list can be shorter than the
            // operations planned.
            List<Cell> cutoutCells = new List<Cell>();

            IList<Net> posNets, refNets, sigNets, pwrNets, iocmpnets;
            // if none were provided, just add everything
            if (netInf == null)
            {
                // With no net setup, every net is imported, flagged power or ground as the net
                // reports, and set to create no ports.
                netInf = new List<NetSetupInfo>();
                foreach (Net nn in layout.Nets)
                    netInf.Add(new NetSetupInfo(nn.GetName()) { Import = true, IsPwrGnd = nn.IsPowerGround(), CreatePorts = false });
            }

            // Logging is switched off around GetEdbNets so its messages stay out of the cutout
            // log.
            Logger.Disable = true;
            NetSetupInfo.GetEdbNets(layout, netInf, out posNets, out refNets, out sigNets, out pwrNets, out iocmpnets, opts);
            Logger.Disable = false;

            // refineNets combines the first, second and fifth lists from GetEdbNets and is the
            // first net list passed to every DoCutout call.
            IList<Net> refineNets = posNets.Concat(refNets).Concat(iocmpnets).ToList();

            List<Tuple<string, IList<Net>, PolygonData>> cutoutOperations = new List<Tuple<string, IList<Net>, PolygonData>>();
            // A missing or blank type means a net-only cutout with no clip polygon.
            if (cutoutInf == null || string.IsNullOrWhiteSpace(cutoutInf.Type))
            {
                cutoutOperations.Add(new Tuple<string, IList<Net>, PolygonData>(cell.GetName() + "_cutout", refineNets, null));
            }
            else
            {
                // Type names are compared exactly, and any other value plans no operation.
                if (cutoutInf.Type == "Auto")
                {
                    Logger.Info("CutoutSubdesign: type=Auto");
                    // With no reference nets there is nothing to expand around, so the cut is
                    // net-only.
                    if (refNets.Count == 0)
                        cutoutOperations.Add(new Tuple<string, IList<Net>, PolygonData>(cell.GetName() + "_cutout", refineNets, null));
                    else if (cutoutInf.CompCutouts != null)
                        GetComponentCutoutRegions(posNets, refineNets, cutoutInf, ref cutoutOperations);
                    else
                    {
                        // The polygon grows around the first net list from GetEdbNets, by
                        // cutoutInf.Expansion.
                        PolygonData polyExtent = GetExpandedNetPolygon(posNets, cutoutInf);
                        if (polyExtent == null)
                            Logger.Error("Failed to generate clipping polygon for Cutout operation");
                        // The operation's net list here is the reference nets plus the fifth list,
                        // not refineNets.
                        List<Net> nets = refNets.Concat(iocmpnets).ToList();
                        cutoutOperations.Add(new Tuple<string, IList<Net>, PolygonData>(cell.GetName() + "_cutout", nets, polyExtent));
                    }
                }
                else if (cutoutInf.Type == "Polygon")
                {
                    // This is the one case that returns null rather than an empty list.
                    if (cutoutInf.Polygons == null || cutoutInf.Polygons.Count == 0)
                    {
                        Logger.Error("Polygon cutout type defined, but no polygons given");
                        return null;
                    }

                    // All polygon operations share the same refineNets list.
                    IList<Net> allnets = refineNets;
                    for (int i = 0; i < cutoutInf.Polygons.Count; ++i)
                    {
                        Tuple<string, PolygonData> poly = cutoutInf.Polygons.ElementAt(i);
                        // Unnamed polygons are numbered from 1, for example "<cell>_cutout_2" for
                        // the second.
                        string polyNm = string.IsNullOrEmpty(poly.Item1) ?
                            string.Format("{0}_cutout_{1}", cell.GetName(), i + 1) : poly.Item1;
                        Logger.Info(string.Format("CutoutSubdesign: type=Polygon name={0} numPts={1}", polyNm, poly.Item2.Points.Count()));

                        cutoutOperations.Add(new Tuple<string, IList<Net>, PolygonData>(polyNm, allnets, poly.Item2));
                    }
                }
            }

            // Deferred query over posNets, used below to pick nets for trace-edge ports.
            IEnumerable<string> signalNetNames = posNets.Select(n => n.GetName());
            foreach (var cutoutOp in cutoutOperations)
            {
                string cutoutNm = cutoutOp.Item1;
                IList<Net> netsInclude = cutoutOp.Item2;
                PolygonData poly = cutoutOp.Item3;
                // A polygon object that is null-backed is downgraded to null, so the cut falls
                // back to nets only.
                if (poly != null && poly.IsNull())
                {
                    Logger.Error("Failed to generate clipping polygon for Cutout operation");
                    poly = null;
                }

                // DoCutout receives refineNets first and the operation's net list second.
                Cell cutout = DoCutout(refineNets, netsInclude, poly);
                if (cutout != null)
                {
                    // An empty name keeps whatever name CutOut gave the new cell.
                    if (!string.IsNullOrEmpty(cutoutNm))
                        cutout.SetName(cutoutNm);
                    Logger.Info(string.Format("Cutout processed to cell {0}", cutout.GetName()));

                    // create ports on nets with traces connected at cutout edge
                    if (poly != null)
                    {
                        // Nets in the cutout are matched to posNets by name, since the cutout has
                        // its own net objects.
                        List<Net> signalOrReferenceNets = cutout.GetLayout().Nets
                            .Where(n => signalNetNames.Contains(n.GetName()))
                            .ToList();
                        CreatePortAtTraceExtentsBoundary(cutout.GetLayout(), signalOrReferenceNets, poly);
                    }

                    // Only cutouts that succeeded are returned, in operation order.
                    cutoutCells.Add(cutout);
                }
            }

            return cutoutCells;
        }

        /// <summary>
        /// Runs cell.CutOut with two net lists and an optional polygon after logging them. Returns
        /// null when CutOut yields a null cell. The source outline polygon is recreated on the
        /// cutout's "outline" layer with the source outline's net, when both exist.
        /// </summary>
        private Cell DoCutout(IList<Net> netsInclude, IList<Net> netsClip, PolygonData poly)
        {
            string nm_include = "";
            string nm_clip = "";
            string extentPoints = "";
            // Builds comma-separated net names and point lists for the log line only.
            foreach (Net net in netsInclude)
                nm_include += net.GetName() + ", ";

            if (netsClip != null)
            {
                foreach (Net net in netsClip)
                    nm_clip += net.GetName() + ", ";
            }

            if (poly != null)
            {
                foreach (PointData pt in poly.Points)
                    extentPoints += string.Format("({0}, {1}) ", pt.X.ToString(), pt.Y.ToString());
            }

            Logger.Info(string.Format("Processing cutout:\n  netsInclude={0}\n  netsClip={1}\n  poly={2}", nm_include, nm_clip, extentPoints));
            // The polygon may be null, which gives a cut by nets alone.
            Cell cutout = cell.CutOut(netsInclude, netsClip, poly, true);
            // Failure shows as a null-backed cell, so it is turned into a plain null for callers.
            if (cutout.IsNull())
                return null;

            // the outline is lost during the cutout operation, but let's replicate it here
            PolygonData outl = GetOutlinePolygon(layout);
            // No outline in the source means nothing is copied.
            if (outl != null)
            {
                // only if the cutout has an outline layer
                Layout cutoutLayout = cutout.GetLayout();
                // The layer name "outline" is matched exactly, and without that layer the copy is
                // skipped.
                if (!Layer.FindByName(cutoutLayout.GetLayerCollection(), "outline").IsNull())
                {
                    Melmedex.Prireza.Edb.Cell.Primitive.Polygon.Create(cutoutLayout, "outline", GetOutlinePolygonPrimitive(layout).GetNet(), outl);
                }
            }

            return cutout;
        }

        /// <summary>
        /// Grows a conforming polygon around the given nets. A plain number such as "0.1" counts as
        /// unitless, a relative expansion, while "1mm" is absolute. Returns null when the polygon
        /// is missing or has zero area. AutoType "BBox" replaces the result with its bounding
        /// rectangle, and "ConvexHull" with its convex hull.
        /// </summary>
        private PolygonData GetExpandedNetPolygon(IList<Net> nets, CutoutSetupInfo cutoutInf)
        {
            // set up flags, etc
            bool expansionUnitless = IsValueUnitless(new Value(cutoutInf.Expansion));
            // The same string is parsed twice, once for the unitless test and once for the numeric
            // value.
            double expansion = new Value(cutoutInf.Expansion).ToDouble();
            string netsToClip = "";
            foreach (Net net in nets)
                netsToClip += net.GetName() + ", ";

            Logger.Info(string.Format("Calculating expanded net polygon: expansion={0}, isUnitless={1}, roundCorners={2}, nets={3}",
                expansion, expansionUnitless, cutoutInf.RoundCorners, netsToClip));

            // The final argument 1 here differs from the 0 used for the per-net extents in
            // GetComponentCutoutRegions.
            PolygonData polyExtent = layout.GetExpandedExtentFromNets(nets, ExtentType.Conforming, expansion, expansionUnitless,
                cutoutInf.RoundCorners, 1);

            // Zero area is treated as failure, like a null result.
            if (polyExtent == null || polyExtent.IsNull() || polyExtent.Area() == 0)
            {
                Logger.Error("Calculation of expanded net polygon failed.");
                return null;
            }

            if (polyExtent != null)
            {
                // Any other AutoType keeps the conforming polygon.
                switch (cutoutInf.AutoType)
                {
                    case "BBox":
                        // The bounding box corners become an axis-aligned rectangle.
                        var bbox = polyExtent.GetBBox();
                        polyExtent = new PolygonData(bbox.Item1.X.ToDouble(), bbox.Item1.Y.ToDouble(), bbox.Item2.X.ToDouble(), bbox.Item2.Y.ToDouble());
                        break;
                    case "ConvexHull":
                        // because the method used is very sensitive to very close points, we
                        // need to remove nearly congruent points
                        var arcPolyExtent = polyExtent.GetPolygonWithoutArcs(s_tol: 0, astep: Math.PI / 6, numSteps: 8);
                        // The hull is computed from the arc-free points, so curved edges are
                        // represented by their segment vertices.
                        polyExtent = PolygonData.GetConvexHull(arcPolyExtent.Points.ToList());
                        break;
                    default:
                        break;
                }
            }
            return polyExtent;
        }

        /// <summary>
        /// Appends cutout operations based on component regions. Non-RLC components that touch the
        /// active nets get expanded bounding boxes, and overlapping boxes are merged. Each region
        /// then carves the working net polygon. Pieces inside a region that touch a net become
        /// "&lt;region&gt;_cutout_N". Leftover pieces that still touch a net become
        /// "_Routing_cutout_N".
        /// </summary>
        private void GetComponentCutoutRegions(IList<Net> activeNets, IList<Net> includeNets, CutoutSetupInfo cutoutInf,
            ref List<Tuple<string, IList<Net>, PolygonData>> cutoutOperations)
        {
            // find all the components that use the active net
            List<string> netNms = activeNets.Select(n => n.GetName()).ToList();

            // Each component is added at most once, because the loop breaks at its first object on
            // an active net.
            List<Component> comps = new List<Component>();
            foreach (Group grp in layout.Groups)
            {
                Component comp = grp as Component;
                if (comp != null && !IsComponentTypeRLC(comp))
                {
                    foreach (Connectable o in comp.LayoutObjs)
                    {
                        // Any layout object of the component on an active net qualifies it.
                        if (netNms.Contains(o.GetNet().GetName()))
                        {
                            comps.Add(comp);
                            break;
                        }
                    }
                }
            }

            // CompCutouts.Expansion overrides the general expansion only when it isn't blank.
            string expansion = cutoutInf.CompCutouts.Expansion;
            if (string.IsNullOrWhiteSpace(expansion))
                expansion = cutoutInf.Expansion;
            bool expansionUnitless = IsValueUnitless(new Value(expansion));
            double expansion_value = new Value(expansion).ToDouble();
            bool roundCorners = cutoutInf.RoundCorners;

            // get bounding boxes for each of the cutout regions
            var cutoutRegions = new List<Tuple<string, PolygonData>>();
            foreach (Component comp in comps)
            {
                // The final argument asks for the constraint box, as the note says.
                var bbox = EdbHandler.GetBBox(layout, comp,true);  // use the constraint box

                if (bbox == null)
                {
                    Logger.Error(string.Format("Failed to get bbox for component {0}", comp.GetName()));
                    continue;
                }
                PolygonData polyCutout = new PolygonData(bbox.Item1.X.ToDouble(), bbox.Item1.Y.ToDouble(),
                    bbox.Item2.X.ToDouble(), bbox.Item2.Y.ToDouble());
                // Degenerate boxes are logged and skipped rather than expanded.
                if (polyCutout.Area() <= 0)
                {
                    Logger.Error(string.Format("Bbox for component {0} has no area", comp.GetName()));
                    continue;
                }

                // expand
                double expdistance = expansion_value;
                // A unitless expansion scales with the box's longer side. Example: a 10 by 4 box
                // with expansion 0.1 grows by 1.0.
                if (expansionUnitless)
                {
                    double maxLen = Math.Max(bbox.Item2.X.ToDouble() - bbox.Item1.X.ToDouble(), bbox.Item2.Y.ToDouble() - bbox.Item1.Y.ToDouble());
                    expdistance = expansion_value * maxLen;
                }
                // The limit passed to Expand is eight times the expansion distance.
                double maxDistance = 8 * expdistance;
                // If Expand returns nothing, the unexpanded box is kept.
                var expanded = polyCutout.Expand(expdistance, tol, roundCorners, maxDistance);
                if (expanded != null && expanded.Any())
                    polyCutout = expanded.First();
                cutoutRegions.Add(new Tuple<string, PolygonData>(comp.GetName(), polyCutout));
            }

            // combine cutouts that intersect
            for (int i = 0; i < cutoutRegions.Count - 1; ++i)
            {
                // Compares every later region with region i.
                for (int j = i + 1; j < cutoutRegions.Count; ++j)
                {
                    // A union that comes back as a single polygon means the two regions touch or
                    // overlap.
                    var uni = cutoutRegions[i].Item2.Unite(cutoutRegions[j].Item2);
                    if (uni.Count == 1)
                    {
                        // Merged regions join their names, for example "U1" and "U2" become
                        // "U1_U2".
                        cutoutRegions[i] = new Tuple<string, PolygonData>(cutoutRegions[i].Item1 + "_" + cutoutRegions[j].Item1, uni.First());
                        cutoutRegions.RemoveAt(j);
                        // Setting i to -1 restarts the outer loop at 0 after the increment, so the
                        // merged region is compared with everything again.
                        i = -1;
                        break;
                    }
                }
            }

            // net extents
            List<PolygonData> polyNets = activeNets.Select(n => layout.GetExpandedExtentFromNets(new List<Net> { n },
                ExtentType.Conforming, 0, true, true, 0)).ToList();

            // we need bounding box for intersection computations
            PolygonData polyNet = GetExpandedNetPolygon(activeNets, cutoutInf);
            // polyNet comes from GetExpandedNetPolygon, so the cutout expansion and AutoType apply
            // to it as well.
            if (polyNet == null)
            {
                Logger.Error("Failed to generate clipping polygon for component region cutouts");
                return;
            }

            // The working set starts as the whole expanded net polygon, and each region carves it
            // further.
            List<PolygonData> cutouts = new List<PolygonData> { polyNet };
            for (int i = 0; i < cutoutRegions.Count; ++i)
            {
                string cutoutRootNm = cutoutRegions[i].Item1;
                PolygonData cutoutPoly = cutoutRegions[i].Item2;

                // get those that intersect and those that don't
                List<PolygonData> noint = new List<PolygonData>();
                // Numbering restarts for each region, giving "<region>_cutout_1", "_2" and so on.
                int cutoutId = 1;
                for (int j = 0; j < cutouts.Count; ++j)
                {
                    PolygonData cut = cutouts[j];
                    // Each working piece is intersected with the current region.
                    IList<PolygonData> intr = cut.Intersect(cutoutPoly);
                    if (intr.Any())
                    {
                        foreach (PolygonData po in intr)
                        {
                            // A piece is kept as a cutout only if it touches a net's own extent,
                            // from polyNets with zero expansion.
                            if (PolygonData.Intersect(new List<PolygonData> { po }, polyNets).Any())
                            {
                                // intersection of comp region, net
                                string cutoutNm = string.Format("{0}_cutout_{1}", cutoutRootNm, cutoutId++);
                                cutoutOperations.Add(new Tuple<string, IList<Net>, PolygonData>(cutoutNm, includeNets, po));
                            }
                            else
                            {
                                // just region
                                noint.Add(po);
                            }
                        }
                        // The part of the working piece outside the region carries on to the next
                        // region.
                        noint.AddRange(PolygonData.Subtract(new List<PolygonData> { cut }, intr));
                    }
                    else
                        noint.Add(cut);
                }

                // unite all cutouts that don't intersect comp region polygon
                if (noint.Any())
                {
                    // The working set is rebuilt from the remaining pieces only, so areas already
                    // turned into cutouts aren't reused.
                    cutouts = new List<PolygonData>();

                    // first need to remove any self intersections
                    foreach (PolygonData npl in noint)
                    {
                        // Self-intersections are removed before the union. If removal yields
                        // nothing, the original piece is kept.
                        if (npl.HasSelfIntersections(1e-9))
                        {
                            var npoly = npl.RemoveSelfIntersections(1e-9);
                            if (npoly != null && npoly.Any())
                                cutouts.AddRange(npoly);
                            else
                                cutouts.Add(npl);
                        }
                        else
                            cutouts.Add(npl);
                    }
                    // Uniting merges adjacent remainders before the next region is processed.
                    cutouts = PolygonData.Unite(cutouts).ToList();
                }
            }

            // Routing cutout numbering starts at 1 and counts only the pieces kept.
            int refinement_cutout_id = 1;
            foreach (PolygonData t in cutouts)
            {
                PolygonData cutout = t;
                if (cutout.HasSelfIntersections(1e-9))
                {
                    var polys = cutout.RemoveSelfIntersections(1e-9);
                    foreach (var pol in polys)
                    {
                        Logger.Info(string.Format("{0}", cutout.HasSelfIntersections(1e-9)));
                    }
                }

                // skip empty polygons
                if (cutout.Area() > 0)
                {
                    // only add this cutout if it encloses active net
                    if (PolygonData.Intersect(new List<PolygonData> { cutout }, polyNets).Any())
                    {
                        // These names have no cell or component prefix.
                        string cutoutNm = string.Format("_Routing_cutout_{0}", refinement_cutout_id++);
                        // Routing pieces use includeNets, like the component pieces.
                        cutoutOperations.Add(new Tuple<string, IList<Net>, PolygonData>(cutoutNm, includeNets, cutout));
                    }

                }
            }
        }

        /// <summary>
        /// For each path on the given nets, tests both centerline endpoints against the cutout
        /// polygon. An endpoint whose intersection type is 3 gets a flat end cap on that end and an
        /// edge port named "&lt;net&gt;__&lt;layer&gt;__&lt;id&gt;" plus "_b" for the start or "_e"
        /// for the end. A null or null-backed polygon creates nothing. Returns true.
        /// </summary>
        public bool CreatePortAtTraceExtentsBoundary(Layout layout, IList<Net> signalNets, PolygonData extents)
        {
            if (extents == null || extents.IsNull())
                return true;

            foreach (Net net in signalNets)
            {
                foreach (Path pth in net.Primitives.Where(obj => obj.GetPrimitiveType() == PrimitiveType.Path).Select(obj => obj as Path))
                {
                    // Only the first and last centerline points are checked, not interior
                    // crossings.
                    PolygonData centerline = pth.GetCenterLine();
                    PointData p1 = centerline.Points.First();
                    PointData p2 = centerline.Points.Last();

                    // The path id keeps names distinct for paths that share a net and a layer.
                    string baseTermNm = string.Format("{0}__{1}__{2}", pth.GetNet().GetName(), pth.GetLayer().GetName(), pth.GetId());

                    // The endpoint is wrapped as a one-point polygon so it can go through
                    // GetIntersectionType with the inherited tolerance.
                    var contains1 = extents.GetIntersectionType(new PolygonData(new List<PointData> { p1 }, true), tol);
                    if (contains1 == 3)
                    {
                        Logger.Info(string.Format("Create port on trace at: {0}, ({1}, {2})", pth.GetLayer().GetName(), p1.X.ToDouble(), p1.Y.ToDouble()));

                        // set the cap style to flat since the port is inside the boundary
                        PathEndCapStyle e1, e2;
                        // Only the start cap changes. The end cap is written back as read.
                        if (pth.GetEndCapStyle(out e1, out e2))
                            pth.SetEndCapStyle(PathEndCapStyle.Flat, e2);

                        // Port creation results aren't checked, so a failed port is skipped
                        // silently.
                        CreatePortOnTrace(layout, pth, p1, baseTermNm + "_b");
                    }

                    // A path whose ends coincide within tolerance gets one port, not two at the
                    // same point.
                    if (!p1.IsEqual(p2, tol))
                    {
                        var contains2 = extents.GetIntersectionType(new PolygonData(new List<PointData> { p2 }, true), tol);
                        if (contains2 == 3)
                        {
                            Logger.Info(string.Format("Create port on trace at: {0}, ({1}, {2})", pth.GetLayer().GetName(), p2.X.ToDouble(), p2.Y.ToDouble()));

                            // set the cap style to flat since the port is inside the boundary
                            PathEndCapStyle e1, e2;
                            if (pth.GetEndCapStyle(out e1, out e2))
                                pth.SetEndCapStyle(e1, PathEndCapStyle.Flat);

                            // Mirrors the start case, with the "_e" suffix and the end cap
                            // flattened.
                            CreatePortOnTrace(layout, pth, p2, baseTermNm + "_e");
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates an auto edge port on the path edge at the given point, with a name made unique
        /// within the layout. Returns false when the edge or the terminal can't be created.
        /// </summary>
        private bool CreatePortOnTrace(Layout layout, Path trace, PointData edgeMidPt, string portName)
        {
            // The edge is located on the trace at the endpoint passed in.
            PrimitiveEdge edge = PrimitiveEdge.Create(trace, edgeMidPt);
            if (edge.IsNull())
                return false;

            // Uniqueness is checked case-insensitively by GetUniqueTerminalName.
            string uniqueTermName = GetUniqueTerminalName(layout, portName);
            EdgeTerminal term = EdgeTerminal.Create(layout, trace.GetNet(), uniqueTermName, new List<Edge> { edge }, false);
            if (term.IsNull())
                return false;

            // Marked as an auto port.
            term.SetIsAutoPort(true);
            return true;
        }

        /// <summary>
        /// True only for the Resistor, Inductor and Capacitor component types.
        /// </summary>
        public static bool IsComponentTypeRLC(Component cmp)
        {
            ComponentType comptype = cmp.GetComponentType();
            return comptype == ComponentType.Resistor || comptype == ComponentType.Inductor || comptype == ComponentType.Capacitor;
        }

        /// <summary>
        /// Returns the pin's placement point. The rotation is discarded, and the success flag of
        /// GetPositionAndRotation isn't checked.
        /// </summary>
        public static PointData GetPadstackInstanceLocation(PadstackInstance pinst)
        {
            PointData pt = null;
            double rot_ignored = 0;
            pinst.GetPositionAndRotation(out pt, out rot_ignored);
            return pt;
        }
        /// <summary>
        /// Returns the component's pins whose net name is in the list, in component object order.
        /// Pins with no net are excluded.
        /// </summary>
        public static IList<PadstackInstance> GetPadstackInstancesByNet(Component cmp, IList<string> nets)
        {
            return cmp.LayoutObjs.Where(x => x.GetObjType() == LayoutObjType.PadstackInstance)
                .Select(x => x as PadstackInstance)
                .Where(x => !x.GetNet().IsNull() && nets.Contains(x.GetNet().GetName()))
                .ToList();
        }
        /// <summary>
        /// Returns the component's pins whose name is in the list, in component object order, not
        /// list order.
        /// </summary>
        public static IList<PadstackInstance> GetPadstackInstancesByPinName(Component cmp, IList<string> pins)
        {
            return cmp.LayoutObjs.Where(x => x.GetObjType() == LayoutObjType.PadstackInstance)
                .Select(x => x as PadstackInstance)
                .Where(x => pins.Contains(x.GetName()))
                .ToList();
        }
        /// <summary>
        /// Returns the larger of the two solder ball diameters, or -1 when the component has no
        /// solder ball property or no diameter. Example: diameters 0.3 and 0.25 give 0.3.
        /// </summary>
        public static double GetSolderballDiam(Component cmp)
        {
            var sbProp = GetSolderballProperty(cmp);
            if (sbProp == null)
                return -1;

            double diam1, diam2;
            if (!sbProp.GetDiameter(out diam1, out diam2))
                return -1;
            // The larger diameter is used so the spacing test in SetRadialExtentFactor uses the
            // widest part of the ball.
            return Math.Max(diam1, diam2);
        }
        /// <summary>
        /// IC components read their IC property, while IO and Other read their IO property. Any
        /// other type, or a property of the wrong class, gives null.
        /// </summary>
        public static ISolderBallPropertyReadOnly GetSolderballProperty(Component cmp)
        {
            ISolderBallPropertyReadOnly sbProp = null;
            switch (cmp.GetComponentType())
            {
                case (ComponentType.IC):
                    ICComponentProperty icProp = cmp.GetComponentProperty() as ICComponentProperty;
                    if (icProp != null)
                        sbProp = icProp.GetSolderBallProperty();
                    break;
                case (ComponentType.IO):
                case (ComponentType.Other):
                    IOComponentProperty ioProp = cmp.GetComponentProperty() as IOComponentProperty;
                    if (ioProp != null)
                        sbProp = ioProp.GetSolderBallProperty();
                    break;
                default:
                    break;
            }
            return sbProp;
        }
        /// <summary>
        /// Reads one R, L or C value from a pin pair of the component's pin-pair model. The
        /// parameter uses ComponentType values to choose which one. Returns null when the property,
        /// model or pair is missing, when that element is disabled, or when the type isn't R, L or
        /// C.
        /// </summary>
        public static Value GetRlcPinPairValue(Component cmp, ComponentType parameter, PinPair pp)
        {
            RLCComponentProperty rlcProp = cmp.GetComponentProperty() as RLCComponentProperty;
            if (rlcProp == null || rlcProp.IsNull())
                return null;

            PinPairModel pinPairModel = rlcProp.GetModel() as PinPairModel;
            if (pinPairModel == null || pinPairModel.IsNull())
                return null;

            Rlc rlc = pinPairModel.GetPinPairRlc(pp);
            if (rlc == null)
                return null;

            Value val = null;
            // Only Resistor, Inductor and Capacitor select a value. Other types fall through to
            // null.
            switch (parameter)
            {
                case (ComponentType.Resistor):
                    if (rlc.REnabled)
                        val = rlc.R;
                    break;
                case (ComponentType.Inductor):
                    if (rlc.LEnabled)
                        val = rlc.L;
                    break;
                case (ComponentType.Capacitor):
                    if (rlc.CEnabled)
                        val = rlc.C;
                    break;
                default:
                    break;
            }
            return val;
        }
        /// <summary>
        /// True only when the component has a pin-pair RLC model with at least one pair.
        /// </summary>
        public static bool HasRlcPinPairs(Component cmp)
        {
            RLCComponentProperty rlcProp = cmp.GetComponentProperty() as RLCComponentProperty;
            if (rlcProp == null)
                return false;

            PinPairModel pinPairModel = rlcProp.GetModel() as PinPairModel;
            if (pinPairModel == null || pinPairModel.IsNull())
                return false;

            return pinPairModel.PinPairs.Any();
        }
        /// <summary>
        /// Replaces the component property with a pin-pair model that pairs definition pins in
        /// order: (0,1), (2,3) and so on. With an odd count the last pin stays unpaired, for
        /// example five pins give two pairs. Every pair gets the supplied Rlc, or a new default Rlc
        /// when none is given.
        /// </summary>
        public static bool InitRlcPinPairs(Component cmp, Rlc rlc = null)
        {
            var rlcProp = new RLCComponentProperty();
            var ppmodel = new PinPairModel();
            List<ComponentDefPin> cmpPins = cmp.GetComponentDef().ComponentDefPins.ToList();
            // The loop bound Count − 1 stops before a lone last pin.
            for (int i = 0; i < cmpPins.Count() - 1; i += 2)
            {
                string pin1 = cmpPins[i].GetName();
                string pin2 = cmpPins[i + 1].GetName();
                PinPair pp = new PinPair(pin1, pin2);
                // With an Rlc supplied, that same object is passed for every pair.
                Rlc r = (rlc == null) ? new Rlc() : rlc;
                if (!ppmodel.SetPinPairRlc(pp, r))
                    return false;
            }
            if (!rlcProp.SetModel(ppmodel))
                return false;
            return cmp.SetComponentProperty(rlcProp);
        }
        /// <summary>
        /// Returns the component's S-parameter model, or null when the property isn't RLC or its
        /// model isn't an S-parameter model.
        /// </summary>
        public static SParameterModel GetSParameterModel(Component cmp)
        {
            RLCComponentProperty rlcProp = cmp.GetComponentProperty() as RLCComponentProperty;
            if (rlcProp == null)
                return null;
            
            SParameterModel sparamModel = rlcProp.GetModel() as SParameterModel;
            if (sparamModel == null || sparamModel.IsNull())
                return null;

            return sparamModel;
        }
        /// <summary>
        /// Returns baseNm when no layout terminal has that name, ignoring case. Otherwise it
        /// appends "_1", "_2" and so on until the name is free. Example: with "p1" taken, "P1"
        /// becomes "P1_1".
        /// </summary>
        public static string GetUniqueTerminalName(Layout layout, string baseNm)
        {
            // make sure the name has been given a unique name
            int orignnameCnt = 0;
            string uniqueNm = baseNm;
            // The comparison ignores case, so names differing only in case count as taken.
            while (layout.Terminals.Where(t => string.Equals(uniqueNm, t.GetName(), StringComparison.CurrentCultureIgnoreCase)).Any())
                uniqueNm = string.Format("{0}_{1}", baseNm, ++orignnameCnt);
            return uniqueNm;
        }
        /// <summary>
        /// Takes the first and last signal layers in collection order as top and bottom. Returns
        /// false, with both null, when the layout has no signal layer. With one signal layer, top
        /// and bottom are the same layer.
        /// </summary>
        public static bool GetTopBottomSignalLayers(Layout layout, out ILayerReadOnly top, out ILayerReadOnly bot)
        {
            top = bot = null;

            // get top, bottom signal layers
            IEnumerable<ILayerReadOnly> signalLayers = layout.GetLayerCollection().Layers(LayerTypeSet.SignalLayerSet);
            if (!signalLayers.Any())
                return false;

            // Top is the first layer in the collection order.
            top = signalLayers.First();
            bot = signalLayers.Last();
            return true;
        }
        /// <summary>
        /// ORs each pin's placement flags, so a component with pins on both outer layers is both
        /// top- and bottom-placed.
        /// </summary>
        public static void GetComponentPlacementByPins(Component cmp, ILayerReadOnly topLayer, ILayerReadOnly botLayer, out bool isTopPlaced, out bool isBotPlaced)
        {
            isTopPlaced = isBotPlaced = false;
            foreach (Connectable conn in cmp.LayoutObjs)
            {
                if (conn.GetObjType() == LayoutObjType.PadstackInstance)
                {
                    bool t, b;
                    GetPinPlacement(conn as PadstackInstance, topLayer, botLayer, out t, out b);
                    // One pin on an outer layer is enough to set the flag.
                    isTopPlaced |= t;
                    isBotPlaced |= b;
                }
            }
        }
        /// <summary>
        /// A pin is top-placed when the top of its layer range has the top signal layer's name, and
        /// bottom-placed likewise. Both stay false when the range is unavailable.
        /// </summary>
        public static void GetPinPlacement(PadstackInstance pinst, ILayerReadOnly topLayer, ILayerReadOnly botLayer, out bool isTopPlaced, out bool isBotPlaced)
        {
            isTopPlaced = isBotPlaced = false;

            ILayerReadOnly topPinLayer, botPinLayer;
            if (!pinst.GetLayerRange(out topPinLayer, out botPinLayer))
                return;

            // Layers are compared by name, not by object.
            isTopPlaced = topPinLayer.GetName() == topLayer.GetName();
            isBotPlaced = botPinLayer.GetName() == botLayer.GetName();
        }
        /// <summary>
        /// Estimates default solder ball sizes from the component's narrowest pin. The height is
        /// the smallest positive pin bounding-box width, and the diameter is 0.6 times that.
        /// Example: a smallest width of 0.0005 gives height "500um" and diameter "300um". Both are
        /// 0 when no pin has a positive width.
        /// </summary>
        public static void GetDefaultSolderballSize(Component cmp, out Value height, out Value diam, Melmedex.Prireza.Edb.LayoutInstance.LayoutInstance linst = null)
        {
            double rheight = 0, rdiam = 0;

            // A layout instance is created only when the caller didn't pass one. Passing one lets
            // a loop over many components reuse it.
            if (linst == null)
                linst = cmp.GetLayout().GetLayoutInstance();

            // find pins with the smallest width
            List<double> widths = new List<double>();
            // The cast inside the foreach relies on the filter leaving only padstack instances.
            foreach (PadstackInstance pinst in cmp.LayoutObjs.Where(x => x.GetObjType() == LayoutObjType.PadstackInstance))
            {
                LayoutObjInstance loinst = linst.GetLayoutObjInstance(pinst, null);
                var bbox = loinst.GetBBox(false);
                // Width is the shorter side of the pin's bounding box.
                double width = Math.Min(bbox.Item2.X.ToDouble()-bbox.Item1.X.ToDouble(), bbox.Item2.Y.ToDouble()-bbox.Item1.Y.ToDouble());
                if (width > 0)
                    widths.Add(width);
            }
            if (widths.Count > 0)
            {
                // The height uses the narrowest pin, and the diameter is 60 percent of that
                // height.
                rheight = widths.Min();
                rdiam = 0.6 * rheight;
            }
            
            // set to default size for ball geometry type
            height = GetValueWithNiceUnits(rheight);
            // Both values are formatted with unit prefixes through GetValueWithNiceUnits.
            diam = GetValueWithNiceUnits(rdiam);
        }

        /// <summary>
        /// Creates a point-terminal port on two points, possibly on different layers and nets, with
        /// the reference named portNm plus "_ref". On any failure it deletes what it created and
        /// returns false, so no partial port is left.
        /// </summary>
        public static bool CreateCircuitPortFromPoints(string portNm, Layout layout,
            PointData pt1, ILayerReadOnly lyr1, Net net1,
            PointData pt2, ILayerReadOnly lyr2, Net net2)
        {
            // create pos port
            PointTerminal pos = PointTerminal.Create(layout, net1, portNm, pt1, lyr1);
            // Failure shows as a null-backed terminal.
            if (pos.IsNull())
            {
                Logger.Error(string.Format("CreateCircuitPortFromPoints: PointTerminal creation failed for {0}", portNm));
                return false;
            }

            // create ref port
            PointTerminal neg = PointTerminal.Create(layout, net2, portNm + "_ref", pt2, lyr2);
            if (neg.IsNull())
            {
                Logger.Error(string.Format("CreateCircuitPortFromPoints: PointTerminal reference creation failed for {0}", portNm));
                // The positive terminal is removed when its reference can't be created.
                pos.Delete();
                return false;
            }

            // Both terminals are removed if they can't be linked.
            if (!pos.SetReferenceTerminal(neg))
            {
                Logger.Error(string.Format("CreateCircuitPortFromPoints: set ref terminal failed for {0}", portNm));
                pos.Delete();
                neg.Delete();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Formats a length with the largest prefix that keeps it at or above 1, using three
        /// significant digits. Example: 0.000123456 becomes "123um". Zero, values of at least 1,
        /// negative values and values below 1e-15 are returned as plain numbers.
        /// </summary>
        public static Value GetValueWithNiceUnits(double val)
        {
            // Zero and values of 1 or more skip formatting.
            if (val == 0.0 || val >= 1.0)
                return val;
            if (val * 10.0 >= 1)
                return string.Format("{0:G3}dm", val * 10.0);
            if (val * 100.0 >= 1)
                return string.Format("{0:G3}cm", val * 100.0);
            if (val * 1000.0 >= 1)
                return string.Format("{0:G3}mm", val * 1000.0);
            if (val * 1e6 >= 1)
                return string.Format("{0:G3}um", val * 1e6);
            if (val * 1e9 >= 1)
                return string.Format("{0:G3}nm", val * 1e9);
            if (val * 1e12 >= 1)
                return string.Format("{0:G3}pm", val * 1e12);
            if (val * 1e15 >= 1)
                return string.Format("{0:G3}fm", val * 1e15);
            // Negative values fail every test above, so they come back unformatted.
            return val;
        }

        /// <summary>
        /// True when the value's text parses as a plain number, such as "0.1". False when it has
        /// units, such as "1mm". Parsing follows the current culture's number format.
        /// </summary>
        public static bool IsValueUnitless(Value val)
        {
            try
            {
                // Only whether the parse throws matters; the parsed number is discarded.
                Convert.ToDouble(val.ToString());
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Applies an RLC setup to a discrete component. It sets the R, L or C type, then
        /// configures the model from the setup definitions, checked in this order: port,
        /// S-parameter, netlist, plain Rlc. Plain Rlc values go onto the setup's listed pin pairs,
        /// onto the existing pairs, or onto pairs made from consecutive definition pins. Returns
        /// false when the component isn't discrete or the model can't be applied.
        /// </summary>
        public bool ConfigureRLCComponent(ComponentSetupInfo inf, DefinitionsInfo defs, ref Component cmp, Options opts)
        {
            // The name is read up front for error messages.
            string cmpRefdes = cmp.GetName();

            // make sure component has pins defined
            if (!inf.IsDiscrete())
                return false;

            // set general type
            switch (inf.PartType)
            {
                // Only the general type is set here. The property follows from the model.
                case "Resistor":
                    cmp.SetComponentType(ComponentType.Resistor);
                    break;
                case "Inductor":
                    cmp.SetComponentType(ComponentType.Inductor);
                    break;
                case "Capacitor":
                    cmp.SetComponentType(ComponentType.Capacitor);
                    break;
                default:
                    break;
            }

            // Without model information nothing is changed beyond the type.
            ModelInfo modelInf = inf.GetModelInfo(defs);
            if (modelInf == null)
                return false;

            // Port setup creates terminals and disables the pair's R, L and C. The
            // solve-independent flag isn't applied on this path.
            if (modelInf.IsPort())
            {
                // if the component will be a port, we need to create a PadstackInstanceTerminal on the pins
                // and delete the pin-pair model that define the pin pair
                return ConfigureRLCComponentAsPort(ref cmp, opts);
            }

            // The S-parameter and netlist paths apply SolveIndependent themselves.
            if (modelInf.IsSParameter())
            {
                // an s-parameter model
                return ConfigureSParameterModel(modelInf, ref cmp);
            }

            if (modelInf.IsNetlist())
            {
                // a netlist model
                return ConfigureNetlistModel(modelInf, ref cmp);
            }

            // Rlc
            Rlc compRlc = modelInf.GetRlc();
            // With no Rlc, the component gets an empty RLC property.
            if (compRlc == null)
                return cmp.SetComponentProperty(new RLCComponentProperty());

            bool result = false;
            // Listed pin pairs must name existing definition pins, and the first unknown pin
            // aborts before the property is replaced.
            if (modelInf.PinPairs.Any())
            {
                var rlcProp = new RLCComponentProperty();
                var ppmodel = new PinPairModel();

                // The pin names are a deferred query over the definition, enumerated again on each
                // Contains call.
                IEnumerable<string> cmpPins = cmp.GetComponentDef().ComponentDefPins.Select<ComponentDefPin, string>(pinDef => pinDef.GetName());
                foreach (Tuple<string, string> pinpair in modelInf.PinPairs)
                {
                    string pin1 = pinpair.Item1;
                    string pin2 = pinpair.Item2;
                    // Both pins of each pair are checked.
                    if (!cmpPins.Contains(pin1) || !cmpPins.Contains(pin2))
                    {
                        Logger.Error(string.Format("Failed to assign model for \"{0}\".  Could not create PinPairs", cmpRefdes));
                        return false;
                    }
                    PinPair pp = new PinPair(pin1, pin2);
                    if (!ppmodel.SetPinPairRlc(pp, compRlc))
                        return false;
                }
                if (!rlcProp.SetModel(ppmodel))
                    return false;
                result = cmp.SetComponentProperty(rlcProp);
            }
            else if (HasRlcPinPairs(cmp))
            {
                // Existing pairs are cloned and overwritten with the new values, keeping the
                // pairing itself.
                RLCComponentProperty rlcProp = cmp.GetComponentProperty().Clone() as RLCComponentProperty;
                PinPairModel ppmodel = rlcProp.GetModel().Clone() as PinPairModel;
                foreach (PinPair pp in ppmodel.PinPairs)
                {
                    if (!ppmodel.SetPinPairRlc(pp, compRlc))
                        return false;
                }
                if (!rlcProp.SetModel(ppmodel))
                    return false;
                result = cmp.SetComponentProperty(rlcProp);
            }
            else
            {
                // With neither listed nor existing pairs, pairs are made from consecutive
                // definition pins.
                result = InitRlcPinPairs(cmp, compRlc);
            }

            // Applied on every plain-Rlc path, regardless of the result above.
            if (modelInf.SolveIndependent)
                SetSolveIndependent(ref cmp);

            return result;
        }

        /// <summary>
        /// Turns each pin pair into a port between its two pins and disables the pair's R, L and C.
        /// Pairs are made up first through InitRlcPinPairs when none exist. By default it uses
        /// padstack terminals on the first pin's outer layer. PINTOPIN_USE_POINTTERM_RLCPORT
        /// switches to point terminals at the pin centers. Pairs whose pins or layers can't be
        /// resolved are skipped. Returns true unless making up the pairs fails.
        /// </summary>
        public bool ConfigureRLCComponentAsPort(ref Component cmp, Options opts)
        {
            // Without pairs there is nothing to turn into ports, so pairs are made from
            // consecutive definition pins.
            if (!HasRlcPinPairs(cmp))
            {
                // make them up
                if (!InitRlcPinPairs(cmp))
                    return false;
            }

            // handle each of the pin pairs
            RLCComponentProperty cmpprop = cmp.GetComponentProperty().Clone() as RLCComponentProperty;
            // Both the property and its model are cloned, and then set back on the component.
            PinPairModel ppmodel = cmpprop.GetModel().Clone() as PinPairModel;
            foreach (PinPair pp in ppmodel.PinPairs)
            {
                // Pins are matched by name among the component's padstack instances.
                PadstackInstance pinst1 = cmp.LayoutObjs.Where(x => x.GetObjType() == LayoutObjType.PadstackInstance &&
                    (x as PadstackInstance).GetName() == pp.FirstPin).FirstOrDefault() as PadstackInstance;
                PadstackInstance pinst2 = cmp.LayoutObjs.Where(x => x.GetObjType() == LayoutObjType.PadstackInstance &&
                    (x as PadstackInstance).GetName() == pp.SecondPin).FirstOrDefault() as PadstackInstance;

                // A pair with a missing pin is skipped without logging.
                if (pinst1 != null && pinst2 != null)
                {
                    // need to determine which layer we should use to create the terminal
                    // because of padstack overlap, we should use the pin position on that
                    // layer instead of the padstackinstance (which selects the placement layer)
                    Melmedex.Prireza.Edb.Cell.Terminal.Terminal term = null, ref_term = null;

                    // make sure the name has been given a unique name
                    string uniqueTermName = GetUniqueTerminalName(layout, opts.GetPortName(pinst1));

                    // Any non-empty value of the variable selects point terminals.
                    if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PINTOPIN_USE_POINTTERM_RLCPORT")))
                    {
                        // use point terms on the center of the pins
                        PointData loc1, loc2;
                        double rot;
                        ILayerReadOnly lyr1, lyr2, lyrIgnored;
                        // Any failed position or layer query skips the pair.
                        if (!pinst1.GetPositionAndRotation(out loc1, out rot) ||
                            !pinst2.GetPositionAndRotation(out loc2, out rot) ||
                            !pinst1.GetLayerRange(out lyr1, out lyrIgnored) ||
                            !pinst2.GetLayerRange(out lyr2, out lyrIgnored))
                            continue;

                        // Each point terminal sits on the top layer of its own pin's range.
                        term = PointTerminal.Create(layout, pinst1.GetNet(), uniqueTermName, loc1, lyr1);
                        ref_term = PointTerminal.Create(layout, pinst2.GetNet(), uniqueTermName + "_ref", loc2, lyr2);
                    }
                    else
                    {
                        // Default path: both terminals share one layer chosen from the first pin.
                        ILayerReadOnly term_lyr = null;
                        ILayerReadOnly topLyr, botLyr;
                        // The top signal layer wins, then the bottom one. For an inner-placed pin,
                        // the top of its own range is used.
                        if (GetTopBottomSignalLayers(layout, out topLyr, out botLyr))
                        {
                            bool isTopPlaced, isBotPlaced;
                            GetPinPlacement(pinst1, topLyr, botLyr, out isTopPlaced, out isBotPlaced);
                            if (isTopPlaced)
                                term_lyr = topLyr;
                            else if (isBotPlaced)
                                term_lyr = botLyr;
                            else
                            {
                                ILayerReadOnly bot_pin, top_pin;
                                if (pinst1.GetLayerRange(out top_pin, out bot_pin))
                                    term_lyr = top_pin;
                            }
                        }
                        // Skips the pair when no layer could be chosen.
                        if (term_lyr == null || term_lyr.IsNull())
                            continue;
                        
                        // create pin terminals
                        term = PadstackInstanceTerminal.Create(layout, pinst1.GetNet(), uniqueTermName, pinst1, term_lyr);
                        // The reference terminal is placed on the same layer as the positive one.
                        ref_term = PadstackInstanceTerminal.Create(layout, pinst2.GetNet(), uniqueTermName + "_ref", pinst2, term_lyr);
                    }

                    // NOTE: at this point, we can't remove the overlapping pins because HFSS and 
                    // SIwave handle this differently.  In addition, SIwave handles pin ordering as well

                    if (term != null && !term.IsNull() && ref_term != null && !ref_term.IsNull())
                    {
                        // The model is changed only when the reference was linked.
                        if (term.SetReferenceTerminal(ref_term))
                        {
                            term.SetIsCircuitPort(true);
                            // A non-empty PINTOPIN_USE_LUMPED_RLCPORT clears the circuit-port flag
                            // just set.
                            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PINTOPIN_USE_LUMPED_RLCPORT")))
                                term.SetIsCircuitPort(false);

                            // remove RLC model for this pin pair
                            Rlc rlc = ppmodel.GetPinPairRlc(pp);
                            // The pair stays in the model with R, L and C disabled, and the
                            // property is set again after each pair.
                            rlc.REnabled = rlc.LEnabled = rlc.CEnabled = false;
                            ppmodel.SetPinPairRlc(pp, rlc);
                            cmpprop.SetModel(ppmodel);
                            cmp.SetComponentProperty(cmpprop);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the component an S-parameter model that refers to a Touchstone file. An NPort
        /// model named after the file (without extension) is reused from the definition, or
        /// created, pointed at the file and added with the pins reordered by name. Returns false
        /// when the file is missing or a required step fails. Listed pin pairs are also stored as a
        /// ";"-joined product property.
        /// </summary>
        bool ConfigureSParameterModel(ModelInfo modelInf, ref Component cmp)
        {
            if (modelInf == null || !modelInf.IsSParameter())
                return false;

            // touchstone file must both be set and exist
            if (string.IsNullOrWhiteSpace(modelInf.TSFileName) || !System.IO.File.Exists(modelInf.TSFileName))
            {
                // A blank name or a missing file stops the setup before the component is changed.
                Logger.Error(string.Format("Could not find touchstone file \"{0}\" for component {1}", modelInf.TSFileName, cmp.GetName()));
                return false;
            }

            // Works on a clone of the current RLC property.
            RLCComponentProperty cmpprop = cmp.GetComponentProperty().Clone() as RLCComponentProperty;

            // use source file name as the model name for now
            string modelName = System.IO.Path.GetFileNameWithoutExtension(modelInf.TSFileName);

            // check if a model with that name exists
            ComponentDef cmpdef = cmp.GetComponentDef();
            // Models live on the component definition, so a missing definition stops the setup.
            if (cmpdef.IsNull())
            {
                Logger.Error(string.Format("Configure S-parameter model: failed to get component definition for \"{0}\"", cmp.GetName()));
                return false;
            }
            // An existing model with that name is reused, and the pin reordering happens only when
            // a model is created.
            NPortComponentModel ncmodel = NPortComponentModel.FindByName(cmpdef, modelName);
            if (ncmodel.IsNull())
            {
                string cmpDefName = cmpdef.GetName();
                // create a new model
                ncmodel = NPortComponentModel.Create(modelName);
                // Every failed creation step returns false before the model is attached.
                if (ncmodel.IsNull())
                {
                    Logger.Error(string.Format("Failed to create NPort component model for \"{0}\"", modelInf.TSFileName));
                    return false;
                }

                // set file
                if (!ncmodel.SetReferenceFile(modelInf.TSFileName))
                {
                    Logger.Error(string.Format("Failed to set file for NPort component model: \"{0}\"", modelInf.TSFileName));
                    return false;
                }

                // set the order of the pins to improve display output in HFSS
                List<ComponentDefPin> pins = cmpdef.ComponentDefPins.OrderBy(p => p.GetName(), new StringComparer()).ToList();
                // The pin order is logged before it is applied.
                Logger.Info(string.Format("Setting pin order for component definition {0} as: {1}", 
                    cmpDefName,
                    String.Join(", ", pins.Select(p => p.GetName()))));
                // A failed reorder is logged but doesn't stop the setup.
                if (!cmpdef.ReorderPins(pins))
                {
                    Logger.Error(string.Format("Failed to set pin order for component definition \"{0}\"", cmpDefName));
                }

                // add model to component
                if (!cmpdef.AddComponentModel(ncmodel))
                {
                    Logger.Error(string.Format("Failed to add component model {0} to def {1}", ncmodel.GetName(), cmpDefName));
                    return false;
                }
            }

            // set model for component
            SParameterModel spm = new SParameterModel();
            // The component points to the definition's model by name.
            if (!spm.SetComponentModelName(ncmodel.GetName()))
            {
                Logger.Error(string.Format("Failed to set S-parameter component model name {0}", ncmodel.GetName()));
                return false;
            }

            // If SetModel fails, SetComponentProperty isn't called, so the component keeps its old
            // property.
            if (!cmpprop.SetModel(spm) || !cmp.SetComponentProperty(cmpprop))
            {
                Logger.Error(string.Format("Failed to set S-parameter model for {0}", cmp.GetName()));
                return false;
            }

            // Applied after the model is attached.
            if (modelInf.SolveIndependent)
                SetSolveIndependent(ref cmp);

            // finally try to set the pin names
            if (modelInf.PinPairs.Any())
            {
                // set the pins names for this component
                string pinMap = string.Join(";", modelInf.PinPairs);
                // The pin pairs are joined with ";" using each tuple's string form, and stored for
                // ProductId.SIWave under property id 101.
                cmp.SetProductProperty(ProductId.SIWave, 101, pinMap);
            }

            Logger.Info(string.Format("Configuring S-parameter model {0} for {1}", ncmodel.GetName(), cmp.GetName()));

            return true;
        }

        /// <summary>
        /// Gives the component a netlist model from the setup's netlist text. Returns false when
        /// the text is blank or cannot be set. Applies SolveIndependent when requested.
        /// </summary>
        public bool ConfigureNetlistModel(ModelInfo modelInf, ref Component cmp)
        {
            if (modelInf == null || !modelInf.IsNetlist())
                return false;

            if (string.IsNullOrWhiteSpace(modelInf.Netlist))
            {
                Logger.Error(string.Format("Netlist not set for component {0}", cmp.GetName()));
                return false;
            }

            // Works on a clone of the current RLC property.
            RLCComponentProperty cmpprop = cmp.GetComponentProperty().Clone() as RLCComponentProperty;

            // Blank netlists were rejected above, so SetNetlist always receives some text.
            NetlistModel nm = new NetlistModel();
            if (!nm.SetNetlist(modelInf.Netlist))
            {
                Logger.Error(string.Format("Failed to set netlist model for {0}: \"{1}\"", cmp.GetName(), modelInf.Netlist));
                return false;
            }

            // If SetModel fails, SetComponentProperty isn't called.
            if (!cmpprop.SetModel(nm) || !cmp.SetComponentProperty(cmpprop))
            {
                Logger.Error(string.Format("Failed to set netlist model for {0}", cmp.GetName()));
                return false;
            }

            if (modelInf.SolveIndependent)
                SetSolveIndependent(ref cmp);

            Logger.Info(string.Format("Configuring netlist model for {0}", cmp.GetName()));

            return true;
        }

        /// <summary>
        /// Sets the component's solve-independent preference, then puts an auto terminal on each of
        /// its layout pins on the placement layer. Terminals are named "&lt;refdes&gt;.&lt;pin&gt;"
        /// plus ".&lt;net&gt;" when the pin has a net, for example "C1.1.VDD". Returns false only
        /// when the preference or the placement layer can't be set or found.
        /// </summary>
        public bool SetSolveIndependent(ref Component cmp)
        {
            if (!cmp.SetSolveIndependentPreference(true))
            {
                Logger.Error(string.Format("Failed to set Solve Independent for {0}", cmp.GetName()));
                return false;
            }

            // need to create terminals on the pins
            ILayerReadOnly lyr = cmp.GetPlacementLayer();
            // Terminals need a layer, so a missing placement layer stops the method after the
            // preference is already set.
            if (lyr.IsNull())
            {
                Logger.Error(string.Format("Failed to set Solve Indepdenent for {0}.  Placement layer could not be determined", cmp.GetName()));
                return false;
            }
            // The casts in this query rely on the filter leaving only padstack instances.
            foreach (var pinst in cmp.LayoutObjs.Where(o => o.GetObjType() == LayoutObjType.PadstackInstance).Select(o => o as PadstackInstance))
            {
                if (pinst.IsLayoutPin())
                {
                    // The name combines component, pin and net.
                    string name = cmp.GetName() + "." + pinst.GetName();
                    if (!pinst.GetNet().IsNull())
                        name += "." + pinst.GetNet().GetName();

                    // Each terminal is created on the component's placement layer.
                    PadstackInstanceTerminal term = PadstackInstanceTerminal.Create(layout, pinst.GetNet(),
                        name, pinst, lyr, false);
                    if (term.IsNull())
                        Logger.Error(String.Format("Failed to create terminal for {0}", name));
                    else
                    {
                        // Failed terminals are logged, and the remaining pins are still processed.
                        term.SetIsAutoPort(true);
                        cmp.AddMember(term);
                    }
                }
            }

            Logger.Info(string.Format("Solve Independent set for {0}", cmp.GetName()));

            return true;
        }

        /// <summary>
        /// For each named padstack definition, copies its data, applies the via material (only if
        /// that material exists in dB), the plating percentage and the hole shape, then writes the
        /// data back. Unknown definitions are warned and skipped. Returns true.
        /// </summary>
        public bool SetPadstackDefInfo(IDictionary<string, PadstackInfo> inf)
        {
            // A null or empty map changes nothing.
            if (inf == null || inf.Count == 0)
                return true;

            foreach (var kvp in inf)
            {
                // Definitions are looked up by name in dB, and names not found are warned about
                // and skipped.
                PadstackDef pdef = PadstackDef.FindByName(dB, kvp.Key);
                if (pdef.IsNull())
                {
                    Logger.Warning(string.Format("Could not find PadstackDef \"{0}\" in database", kvp.Key));
                    continue;
                }
                // Edits go to a copy, which SetData installs once at the end.
                PadstackDefData pdefData = new PadstackDefData(pdef.GetData());

                // Materials must already exist, and SetMaterialInfo earlier in the pipeline is
                // what can create them.
                if (!string.IsNullOrWhiteSpace(kvp.Value.ViaMaterial))
                {
                    if (MaterialDef.FindByName(dB, kvp.Value.ViaMaterial).IsNull())
                        Logger.Warning(string.Format("Material \"{0}\" could not be found for PadstackDef \"{1}\"", kvp.Value.ViaMaterial, kvp.Key));
                    else
                        pdefData.SetMaterial(kvp.Value.ViaMaterial);
                }

                if (!string.IsNullOrWhiteSpace(kvp.Value.ViaPlatingPercent))
                    pdefData.SetHolePlatingPercentage(Convert.ToDouble(kvp.Value.ViaPlatingPercent));

                if (!string.IsNullOrWhiteSpace(kvp.Value.HoleType))
                {
                    // Unknown hole types leave the existing hole unchanged.
                    switch (kvp.Value.HoleType)
                    {
                        case "NoneHole":
                            // "NoneHole" clears the hole geometry with a single zero dimension.
                            pdefData.SetHoleParameters(PadGeometryType.NoGeometry, new List<Value> { 0 }, 0, 0, 0);
                            break;
                        case "CircleHole":
                            pdefData.SetHoleParameters(PadGeometryType.Circle, new List<Value> { kvp.Value.HoleDim1 }, 0, 0, 0);
                            break;
                        case "SquareHole":
                            pdefData.SetHoleParameters(PadGeometryType.Square, new List<Value> { kvp.Value.HoleDim1 }, 0, 0, 0);
                            break;
                        case "RectangleHole":
                            pdefData.SetHoleParameters(PadGeometryType.Rectangle, new List<Value> { kvp.Value.HoleDim1, kvp.Value.HoleDim2 }, 0, 0, 0);
                            break;
                        default:
                            break;
                    }
                }

                // Each definition reports its own success or failure.
                if (pdef.SetData(pdefData))
                    Logger.Info(string.Format("Padstack data set for \"{0}\"", kvp.Key));
                else
                    Logger.Error(string.Format("Failed to set padstack data for \"{0}\"", kvp.Key));
            }
            return true;
        }

        /// <summary>
        /// Writes HFSS extents to the current cell. It maps air-box and dielectric extent types,
        /// the open region type and four size strings, each flagged unitless when it parses as a
        /// plain number. A null input changes nothing. Unrecognized type strings keep the
        /// HFSSExtentInfo defaults. Returns true.
        /// </summary>
        public bool ConfigureHfssExtents(HfssExtents inf)
        {
            if (inf == null)
                return true;

            // Settings not set below keep the defaults of a new HFSSExtentInfo.
            HFSSExtentInfo ei = new HFSSExtentInfo();

            // air box
            switch (inf.Type)
            {
                // Type names are lower-case and compared exactly.
                case "conformal":
                    ei.ExtentType = HFSSExtentInfoType.Conforming;
                    break;
                case "bbox":
                    ei.ExtentType = HFSSExtentInfoType.BoundingBox;
                    break;
                case "convexhull":
                    ei.ExtentType = HFSSExtentInfoType.ConvexHull;
                    break;
                case "outline":
                    // "outline" uses the outline primitive as the base polygon and falls back to a
                    // bounding box when there is none.
                    ei.BasePolygon = GetOutlinePolygonPrimitive(layout);
                    if (ei.BasePolygon != null)
                        ei.ExtentType = HFSSExtentInfoType.Polygon;
                    else
                        ei.ExtentType = HFSSExtentInfoType.BoundingBox;
                    break;
                default:
                    break;
            }

            // Only "Radiation" and "PML" are recognized.
            switch (inf.OpenRegionType)
            {
                case "Radiation":
                    ei.OpenRegionType = OpenRegionType.Radiation;
                    break;
                case "PML":
                    ei.OpenRegionType = OpenRegionType.PML;
                    break;
                default:
                    break;
            }

            switch (inf.DielType)
            {
                case "conformal":
                    ei.DielectricExtentType = HFSSExtentInfoType.Conforming;
                    break;
                case "bbox":
                    ei.DielectricExtentType = HFSSExtentInfoType.BoundingBox;
                    break;
                case "convexhull":
                    ei.DielectricExtentType = HFSSExtentInfoType.ConvexHull;
                    break;
                case "outline":
                    ei.DielectricBasePolygon = GetOutlinePolygonPrimitive(layout);
                    if (ei.DielectricBasePolygon != null)
                        ei.DielectricExtentType = HFSSExtentInfoType.Polygon;
                    else
                        ei.DielectricExtentType = HFSSExtentInfoType.BoundingBox;
                    break;
                default:
                    break;
            }

            // The dielectric and air-box extents are each built from their string's numeric value
            // and unitless flag.
            Value dielFactorVal = new Value(inf.DielHorizFactor);
            ei.DielectricExtentSize = new Tuple<double, bool>(dielFactorVal.ToDouble(), IsValueUnitless(dielFactorVal));

            Value AibBoxHorizFactorVal = new Value(inf.AirboxHorizFactor);
            ei.AirBoxHorizontalExtent = new Tuple<double, bool>(AibBoxHorizFactorVal.ToDouble(), IsValueUnitless(AibBoxHorizFactorVal));

            Value AirboxVertFactorPosVal = new Value(inf.AirboxVertFactorPos);
            ei.AirBoxPositiveVerticalExtent = new Tuple<double, bool>(AirboxVertFactorPosVal.ToDouble(), IsValueUnitless(AirboxVertFactorPosVal));

            Value AirboxVertFactorNegVal = new Value(inf.AirboxVertFactorNeg);
            ei.AirBoxNegativeVerticalExtent = new Tuple<double, bool>(AirboxVertFactorNegVal.ToDouble(), IsValueUnitless(AirboxVertFactorNegVal));

            ei.HonorUserDielectric = inf.DielHonorPrimitives;
            // The vertical extents are synced only when both numbers are exactly equal, for
            // example "0.15" and "0.15".
            ei.SyncAirBoxVerticalExtent = AirboxVertFactorPosVal.ToDouble() == AirboxVertFactorNegVal.ToDouble();
            ei.TruncateAirBoxAtGround = inf.AirboxTruncateAtGround;

            ei.UseOpenRegion = inf.UseOpenRegion;
            // An empty frequency string becomes 5. Otherwise the string is parsed as a Value.
            ei.OperatingFreq = string.IsNullOrEmpty(inf.OperatingFreq) ? 5 : new Value(inf.OperatingFreq);
            ei.UseXYDataExtentForVerticalExpansion = inf.UseXYDataExtentForVerticalExpansion;

            // The settings go to the current cell, which the pipeline points at each cutout in
            // turn.
            cell.SetHFSSExtentInfo(ei);

            return true;
        }

        /// <summary>
        /// Builds and adds an HFSS setup to the current cell from the setup strings. It covers the
        /// adaptive frequency, passes and delta, mesh refinement, defeature, basis order, the
        /// iterative solver and HFSS frequency sweeps. Strings are parsed with Convert, so bad
        /// numbers throw, get logged, and give false. With
        /// PINTOPIN_CREATE_SIWAVE_SETUP_FROM_HFSS_SETUP set, an SIwave setup with the same sweeps
        /// is added as well. Returns the result of adding the HFSS setup.
        /// </summary>
        public bool ConfigureHfssSimulationSetup(HfssSetupInfo inf)
        {
            if (inf == null)
                return true;

            // add the HFSS simulation setup
            try
            {
                // create an adaptive frequency invariant
                AdaptiveFrequencyData adpf = new AdaptiveFrequencyData();
                // Fields left empty keep the AdaptiveFrequencyData defaults.
                if (!string.IsNullOrEmpty(inf.Fadapt))
                    adpf.AdaptiveFrequency = inf.Fadapt;
                if (!string.IsNullOrEmpty(inf.MaxNumPasses))
                    adpf.MaxPasses = Convert.ToInt32(inf.MaxNumPasses);
                if (!string.IsNullOrEmpty(inf.MaxMagDeltaS))
                    adpf.MaxDelta = inf.MaxMagDeltaS;

                SimSetupInfo<HFSSSimulationSettings> defaultInfo = new SimSetupInfo<HFSSSimulationSettings>();
                // A blank name becomes "HFSS Setup 1".
                defaultInfo.Name = string.IsNullOrWhiteSpace(inf.Name) ? "HFSS Setup 1" : inf.Name;
                defaultInfo.SimulationSettings.AdaptiveSettings.DoAdaptive = true;
                // The default adaptive list is cleared so this frequency is the only entry.
                defaultInfo.SimulationSettings.AdaptiveSettings.AdaptiveFrequencyDataList.Clear();
                defaultInfo.SimulationSettings.AdaptiveSettings.AdaptiveFrequencyDataList.Add(adpf);

                // The lambda flags are copied unconditionally; the target is used only when given.
                defaultInfo.SimulationSettings.InitialMeshSettings.LambdaRefine = inf.DoLambdaRefinement;
                defaultInfo.SimulationSettings.InitialMeshSettings.UseDefaultLambda = inf.UseDefaultLambdaTarget;
                // The mesh factor is the reciprocal of the target. Example: "0.25" gives 4.
                if (!string.IsNullOrEmpty(inf.LambdaTarget))
                    defaultInfo.SimulationSettings.InitialMeshSettings.MeshSizefactor = 1.0 / Convert.ToDouble(inf.LambdaTarget);

                if (!string.IsNullOrEmpty(inf.MaxRefinementPerPass))
                    defaultInfo.SimulationSettings.AdaptiveSettings.MaxRefinePerPass = Convert.ToInt32(inf.MaxRefinementPerPass);
                if (!string.IsNullOrEmpty(inf.MinNumPasses))
                    defaultInfo.SimulationSettings.AdaptiveSettings.MinPasses = Convert.ToInt32(inf.MinNumPasses);
                if (!string.IsNullOrEmpty(inf.MinConvergedPasses))
                    defaultInfo.SimulationSettings.AdaptiveSettings.MinConvergedPasses = Convert.ToInt32(inf.MinConvergedPasses);

                // The void threshold is parsed as a Value, so it may carry units.
                if (!string.IsNullOrEmpty(inf.VoidAreaThreshold))
                {
                    Value v = new Value(inf.VoidAreaThreshold);
                    defaultInfo.SimulationSettings.DefeatureSettings.SmallVoidArea = v.ToDouble();
                }

                // "Mixed Order" maps to -1. Unknown names keep the default order.
                switch (inf.BasisOrder)
                {
                    case "Zero Order":
                        defaultInfo.SimulationSettings.HFSSSolverSettings.OrderBasis = 0;
                        break;
                    case "First Order":
                        defaultInfo.SimulationSettings.HFSSSolverSettings.OrderBasis = 1;
                        break;
                    case "Mixed Order":
                        defaultInfo.SimulationSettings.HFSSSolverSettings.OrderBasis = -1;
                        break;
                    case "Second Order":
                        defaultInfo.SimulationSettings.HFSSSolverSettings.OrderBasis = 2;
                        break;
                    default:
                        break;
                }

                // The iterative-solver flag is copied as given; the residual is parsed only when
                // supplied.
                defaultInfo.SimulationSettings.HFSSSolverSettings.UseHFSSIterativeSolver = inf.UseIterativeSolver;
                if (!string.IsNullOrEmpty(inf.IterativeSolverRelativeResidual))
                    defaultInfo.SimulationSettings.HFSSSolverSettings.RelativeResidual = Convert.ToDouble(inf.IterativeSolverRelativeResidual);

                // because they are encapsulated, need to set these values manually
                if (inf.DefeatureSettings != null)
                    defaultInfo.SimulationSettings.DefeatureSettings = inf.DefeatureSettings;
                // Whole settings objects replace the defaults when supplied. A supplied
                // DefeatureSettings also replaces the SmallVoidArea set above.
                if (inf.ViaSettings != null)
                    defaultInfo.SimulationSettings.ViaSettings = inf.ViaSettings;
                if (inf.CurveApprox != null)
                    defaultInfo.SimulationSettings.CurveApproxSettings = inf.CurveApprox;

                // set the sweeps
                if (inf.FreqSweeps != null)
                {
                    // Only HFSS sweeps are used. Other sweep kinds in the list are skipped.
                    foreach (FreqSweep sweepInf in inf.FreqSweeps)
                    {
                        HfssFreqSweep hfsSweepInf = sweepInf as HfssFreqSweep;
                        if (hfsSweepInf != null)
                        {
                            SweepData sd = GetSweepData(hfsSweepInf);
                            if (sd != null)
                            {
                                // A null SweepData, from a failed decade sweep, is skipped.
                                sd.IsDiscrete = hfsSweepInf.IsDiscrete;
                                sd.UseQ3DForDC = hfsSweepInf.UseQ3DForDC;

                                // Discrete sweeps take the field-saving options, while
                                // interpolating sweeps take the error and enforcement options.
                                if (sd.IsDiscrete)
                                {
                                    sd.SaveFields = hfsSweepInf.SaveFields;
                                    sd.SaveRadFieldsOnly = hfsSweepInf.SaveRadFieldsOnly;
                                }
                                else
                                {
                                    // The relative error is given in percent. Example: "0.5"
                                    // becomes 0.005.
                                    if (!string.IsNullOrEmpty(hfsSweepInf.RelativeErrorS))
                                        sd.RelativeSError = Convert.ToDouble(hfsSweepInf.RelativeErrorS) / 100.0;

                                    sd.InterpUsePortImpedance = hfsSweepInf.UseErrorZ0;
                                    // PercentErrorZ0 is read only to log the info message.
                                    if (!string.IsNullOrEmpty(hfsSweepInf.PercentErrorZ0))
                                        Logger.Info("PercentErrorZ0 setting has been deprecated");

                                    sd.EnforceCausality = hfsSweepInf.EnforceCausality;
                                    sd.EnforcePassivity = hfsSweepInf.EnforcePassivity;
                                    if (!string.IsNullOrEmpty(hfsSweepInf.PassivityTolerance))
                                        sd.PassivityTolerance = Convert.ToDouble(hfsSweepInf.PassivityTolerance);
                                }

                                // Sweeps are added in input order.
                                defaultInfo.SweepDataList.Add(sd);
                            }
                        }
                    }
                }

                // The HFSS setup is built from the filled SimSetupInfo.
                HFSSSimulationSetup dbInfo = new HFSSSimulationSetup(defaultInfo);
                // res reflects only the HFSS setup. The optional SIwave copy below isn't checked.
                bool res = cell.AddSimulationSetup(dbInfo);

                // create a SIwave setup from HFSS setup
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PINTOPIN_CREATE_SIWAVE_SETUP_FROM_HFSS_SETUP")))
                {
                    // The copy always uses the name "SIwave Setup 1" and default SIwave settings.
                    SimSetupInfo<Melmedex.Prireza.SimSetupData.Data.SIwave.SIWSimulationSettings> si_setup = new SimSetupInfo<Melmedex.Prireza.SimSetupData.Data.SIwave.SIWSimulationSettings>() { Name = "SIwave Setup 1" };

                    // add sweep data
                    si_setup.SweepDataList.AddRange(defaultInfo.SweepDataList);

                    // The copy shares the same SweepData objects as the HFSS setup.
                    SIWaveSimulationSetup siw_set = new SIWaveSimulationSetup(si_setup);
                    cell.AddSimulationSetup(siw_set);
                }


                // Returns the result of adding the HFSS setup.
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(String.Format("ConfigureHfssSimulationSetup: \"{0}\"\n{1}", ex.Message, ex.StackTrace));
            }
            // Reached only after an exception, which is logged with its stack trace.
            return false;
        }

        /// <summary>
        /// Builds and adds an SIwave setup to the current cell. The accuracy slider goes to the SI
        /// slider when UseSISettings is set and to the PI slider otherwise. Custom advanced and DC
        /// settings are copied when requested, and SIwave sweeps are added. Returns the add result,
        /// or false after a logged exception.
        /// </summary>
        public bool ConfigureSIwaveSimulationSetup(SIwaveSetupInfo inf)
        {
            if (inf == null)
                return true;

            try
            {
                // create an SIwave simulation setup:
                SimSetupInfo<Melmedex.Prireza.SimSetupData.Data.SIwave.SIWSimulationSettings> defaultInfo = new SimSetupInfo<Melmedex.Prireza.SimSetupData.Data.SIwave.SIWSimulationSettings>();
                // A blank name becomes "SIwave Setup 1".
                defaultInfo.Name = string.IsNullOrWhiteSpace(inf.Name) ? "SIwave Setup 1" : inf.Name;

                // Unknown names keep 1, the same position as "Balanced".
                int simType = 1;
                switch (inf.SimulationSettingsType)
                {
                    case "OptimumSpeed":
                        simType = 0;
                        break;
                    case "Balanced":
                        simType = 1;
                        break;
                    case "OptimumAccuracy":
                        simType = 2;
                        break;
                    default:
                        break;
                }
                // Only one slider is written, chosen by UseSISettings.
                if (inf.UseSISettings)
                {
                    defaultInfo.SimulationSettings.UseSISettings = true;
                    defaultInfo.SimulationSettings.SISliderPos = simType;
                }
                else
                {
                    defaultInfo.SimulationSettings.UseSISettings = false;
                    defaultInfo.SimulationSettings.PISliderPos = simType;
                }

                // Custom settings objects are assigned only when UseCustomSetup is set.
                if (inf.UseCustomSetup)
                {
                    defaultInfo.SimulationSettings.UseCustomSettings = true;
                    defaultInfo.SimulationSettings.AdvancedSettings = inf.AdvancedSettings;
                    defaultInfo.SimulationSettings.DCSettings = inf.DCSettings;
                    defaultInfo.SimulationSettings.DCAdvancedSettings = inf.DCAdvancedSettings;
                }

                // set the sweeps
                if (inf.FreqSweeps != null)
                {
                    foreach (FreqSweep sweepInf in inf.FreqSweeps)
                    {
                        SIwaveFreqSweep siwSweepInf = sweepInf as SIwaveFreqSweep;
                        if (siwSweepInf != null)
                        {
                            SweepData sd = GetSweepData(siwSweepInf);
                            if (sd != null)
                            {
                                // SIwave-specific flags are copied onto the common sweep data.
                                sd.ComputeDCPoint = siwSweepInf.ComputeExactDCPoint;
                                sd.SIwaveWith3DDDM = siwSweepInf.Use3DDDM;

                                // Relative error applies only to interpolating sweeps, in percent.
                                // Example: "1" becomes 0.01.
                                if (!sd.IsDiscrete && !string.IsNullOrEmpty(siwSweepInf.RelativeErrorS))
                                    sd.RelativeSError = Convert.ToDouble(siwSweepInf.RelativeErrorS) / 100.0;

                                defaultInfo.SweepDataList.Add(sd);
                            }
                        }
                    }
                }

                // The setup is added to the current cell.
                SIWaveSimulationSetup dbInfo = new SIWaveSimulationSetup(defaultInfo);
                return cell.AddSimulationSetup(dbInfo);
            }
            catch (Exception ex)
            {
                Logger.Error(String.Format("ConfigureSIwaveSimulationSetup: \"{0}\"\n{1}", ex.Message, ex.StackTrace));
            }
            return false;
        }

        /// <summary>
        /// Builds a sweep's frequency list from its type: "Linear Step" and "Linear Count" use
        /// SweepData.SetFrequencies, "Decade Count" is built by hand, and "Single Value" gives one
        /// entry. Missing fields or an unknown type leave the list empty. Returns null only for a
        /// decade sweep that starts at 0.
        /// </summary>
        private SweepData GetSweepData(FreqSweep inf)
        {
            SweepData sd = new SweepData(inf.Name);
            // The list is cleared first so each type starts empty.
            sd.Frequencies.Clear();
            switch (inf.Type)
            {
                case "Linear Step":
                    // All three of start, stop and step must be present.
                    if (!string.IsNullOrEmpty(inf.Start) && !string.IsNullOrEmpty(inf.Stop) && !string.IsNullOrEmpty(inf.Step))
                        sd.Frequencies = SweepData.SetFrequencies(inf.Start, inf.Stop, inf.Step);
                    break;
                case "Linear Count":
                    // The count is parsed as an integer, so non-integer text throws.
                    if (!string.IsNullOrEmpty(inf.Start) && !string.IsNullOrEmpty(inf.Stop) && !string.IsNullOrEmpty(inf.Count))
                        sd.Frequencies = SweepData.SetFrequencies(inf.Start, inf.Stop, Convert.ToInt32(inf.Count));
                    break;
                case "Decade Count":
                    if (!string.IsNullOrEmpty(inf.Start) && !string.IsNullOrEmpty(inf.Stop) && !string.IsNullOrEmpty(inf.Count))
                    {
                        // A zero start would make the multiplication below loop forever, so it is
                        // rejected with null.
                        double minFreq = new Value(inf.Start).ToDouble();
                        if (minFreq == 0)
                        {
                            Logger.Error(string.Format("Failed to configure decade count frequency sweep \"{0}\".  Minimum frequency must be greater than 0.",
                                inf.Name));
                            return null;
                        }
                        double maxFreq = new Value(inf.Stop).ToDouble();
                        int numPointsPerDec = Convert.ToInt32(inf.Count);

                        // Frequencies grow geometrically by 10^(1/count). Example: start 1e9, stop
                        // 1e11, count 1 gives 1e9, 1e10, then the stop 1e11 is appended.
                        double f = minFreq;
                        while (f < maxFreq)
                        {
                            sd.Frequencies.Add(Convert.ToString(f));
                            // Each step multiplies by the per-decade ratio.
                            f = f * Math.Pow(10, 1.0 / (double)numPointsPerDec);
                        }
                        // The stop frequency is appended after the loop, so it is always the last
                        // entry.
                        sd.Frequencies.Add(Convert.ToString(maxFreq));
                    }
                    break;
                case "Single Value":
                    // The single value is added as text, unparsed.
                    if (!string.IsNullOrEmpty(inf.Single))
                        sd.Frequencies.Add(inf.Single);
                    break;
            }
            return sd;
        }

        /// <summary>
        /// For each material entry, finds or creates the material in dB and sets permeability,
        /// conductivity, permittivity and the two loss tangents, setting each only when that value
        /// is given. Failures are logged per property, and a material that can't be created is
        /// skipped. Returns true.
        /// </summary>
        public bool SetMaterialInfo(IList<MaterialSetupInfo> inf)
        {
            if (inf == null || inf.Count == 0)
                return true;

            // material setup covers both requested and mapped materials
            foreach (MaterialSetupInfo mf in inf)
            {
                // check if the material exists
                MaterialDef mm = MaterialDef.FindByName(dB, mf.Name);
                // A missing material is created under the entry's name.
                if (mm.IsNull())
                    mm = MaterialDef.Create(dB, mf.Name);
                // Creation failure skips only this material.
                if (mm.IsNull())
                {
                    Logger.Error(string.Format("Failed to create material \"{0}\"", mf.Name));
                    continue;
                }

                // set the properties
                if (mf.Permeability != null && !mm.SetProperty(MaterialPropertyId.Permeability, mf.Permeability))
                    Logger.Error(string.Format("Failed to set permeability for \"{0}\"", mf.Name));
                // Each property is independent, so one failure doesn't block the others.
                if (mf.Conductivity != null && !mm.SetProperty(MaterialPropertyId.Conductivity, mf.Conductivity))
                    Logger.Error(string.Format("Failed to set conductivity for \"{0}\"", mf.Name));
                if (mf.Permittivity != null && !mm.SetProperty(MaterialPropertyId.Permittivity, mf.Permittivity))
                    Logger.Error(string.Format("Failed to set permittivity for \"{0}\"", mf.Name));
                if (mf.DielLossTangent != null && !mm.SetProperty(MaterialPropertyId.DielectricLossTangent, mf.DielLossTangent))
                    Logger.Error(string.Format("Failed to set dielectric loss-tangent for \"{0}\"", mf.Name));
                if (mf.MagLossTangent != null && !mm.SetProperty(MaterialPropertyId.MagneticLossTangent, mf.MagLossTangent))
                    Logger.Error(string.Format("Failed to set magnetic loss-tangent for \"{0}\"", mf.Name));
            }
            return true;
        }

        /// <summary>
        /// Applies per-layer setup (materials, thickness, roughness, color, solver properties, etch
        /// factor) to the mapped stackup layers, then restacks elevations bottom-up and installs
        /// the result. Nothing changes for empty input or a MultiZone collection. Returns false
        /// when the layers can't be mapped or the new collection can't be installed.
        /// </summary>
        public bool SetStackupInfo(IList<LayerSetupInfo> inf)
        {
            // MultiZone stackups are left unchanged, and this counts as success.
            if (inf == null || inf.Count == 0 || layout.GetLayerCollection().GetMode() == LayerCollectionMode.MultiZone)
                return true;

            // setup materials as necessary
            Dictionary<string, LayerSetupInfo> layerMap = GetLayerMapping(layout, inf);
            // null means the layer-type patterns couldn't be matched. An empty map means nothing
            // to apply.
            if (layerMap == null)
            {
                Logger.Warning("Failed to apply Stackup info: could not map layers");
                return false;
            }
            if (layerMap.Count == 0)
            {
                // nothing to do
                return true;
            }

            // grab the layers in reverse order - just to keep everything straight
            IEnumerable<ILayerReadOnly> lyrs = layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet).Reverse();
            // newLayers collects clones in reversed order and is reversed back before
            // installation.
            List<Layer> newLayers = new List<Layer>();
            // -1 marks "not yet set". It is seeded from the first stackup layer seen in reversed
            // order.
            double nextLowerElevation = -1;
            foreach (ILayerReadOnly rlyr in lyrs)
            {
                // Layers are cloned so edits apply only when the new collection is installed.
                Layer lyr = rlyr.Clone(true);
                // Non-stackup layers are carried over unchanged.
                if (!lyr.IsStackupLayer())
                {
                    newLayers.Add(lyr);
                    continue;
                }
                var sl = lyr as StackupLayer;
                // Example: a first layer with lower elevation 0 and thickness 0.035 puts the next
                // layer at 0.035.
                if (nextLowerElevation < 0)
                    nextLowerElevation = sl.GetLowerElevation();

                // Layers are matched by name to the map from GetLayerMapping.
                if (layerMap.ContainsKey(lyr.GetName()))
                {
                    LayerSetupInfo m = layerMap[lyr.GetName()];

                    if (!string.IsNullOrEmpty(m.Material))
                        sl.SetMaterial(m.Material);
                    if (!string.IsNullOrEmpty(m.FillMaterial))
                        sl.SetFillMaterial(m.FillMaterial);
                    if (!string.IsNullOrEmpty(m.Thickness))
                        sl.SetThickness(m.Thickness);

                    // Roughness is applied only when a roughness value is given.
                    SetSurfaceRoughnessModel(ref sl, m.RoughnessVal, m.HallHuraySurfaceRatio);

                    // set the color
                    byte r = 0, g = 0, b = 0;
                    if (LayerSetupInfo.GetLayerColor(m.Color, ref r, ref g, ref b))
                        sl.SetColor(r, g, b);

                    // The solver properties set only SolveInside.
                    if (m.UseSolverProperties)
                    {
                        sl.SetUseSolverProperties(true);

                        HFSSSolverProperties hfssprop = new HFSSSolverProperties();
                        hfssprop.SolveInside = m.SolveInside;
                        sl.SetHFSSSolverProperties(hfssprop);
                    }

                    // An etch factor of zero leaves etching off.
                    if (m.EtchFactor != 0)
                    {
                        sl.SetEtchFactorEnabled(true);
                        sl.SetEtchFactor(m.EtchFactor);
                    }
                }

                // set elevation
                sl.SetLowerElevation(nextLowerElevation);

                // keep track
                newLayers.Add(sl);
                // Each layer's thickness raises the next one, so the stack stays contiguous after
                // thickness changes.
                nextLowerElevation += sl.GetThickness();
            }
            // A new collection replaces the old one in a single call.
            var collection = new LayerCollection();
            // Restores the original order, which was reversed for the elevation pass.
            newLayers.Reverse();
            if (!collection.AddLayers(newLayers) || !layout.SetLayerCollection(collection))
            {
                Logger.Error("Failed to set new layers when mapping Stackup info");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps layout layer names to setup entries, ignoring entries flagged Delete. When any
        /// entry has a name, entries are mapped by that name. Otherwise each side becomes a string
        /// of "0" for dielectric and "1" for other layers, and the setup string is located inside
        /// the layout string. Matching entries are mapped from that position in stackup order.
        /// Returns null when the pattern isn't found.
        /// </summary>
        private Dictionary<string, LayerSetupInfo> GetLayerMapping(Layout layout, IList<LayerSetupInfo> inf)
        {
            // A deferred query, enumerated again by Any and by each foreach.
            IEnumerable<LayerSetupInfo> infActiveLayers = inf.Where(l => !l.Delete);

            // layer mapping
            Dictionary<string, LayerSetupInfo> newLayerMapping = new Dictionary<string, LayerSetupInfo>();
            // Even one named entry switches to name mapping. Unnamed entries are then left out.
            if (infActiveLayers.Any(l => ((l.Name != null))))
            {
                // map them by name
                foreach (LayerSetupInfo m in infActiveLayers)
                {
                    // A duplicate name makes Dictionary.Add throw.
                    if (m.Name != null)
                        newLayerMapping.Add(m.Name, m);
                }
            }
            else
            {
                // try to do a proper mapping
                IList<LayerSetupInfo> dbInf = LayerSetupInfo.GetFromLayout(layout);
                // Example: layout "1010101" and setup "101" match at index 0, so the three setup
                // entries map to the first three stackup layers.
                string dbLyrStr = string.Join(string.Empty, dbInf.Select(l => l.Type.Equals("dielectric", StringComparison.CurrentCultureIgnoreCase) ? "0" : "1"));
                string setupLyrStr = string.Join(string.Empty, infActiveLayers.Select(l => l.Type.Equals("dielectric", StringComparison.CurrentCultureIgnoreCase) ? "0" : "1"));
                // IndexOf takes the first match, so a repeating pattern maps at its earliest
                // position.
                int lyrMapStartIdx = dbLyrStr.IndexOf(setupLyrStr);
                if (lyrMapStartIdx == -1)
                {
                    // error
                    return null;
                }

                // get stackup layers
                var dbSigLyrs = layout.GetLayerCollection().Layers(LayerTypeSet.StackupLayerSet).ToList();
                // The index advances one layer per setup entry.
                foreach (LayerSetupInfo m in infActiveLayers)
                {
                    // Layer names are taken from the StackupLayerSet list at the matched offset.
                    string nm = dbSigLyrs[lyrMapStartIdx++].GetName();
                    newLayerMapping.Add(nm, m);
                }
            }
            return newLayerMapping;
        }

        /// <summary>
        /// Removes layers flagged Delete. It deletes primitives on those layers, rebuilds each
        /// padstack instance's layer map without them, deletes instances left with no layers, and
        /// installs a collection without the deleted layers. Nothing changes for empty input, a
        /// MultiZone collection or no flagged layers. Returns false only when the new collection
        /// can't be installed.
        /// </summary>
        public bool DeleteLayers(IList<LayerSetupInfo> inf)
        {
            // Same guard as SetStackupInfo.
            if (inf == null || inf.Count == 0 || layout.GetLayerCollection().GetMode() == LayerCollectionMode.MultiZone)
                return true;

            // get the names of the layers to remove
            IEnumerable<string> delLayers = inf.Where(x => x.Delete).Select(x => x.Name);
            // Returns early when no entry is flagged Delete.
            if (!delLayers.Any())
                return true;


            // delete them
            foreach (string nm in delLayers)
            {
                // The loop only logs each name. The removal is done by the steps below.
                Logger.Info(string.Format("Deleting layer \"{0}\"", nm));
            }

            // first gather all the primitives for those layers, and delete the primitive!
            foreach (var prim in layout.Primitives)
            {
                // Primitives are matched by their layer's name.
                if (delLayers.Contains(prim.GetLayer().GetName()))
                    prim.Delete();
            }

            // find the ids of the layers that we're removing
            List<int> delFromIds = layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet)
                .Where(l => delLayers.Contains(l.GetName()))
                .Select(l => l.GetLayerId()).ToList();

            // what to do with any padstacks on those layers?
            foreach (var pi in layout.PadstackInstances)
            {
                // get the layer map for this padstack instance
                LayerMap lm = pi.GetLayerMap();
                // Each instance gets a fresh ForwardUnique map holding only surviving signal
                // layers.
                LayerMap newMap = new LayerMap(UniqueDirection.ForwardUnique);
                List<int> mappedFrom = new List<int>();
                // Only signal layers not being deleted are copied into the new map.
                foreach (int fromId in layout.GetLayerCollection().Layers(LayerTypeSet.SignalLayerSet).Where(l => !delFromIds.Contains(l.GetLayerId())).Select(l => l.GetLayerId()))
                {
                    foreach (int toId in lm.GetMappingsForward(fromId))
                    {
                        // Only successful mappings are recorded, so mappedFrom holds the layers
                        // the instance still spans.
                        if (newMap.SetMapping(fromId, toId))
                        {
                            mappedFrom.Add(fromId);
                        }
                    }
                }

                // An instance with no surviving layer is deleted.
                if (!mappedFrom.Any())
                    pi.Delete();
                else
                {
                    // The new map is set before the range, which is derived from it.
                    pi.SetLayerMap(newMap);

                    // need to reset the layer range
                    ILayerReadOnly top = layout.GetLayerCollection().Layers(LayerTypeSet.SignalLayerSet).Where(l => l.GetLayerId() == mappedFrom.Min()).FirstOrDefault();
                    // Range ends come from the smallest and largest surviving layer ids, used as
                    // top and bottom.
                    ILayerReadOnly bot = layout.GetLayerCollection().Layers(LayerTypeSet.SignalLayerSet).Where(l => l.GetLayerId() == mappedFrom.Max()).FirstOrDefault();

                    // SetLayerRange receives bottom first, then top.
                    pi.SetLayerRange(bot, top);
                }
            }

            // after deleting the objects on the layer, we then get a list o the 
            // layers and remove the layer in one step - its surprisingly easier!
            var newLayers = new List<Layer>();
            // Layers are cloned and kept only if not deleted, then installed as one collection.
            foreach (ILayerReadOnly lyr in layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet))
            {
                if (!delLayers.Contains(lyr.GetName()))
                    newLayers.Add(lyr.Clone(true));
            }
            var collection = new LayerCollection();
            if (!collection.AddLayers(newLayers) || !layout.SetLayerCollection(collection))
            {
                Logger.Error("Failed to set new layers when deleting layers");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes the first signal layer top-associated and the last one bottom-associated,
        /// rebuilding the collection only if either is wrong. MultiZone collections are left
        /// unchanged. Returns false when there are no signal layers or the new collection can't be
        /// installed.
        /// </summary>
        public bool SetDefaultTopBottomAssociation()
        {
            // MultiZone collections are skipped as elsewhere.
            if (layout.GetLayerCollection().GetMode() == LayerCollectionMode.MultiZone)
                return true;

            // get the top and bottom layer
            ILayerReadOnly topLayer, botLayer;
            // Fails when the layout has no signal layer.
            if (!GetTopBottomSignalLayers(layout, out topLayer, out botLayer))
                return false;

            // Nothing is rebuilt when both associations already match.
            if (topLayer.GetTopBottomAssociation() == TopBottomAssociation.TopAssociated &&
                botLayer.GetTopBottomAssociation() == TopBottomAssociation.BottomAssociated)
                return true;

            // get the layers info and change top/bottom assoc as necessary
            var layers = new List<Layer>();
            // All layers are cloned, and only the two outer signal layers get a new association.
            foreach (ILayerReadOnly rlyr in layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet))
            {
                Layer lyr = rlyr.Clone(true);
                if (lyr.GetName() == topLayer.GetName())
                    lyr.SetTopBottomAssociation(TopBottomAssociation.TopAssociated);
                else if (lyr.GetName() == botLayer.GetName())
                    lyr.SetTopBottomAssociation(TopBottomAssociation.BottomAssociated);
                layers.Add(lyr);
            }

            // The edited clones replace the collection in one call.
            var collection = new LayerCollection();
            if (!collection.AddLayers(layers) || !layout.SetLayerCollection(collection))
            {
                Logger.Error("Failed to set new layers in SetDefaultTopBottomAssociation");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns on roughness for all three regions of a stackup layer. A surface ratio selects a
        /// Huray model, and no ratio selects a Groiss model. An empty roughness value changes
        /// nothing.
        /// </summary>
        private void SetSurfaceRoughnessModel(ref StackupLayer slayer, string roughnessVal, string hallHuraySurfaceRatio)
        {
            // Without a roughness value, roughness stays as it was.
            if (string.IsNullOrEmpty(roughnessVal))
                return;

            // Roughness is enabled before the models are set.
            slayer.SetRoughnessEnabled(true);
            // The ratio alone decides between the two models.
            if (!string.IsNullOrEmpty(hallHuraySurfaceRatio))
            {
                // One model object is shared by the bottom, side and top regions.
                var hurray = new HurrayRoughnessModel(roughnessVal, hallHuraySurfaceRatio);
                slayer.SetRoughnessModel(RoughnessModel.Region.Bottom, (RoughnessModel)hurray);
                slayer.SetRoughnessModel(RoughnessModel.Region.Side, (RoughnessModel)hurray);
                slayer.SetRoughnessModel(RoughnessModel.Region.Top, (RoughnessModel)hurray);
            }
            else
            {
                // The same sharing applies to the Groiss model.
                var groiss = new GroissRoughnessModel(roughnessVal);
                slayer.SetRoughnessModel(RoughnessModel.Region.Bottom, (RoughnessModel)groiss);
                slayer.SetRoughnessModel(RoughnessModel.Region.Side, (RoughnessModel)groiss);
                slayer.SetRoughnessModel(RoughnessModel.Region.Top, (RoughnessModel)groiss);
            }
        }

        /// <summary>
        /// Gives rough surfaces to conductor stackup layers that have none, using the top, bottom
        /// or internal default from opts and falling back to DefaultRoughness. Dielectric layers
        /// and layers already rough are kept as they are. The collection is rebuilt and installed.
        /// Nothing changes for null opts or MultiZone. Returns false if the new collection can't be
        /// installed.
        /// </summary>
        public bool SetDefaultSurfaceRoughnessModels(Options opts)
        {
            // A null opts means no defaults are requested.
            if (opts == null || layout.GetLayerCollection().GetMode() == LayerCollectionMode.MultiZone)
                return true;

            // get top and bottom metals for satisfying requests
            ILayerReadOnly topLayer, botLayer;
            // Top and bottom are compared by name below to choose the default that applies.
            GetTopBottomSignalLayers(layout, out topLayer, out botLayer);

            // Every layer is cloned, edited or not, so the collection can be replaced whole.
            var layers = new List<Layer>();
            foreach (ILayerReadOnly rlyr in layout.GetLayerCollection().Layers(LayerTypeSet.AllLayerSet))
            {
                Layer lyr = rlyr.Clone(true);
                if (!lyr.IsStackupLayer())
                {
                    layers.Add(lyr);
                    continue;
                }

                StackupLayer sl = lyr as StackupLayer;

                // Dielectric layers are kept unchanged.
                if (sl.GetLayerType() == LayerType.DielectricLayer)
                {
                    // don't need surface roughness on dielectric layers
                    layers.Add(sl);
                    continue;
                }

                // if the layer has roughness already set, skip it
                if (sl.IsRoughnessEnabled())
                {
                    layers.Add(sl);
                    continue;
                }

                // apply the correct surface roughness - according to request
                string v = null, r = null;
                // A side-specific default wins over the general DefaultRoughness.
                if (sl.GetName() == topLayer.GetName())
                {
                    if (opts.DefaultTopRoughness != null)
                    {
                        v = opts.DefaultTopRoughness.Item1;
                        r = opts.DefaultTopRoughness.Item2;
                    }
                    else if (opts.DefaultRoughness != null)
                    {
                        v = opts.DefaultRoughness.Item1;
                        r = opts.DefaultRoughness.Item2;
                    }
                }
                else if (sl.GetName() == botLayer.GetName())
                {
                    if (opts.DefaultBottomRoughness != null)
                    {
                        v = opts.DefaultBottomRoughness.Item1;
                        r = opts.DefaultBottomRoughness.Item2;
                    }
                    else if (opts.DefaultRoughness != null)
                    {
                        v = opts.DefaultRoughness.Item1;
                        r = opts.DefaultRoughness.Item2;
                    }
                }
                else
                {
                    if (opts.DefaultInternalRoughness != null)
                    {
                        v = opts.DefaultInternalRoughness.Item1;
                        r = opts.DefaultInternalRoughness.Item2;
                    }
                    else if (opts.DefaultRoughness != null)
                    {
                        v = opts.DefaultRoughness.Item1;
                        r = opts.DefaultRoughness.Item2;
                    }
                }
                // When no default applies, v stays null and the layer is added unchanged.
                SetSurfaceRoughnessModel(ref sl, v, r);
                layers.Add(sl);
            }

            // The rebuilt layers replace the collection in one call.
            var collection = new LayerCollection();
            if (!collection.AddLayers(layers) || !layout.SetLayerCollection(collection))
            {
                Logger.Error("Failed to set new layers in SetDefaultSurfaceRoughnessModels");
                return false;
            }

            return true;
        }
    }
}
