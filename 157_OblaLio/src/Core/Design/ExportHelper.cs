/*
 * Exports a part and its component tree to external CAD, mesh and PMI formats through a
 * translator. ExportPart resolves the file-type entry, applies the PDF licensing rules and calls
 * ExportViewIndependent. That method flattens the assembly into a list of TranUtil.DataArray
 * elements: root entries first, then components depth-first through GetComponents. It writes
 * colors, layers, identifiers and materials onto the modeler bodies, then hands the list to
 * TranslatorHelper.Export or a format-specific writer, and for some formats also writes PMI XML
 * and named-selection, shared-topology, beam and shell groups. Initialize must run first so that
 * the product name, version and PMI visibility callback are set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design.Properties;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Pmi;
using OblaLio.QIF;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OblaLio.Validation;

namespace OblaLio.Core.Design
{
    /// <summary>
    /// All state lives in the four static fields set by Initialize; every other member is a static
    /// helper that reads settings, the session and the part it is given, so every caller in the
    /// process shares those fields.
    /// </summary>
    public static class ExportHelper
    {
        #region Initialization Values

        /// <summary>
        /// Becomes true on the first Initialize call; from then on Initialize returns at once, so
        /// the first caller's values stay for the life of the process.
        /// </summary>
        private static bool _initialized;
        /// <summary>
        /// Read only by GetProductVersionInfo, where it leads the version text handed to the
        /// mesh-format translators; it stays null until Initialize runs, and concatenating null
        /// yields no text.
        /// </summary>
        private static string _licensedProductName;
        /// <summary>
        /// Passed to ApplicationHelper.DecodeVersionNumber inside GetProductVersionInfo; it is null
        /// until Initialize has run.
        /// </summary>
        private static Version _applicationVersion;
        /// <summary>
        /// Asked for the visible and hidden flags of datums, datum lines and coordinate systems
        /// during PMI export. Each call site sets both flags to true first and invokes it with ?.,
        /// so a null delegate leaves both flags true.
        /// </summary>
        private static GetVisibilityForPMI _pmiVisibilityDelegate;

        #endregion

        #region Initialization

        /// <summary>
        /// Initialize tool for use.
        /// </summary>
        /// <param name="licensedProductName">The licened product name</param>
        /// <param name="applicationVersion">The application version</param>
        /// <param name="pmiVisibilityDelegate">The PMI visibility callback</param>
        public static void Initialize(string licensedProductName, Version applicationVersion,
            GetVisibilityForPMI pmiVisibilityDelegate)
        {
            // Initialization happens once: a later call with other values is ignored rather than
            // treated as an update, and no error is raised.
            if (_initialized) return;
            _licensedProductName = licensedProductName;
            _applicationVersion = applicationVersion;
            _pmiVisibilityDelegate = pmiVisibilityDelegate;
            // The flag is set only after all three values are stored.
            _initialized = true;
        }
        #endregion

        #region Taken from StandardControls Project

        /// <summary>
        /// Retrieve the suffix from the component caption, in the form ' (1)
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The suffix</returns>
        private static string GetInstanceSuffix(IComponent comp)
        {
            // The caption returned by CaptionHelper.GetName is the starting text; the loop below
            // then strips it down to characters that may appear in a file name.
            string instanceSuffix = CaptionHelper.GetName(comp, true);

            // Each character reported by Path.GetInvalidFileNameChars is removed wherever it
            // occurs, one pass per character; an empty caption passes through the loop unchanged.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                instanceSuffix = instanceSuffix.Replace(c.ToString(), string.Empty);
            }

            // Only leading and trailing single quotes are removed, so a cleaned text of 'abc'
            // becomes abc, while a quote in the middle and any surrounding spaces stay as they
            // are.
            return instanceSuffix.Trim('\'');
        }
        #endregion

        #region Export

        /// <summary>
        /// Public entry point for exporting one part: chooses the SuffixAndType entry, applies the
        /// PDF rules, rejects unknown and view-dependent types, runs ExportViewIndependent and
        /// turns a false result into a CommandException. success is a ref parameter written before
        /// any throw, so a caller that catches the exception still finds false in its own variable.
        /// </summary>
        public static void ExportPart(IPart partToExport, string filePath, FileTypes? fileType,
            ExportDataType exportDataType, bool deepExport, ref bool success)
        {
            TranUtil.SuffixAndType entry;
            if (fileType != null)
            {
                // With an explicit file type, the first entry that FindTypes returns for that type
                // is used, whatever extension filePath carries; without one, the extension of
                // filePath picks the entry.
                entry = CollectionHelper.GetFirstMember(TranUtil.SuffixAndType.FindTypes(fileType.Value));
            }
            else
            {
                // Setting 'entry.Type' based on the file extension of 'filePath'.
                entry = TranUtil.SuffixAndType.FindEntry(filePath);
            }

            // Adjusts the entry for the kind of data being exported before the type checks below;
            // only Pdf2D entries are changed or rejected in this switch.
            switch (exportDataType)
            {
                case ExportDataType.GeometryCAD:
                    // For plain CAD geometry an unlicensed Pdf2D request is redirected to the
                    // first PdfPreferred entry if any exists; when none exists the Pdf2D entry is
                    // kept and the export goes on with it.
                    if (entry.Type == FileTypes.Pdf2D && !ApplicationManager.Application.IsLicensedForExport(FileTypes.Pdf2D))
                    {
                        var preferPdfEntries = TranUtil.SuffixAndType.FindTypes(FileTypes.PdfPreferred);
                        if (preferPdfEntries.Count > 0)
                            entry = preferPdfEntries[0];
                    }
                    break;
                case ExportDataType.ForPmi:
                    // For PMI data Pdf2D is switched to the first PdfPreferred entry whenever one
                    // exists, whether or not Pdf2D is licensed.
                    if (entry.Type == FileTypes.Pdf2D)
                    {
                        var preferPdfEntries = TranUtil.SuffixAndType.FindTypes(FileTypes.PdfPreferred);
                        if (preferPdfEntries.Count > 0)
                            entry = preferPdfEntries[0];
                    }
                    break;
                case ExportDataType.Mesh:
                    // Mesh export makes no substitution: an unlicensed Pdf2D request fails at once
                    // with the file path in the message.
                    if (entry.Type == FileTypes.Pdf2D && !ApplicationManager.Application.IsLicensedForExport(FileTypes.Pdf2D))                    
                        throw CommandException.Create(string.Format(Resources.NotLicensedExport + ": " + filePath));                    
                    break;
            }

            // Rejects types that cannot go through the view-independent path; every type not
            // listed here, including any newly added to FileTypes, falls through to the export.
            switch (entry.Type)
            {
                case FileTypes.None:
                    // FileTypes.None means no usable type was resolved from either the explicit
                    // type or the extension, and it is treated as an error rather than a silent
                    // skip.
                    throw Error.UnexpectedCaseException("Unknown file type.");
                case FileTypes.ACAD:
                case FileTypes.Pictures:
                case FileTypes.WingZTool:
                case FileTypes.WindTunnelModel:
                case FileTypes.CostModel:
                case FileTypes.FlightSimDefinition:
                case FileTypes.AnimationMovie:
                case FileTypes.AnimationProject:
                case FileTypes.CompoundDocument:
                case FileTypes.CompoundDocument2007:
                case FileTypes.Excel2007:
                case FileTypes.PowerPoint2007:
                case FileTypes.JpegXr:
                case FileTypes.Xps:
                case FileTypes.WebPage:
                    // Each type listed here is refused with an exception instead of being
                    // exported, before any geometry is touched.
                    throw Error.UnexpectedCaseException("Trying to export a view-dependent format.");
            }

            // Both layer arguments start as the part's default presentation layer; defaultLayer
            // seeds the IGES level table and currentLayer is only used by SaveLayer to mark the
            // active Rhino layer.
            var defaultLayer = Presentation.GetPresentation(partToExport).DefaultLayer;
            ILayer currentLayer = defaultLayer;
            // Filled by ExportViewIndependent with the occurrence of each lightweight body met
            // while collecting geometry; those bodies are not exported and are reported or counted
            // afterwards.
            IList<INominalBody> skippedBodies = new List<INominalBody>();

            success = ExportViewIndependent(filePath, entry, partToExport, deepExport, defaultLayer, currentLayer,
                ref skippedBodies);
            if (!success)
            {
                // When every body in the tree was skipped as lightweight the more specific message
                // is used; for example a tree of 3 bodies that are all lightweight gives 3 == 3
                // and the lightweight-specific exception.
                if (partToExport.WalkAllBodies.Count() == skippedBodies.Count)
                {
                    throw CommandException.Create(string.Format(Resources.FailedToExportDueToSkippedLightweightException,
                        filePath));
                }

                // Any other false result, such as no geometry at all or a failure in
                // GetComponents, gets the generic failure message with the file path.
                throw CommandException.Create(string.Format(Resources.FailedToExportException, filePath));
            }

            // A successful export that still skipped some lightweight bodies reports them as a
            // status warning rather than failing.
            if(skippedBodies.Any())
                Session.Current.StatusQueue.ReportStatus(Resources.SkippedLightweightExportWarning, skippedBodies);
        }

        /// <summary>
        /// Builds the flat element list and writes the file. Returns false when no geometry can be
        /// collected, when every body was skipped, or when GetComponents fails; QIF returns true
        /// once its writer finishes; every other path returns the translator result.
        /// mshExportInfoCollection and tempFileDir are used only by the Nastran, Abaqus and
        /// IdeasUnivDataset branch. Attributes, colors and tiny-edge removal are applied to the
        /// modeler bodies of the part's own nominal bodies.
        /// </summary>
        public static bool ExportViewIndependent(string filePath, TranUtil.SuffixAndType entry, IPart partToExport, bool deepExport, ILayer defaultLayer, ILayer currentLayer,
            ref IList<INominalBody> skippedBodies, Dictionary<string, MSHExportInfo> mshExportInfoCollection = null, string tempFileDir = null)
        {
            var fileType = entry.Type;

            // Runs before any collection so that sheet-metal cutout patterns and lightweight
            // sheet-metal text are turned into real geometry or sketch curves that the body walk
            // below can see.
            ApplyLightWeightGeometry(partToExport, fileType);

            // partNames supplies mapped names, original names and path-based visibility for every
            // element built below, and is also handed to the PMI and group helpers later.
            var partNames = AssemblyExportMappingTable.CreateAndPreprocessAssemblyStructure(partToExport, fileType);

            // An empty model that goes to UpdateDataArray and to the translator together with the
            // element list.
            IModel data = DefaultModeler.Modeler.CreateModel();

            // The order of exportData matters: each element's index is its id, ParentId fields
            // refer to those indices, and index 0 is treated as the root entry by later steps.
            List<TranUtil.DataArray> exportData = new List<TranUtil.DataArray>();
            // Keeps the first element added for the root, either the assembly node or the root
            // geometry element, so it can be renamed later when the name must be unique.
            TranUtil.DataArray buffer = null;

            // Counts the bodies found in the root and in every component; it is compared with
            // skippedBodies and with the mesh check to decide whether anything exportable remains.
            int bodyCount = 0;
            // For some formats we create an assembly even if there are no sub-components. This is performed when we need to export some identifier attributes
            // for individual assembly objects.
            if ((fileType == FileTypes.QIF || fileType == FileTypes.JT ||
                (fileType == FileTypes.ACIS && UserSettings.Default.FileSettings.Acis.ExportPmiData)) && partToExport.Components.Count > 0
                || (fileType == FileTypes.Nastran || fileType == FileTypes.Abaqus || fileType == FileTypes.IdeasUnivDataset))
            {
                // This branch runs for QIF, JT, or ACIS with PMI export only when the root has
                // components, and always for Nastran, Abaqus and IdeasUnivDataset, because the &&
                // binds before the ||. Its first element is a pure assembly node: visible, with an
                // empty body list, and every top-level child hangs under it with ParentId 0.
                buffer = new TranUtil.DataArray { Part = partToExport, Name = partNames.GetName(partToExport), Visibility = true, NomBodies = new List<INominalBody>() };
                exportData.Add(buffer);
                if (fileType == FileTypes.Nastran || fileType == FileTypes.Abaqus || fileType == FileTypes.IdeasUnivDataset)
                {
                    // The mesh formats carry the part's original name next to the mapped one on
                    // every element they receive.
                    buffer.OriginalName = partNames.GetOriginalName(partToExport);
                }
                // The root's own body count decides whether a separate root geometry element is
                // added under the assembly node.
                int bodies = partToExport.Bodies.Count;
                //Collect the root elememts geometry and the root element transform if there is any geometry on the root element
                //or if it is a mesh file and the root has mesh geometry.
                if (bodies > 0 || ((fileType == FileTypes.Nastran || fileType == FileTypes.Abaqus || fileType == FileTypes.IdeasUnivDataset)
                    && partToExport.Meshes.Count > 0))
                {
                    // bodyCount starts from the root's own bodies, lightweight ones included;
                    // GetComponents adds each component's count on top.
                    bodyCount = bodies;
                    // Geometry element for the root's own bodies and meshes, named through
                    // FormatGeometryComponentName so it differs from the assembly node; it is
                    // visible when any root body is visible.
                    TranUtil.DataArray element = new TranUtil.DataArray
                    {
                        Part = partToExport,
                        Name = AssemblyExportMappingTable.FormatGeometryComponentName(
                            partNames.GetName(partToExport)),
                        Visibility = partToExport.Bodies.Any(body => body.IsVisible()),
                        NomBodies = new List<INominalBody>()
                    };
                    if (fileType == FileTypes.Nastran || fileType == FileTypes.Abaqus || fileType == FileTypes.IdeasUnivDataset)
                    {
                        element.OriginalName = partNames.GetOriginalName(partToExport);
                    }
                    // Adds the root's non-lightweight bodies and all of its meshes, and records
                    // lightweight bodies in skippedBodies.
                    AddNomBodyAndMeshToElement(element, partToExport, ref skippedBodies);
                    if (bodies > 0)
                    {
                        // retrieve the Diffuse color from the entire Root Element
                        Color elementColor;
                        // The color is read only when bodies exist, because TryGetElementColor
                        // reads the first body of the list.
                        if (TryGetElementColor(partToExport.Bodies, out elementColor))
                        {
                            element.DiffuseColor = elementColor;
                        }
                    }
                    // ParentId 0 is the index of the assembly node added just above, and depth 1
                    // places the geometry one level below it.
                    element.ParentId = 0;
                    element.Depth = 1;
                    exportData.Add(element);
                }
                // Without deepExport only the root's own geometry is exported and every component
                // is ignored.
                if (deepExport)
                {
                    //If there is a multi component Assembly
                    List<IInstance> path = new List<IInstance>();
                    // Starts the recursion with parent id 0 and depth 1, so top-level components
                    // sit beside the root geometry element under the assembly node.
                    if (!GetComponents(partToExport.Components, path, exportData, 0, 1, ref bodyCount, ref skippedBodies, partNames,
                            null, fileType))
                    {
                        // A false result from GetComponents ends the whole export before anything
                        // is written.
                        return false;
                    }
                }
            }
            //PartGeometry (If there are is no sub-Component Geometry)
            else
            {
                // Branch for formats that need no assembly node, or for a root with no components.
                int bodies = partToExport.Bodies.Count;
                // PdfPreferred and STL also accept a root that holds only meshes; the other
                // formats in this branch need at least one body before a root element is made.
                if (bodies > 0 || ((fileType == FileTypes.PdfPreferred || fileType == FileTypes.STL) && partToExport.Meshes.Count > 0))
                {
                    // Root element without an assembly node above it; ParentId and Depth are not
                    // set here.
                    buffer = new TranUtil.DataArray { Part = partToExport, Name = partNames.GetName(partToExport), Visibility = partToExport.Bodies.Any(body => body.IsVisible()) };

                    bodyCount = bodies;
                    buffer.NomBodies = new List<INominalBody>();
                    AddNomBodyAndMeshToElement(buffer, partToExport, ref skippedBodies);
                    if (bodies > 0)
                    {
                        // retrieve the Diffuse color from the entire Root Element
                        Color elementColor;
                        if (TryGetElementColor(partToExport.Bodies, out elementColor))
                        {
                            buffer.DiffuseColor = elementColor;
                        }
                    }
                    // Added only when there is geometry, so exportData can stay empty at this
                    // point when the root has none and only components do.
                    exportData.Add(buffer);
                }

                if (deepExport)
                {
                    List<IInstance> path = new List<IInstance>();
                    // Parent id -1 and depth 0 make the top-level components roots themselves,
                    // since there is no assembly node to hang them under.
                    if (!GetComponents(partToExport.Components, path, exportData, -1, 0, ref bodyCount, ref skippedBodies,
                            partNames, null, fileType))
                    {
                        return false;
                    }
                }
            }

            // Meshes anywhere in the tree let the export continue even when no bodies were
            // counted.
            bool hasMeshes = HasMeshes(partToExport);

            // Return false if we haven't collected any bodies.
            if (bodyCount == 0 && !hasMeshes)
            {
                // The missing geometry is reported as information, and ExportPart then raises its
                // own failure exception for the false result.
                Session.Current.StatusQueue.ReportStatus(Resources.NoGeometryBRep, StatusMessageType.Information);
                return false;
            }

            // Every collected body was lightweight; for example bodyCount 2 with two skipped
            // bodies and no meshes returns false here.
            if (bodyCount == skippedBodies.Count && !hasMeshes)
                return false;

            // if we have a single body with single part and the part exists, then give the part a unique name
            if (buffer != null  && exportData.Count > 1 && ShouldExportUniqueAssemblyGeometryPartNames(fileType))
            {
                // The first element is renamed through FormatGeometryComponentName when other
                // elements follow it and the format asks for unique names: ACIS never does, Pdf2D
                // always does, and the rest follow an incubator option.
                buffer.Name = AssemblyExportMappingTable.FormatGeometryComponentName(buffer.Name);
            }

            // The Rhino type always exports object names; other formats follow the
            // ExportObjectNames setting.
            bool exportIdAttributes =
                fileType == FileTypes.Rhino || UserSettings.Default.FileSettings.ExportProcessing.ExportObjectNames;
            // Only the three mesh formats get this flag set.
            bool exportBodyNameAttributes = fileType == FileTypes.Nastran || fileType == FileTypes.Abaqus || fileType == FileTypes.IdeasUnivDataset;

            // The flags go in by position: CanExportIdentifiers drives the custom Id attribute and
            // identifier step, exportIdAttributes drives the body name attribute, and
            // exportBodyNameAttributes picks PName attributes over face and edge ids. This call
            // also moves every modeler body into its element's geometry container.
            UpdateDataArray(exportData, data, CanExportIdentifiers(fileType), exportIdAttributes,
                exportBodyNameAttributes);

            // Only with the Parasolid modeler does a Parasolid export of more than one element, or
            // of a part with components, switch to the Paramesh translator executable named below.
            if (DefaultModeler.IsParasolid)
            {
                if (entry.Type == FileTypes.Parasolid &&
                    (exportData.Count > 1 ||
                     partToExport.Components.Count > 0))
                {
                    entry.ExeType = ExeType.Paramesh;
                    entry.ExeName = "ParasolidTranslator.exe";
                }
            }

            // Works on a separate SuffixAndType built from entry, so the Class change below is
            // kept apart from entry, which is still the one used to create the translator.
            TranUtil.SuffixAndType entryBuffer = new TranUtil.SuffixAndType(entry);
            // A class of Any is resolved here: Assemble when the part has components and either
            // more than one element exists or the single element holds some part other than the
            // root; otherwise Part.
            if (entryBuffer.Class == TranUtil.FileClass.Any)
            {
                entryBuffer.Class = partToExport.Components.Count > 0 && (exportData.Count > 1 ||
                    !ReferenceEquals(exportData[0].Part, partToExport)) ?
                    TranUtil.FileClass.Assemble : TranUtil.FileClass.Part;
            }

            // Stays null unless a per-format override setting is on; IGES is the only type that
            // always gets a value, falling back to meters.
            string exportUnits = null;
            switch (entryBuffer.Type)
            {
                case FileTypes.Pdf2D:
                    if (UserSettings.Default.FileSettings.Pdf.OverrideUnits) exportUnits = UserSettings.Default.FileSettings.Pdf.NewUnits.ToString();
                    break;
                case FileTypes.Rhino:
                    if (UserSettings.Default.FileSettings.Rhino.OverrideUnits) exportUnits = UserSettings.Default.FileSettings.Rhino.NewUnits.ToString();
                    break;
                case FileTypes.STEP:
                    if (UserSettings.Default.FileSettings.Step.OverrideUnits) exportUnits = UserSettings.Default.FileSettings.Step.NewUnits.ToString();
                    break;
                case FileTypes.JT:
                    if (UserSettings.Default.FileSettings.JT.OverrideUnits) exportUnits = UserSettings.Default.FileSettings.JT.NewUnits.ToString();
                    break;
                case FileTypes.IGES:
                    // For Iges, default to meters if Override Units is not selected
                    if (UserSettings.Default.FileSettings.IGES.OverrideUnits)
                        exportUnits = UserSettings.Default.FileSettings.IGES.NewUnits.ToString();
                    else
                        exportUnits = LengthType.Meter.ToString();
                    break;
                case FileTypes.ACIS:
                    if (UserSettings.Default.FileSettings.Acis.OverrideUnits) exportUnits = UserSettings.Default.FileSettings.Acis.NewUnits.ToString();
                    break;
                case FileTypes.QIF:
                    if (UserSettings.Default.FileSettings.QIF.OverrideUnits) exportUnits = UserSettings.Default.FileSettings.QIF.NewUnits.ToString();
                    break;
            }

            // Version string taken from user settings for the listed formats; every other type
            // leaves it null.
            string modelerVersion = null;
            switch (entryBuffer.Type)
            {
                case FileTypes.CATIAV4:
                    // The enum value is appended as an integer, so a setting whose underlying
                    // value is 21 gives CATIAV5R21.
                    modelerVersion = "CATIAV5R" + (int)UserSettings.Default.FileSettings.Catia.ExportVersion;
                    break;
                case FileTypes.STEP:
                    // Built the same way, so an underlying value of 214 gives STEP AP214.
                    modelerVersion = "STEP AP" + (int)UserSettings.Default.FileSettings.Step.ExportVersion;
                    break;
                case FileTypes.Parasolid:
                    // A zero is appended to the number, so an underlying value of 30 becomes the
                    // string 300.
                    modelerVersion = ((int)UserSettings.Default.FileSettings.Parasolid.ExportVersion) + "0";
                    break;
                case FileTypes.JT:
                    JTVersionEnum jtVersion = UserSettings.Default.FileSettings.JT.ExportVersion;
                    // JT, SketchUp, Rhino and ACIS use the enum member name rather than its
                    // number.
                    modelerVersion = jtVersion.ToString();
                    break;
                case FileTypes.SketchUp:
                    {
                        SketchUpVersion sketchUpVersion = UserSettings.Default.FileSettings.SketchUp.ExportVersion;
                        modelerVersion = sketchUpVersion.ToString();
                        break;
                    }
                case FileTypes.Rhino:
                    RhinoVersionEnum rhinoVersion = UserSettings.Default.FileSettings.Rhino.ExportVersion;
                    modelerVersion = rhinoVersion.ToString();
                    break;
                case FileTypes.ACIS:
                    AcisVersionEnum acisVersion = UserSettings.Default.FileSettings.Acis.ExportVersion;
                    modelerVersion = acisVersion.ToString();
                    break;
            }

            // When true, hidden bodies and meshes stay in the export; when false they are removed
            // in the layer pass below.
            bool exportHiddenParts = UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport;

            // The translator is disposed when this block ends, on every early return inside it as
            // well as the last one.
            using (var translator = TranslatorHelper.CreateTranslator(entry, DefaultModeler.Type,
                TranslatorHelper.GetTranslatorDirectory()))
            {
                // for Acis, if we do not write PMI from the CAD data, the Acis translator outputs assembly tree data into the .sat file.
                // To prevent this, we wrap up all the components into one mega component. Only do this in the absence of PMI data as that should preserve the
                // heirarchy and the / data of individual components.
                if ((fileType == FileTypes.ACIS || fileType == FileTypes.Sgeo) &&
                    entryBuffer.Class != TranUtil.FileClass.Assemble
                    && !UserSettings.Default.FileSettings.Acis.ExportPmiData)
                {
                    // All bodies of the tree are gathered into one parent element, with numbered
                    // names and transformed copies for occurrences, by the second GetComponents
                    // overload; exportData is then replaced by that single element.
                    TranUtil.DataArray parentElement = GetComponents(partToExport, partNames.GetName(partToExport),
                        partNames, exportData, exportHiddenParts);
                    exportData.Clear();
                    exportData.Add(parentElement);

                    // Called again with every flag off, so the new element's bodies only go into
                    // its geometry container, with no identifier or name attributes added.
                    UpdateDataArray(exportData, data, false, false, false);

                    if (fileType == FileTypes.ACIS && UserSettings.Default.FileSettings.Acis.ExportMaterialInformation)
                    {
                        SaveNomBodyMaterialToMaterial(exportData);
                    }

                    // Returns straight away, so layer handling, PMI files and groups below never
                    // run for this wrapped case.
                    return TranslatorHelper.Export(translator, filePath, entryBuffer, exportData, data, modelerVersion, exportUnits, false, exportHiddenParts);
                }

                // For translators on the ACIS modeler writing JT or Parasolid, RemoveTinyEdges
                // runs on every body of each element's container with a tolerance of 100 times
                // Accuracy.LengthAccuracy.
                if (translator.IsModelerAcis())
                {
                    if (fileType == FileTypes.JT || fileType == FileTypes.Parasolid)
                    {
                        foreach (var element in exportData)
                            if (!element.PartGeometryContainer.Bodies.IsEmpty())
                                foreach (var body in element.PartGeometryContainer.Bodies)
                                    ((ISolidBodyInternal)body).RemoveTinyEdges(100 * Accuracy.LengthAccuracy, null);

                    }
                }

                #region Save Layer
                // Maps each layer name to a small number used as the IGES level: the default layer
                // gets 0 and each new name gets the current count, so further layers get 1, 2, 3
                // in the order they are met.
                Dictionary<String, int> layerID = new Dictionary<String, int>();
                layerID.Add(defaultLayer.Name, 0);
                foreach (TranUtil.DataArray element in exportData)
                {
                    foreach (ILayer layer in Presentation.GetPresentation(element.Part).Layers)
                    {
                        // Layers are keyed by name, so two different layers with the same name
                        // share one level, and the first one met decides it.
                        if (layer != defaultLayer && !layerID.ContainsKey(layer.Name))
                        {
                            layerID.Add(layer.Name, layerID.Count);
                        }
                    }
                }

                // For each element with bodies or meshes: writes layer attributes on bodies,
                // removes suppressed bodies for the mesh formats, and, unless hidden export is on,
                // removes hidden bodies and meshes.
                foreach (TranUtil.DataArray element in exportData)
                {
                    if (element.HasNomBodies || element.HasMesh)
                    {
                        // Removals are collected during the walk and applied after it, because
                        // NomBodies cannot change while it is being enumerated.
                        List<INominalBody> suppressedBodyList = new List<INominalBody>();
                        List<INominalBody> pathBodyList = new List<INominalBody>();
                        foreach (INominalBody nomBody in element.NomBodies)
                        {
                            // Rhino bodies get their layer reference later from SaveLayer or
                            // SaveComponentsAsLayer, so this step is skipped for that type.
                            if (fileType != FileTypes.Rhino)
                            {
                                ILayer bodyLayer = nomBody.Layer;
                                string layerName = bodyLayer.Name;
                                // Bodies whose layer name is null or empty get no layer attributes
                                // at all.
                                if (!string.IsNullOrEmpty(layerName))
                                {
                                    ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.Layer, layerName);

                                    // IGES stores the level number from layerID in the
                                    // SecondaryColor attribute; every other format stores the
                                    // layer's id value there instead.
                                    if (fileType == FileTypes.IGES)
                                    {
                                        int buffInt = 0;
                                        // TryGetValue fails only for a name not met while building
                                        // layerID; then no level is written and the Layer
                                        // attribute alone remains.
                                        if (layerID.TryGetValue(layerName, out buffInt))
                                        {
                                            ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.SecondaryColor, buffInt.ToString(CultureInfo.InvariantCulture));//Stored as Level field
                                        }
                                    }
                                    else
                                    {
                                        //Stored as the Layer's Name/ID                                                                
                                        ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.SecondaryColor, bodyLayer.Id.Value.ToString(CultureInfo.InvariantCulture));
                                    }
                                }
                            }

                            // For suppressed parts, make sure individual occurrence masters are not exported
                            INominalBody occurrenceBody = Occurrence.GetEquivalentOccurrence<INominalBody, IInstance>(element.Path, nomBody);

                            // Bodies with no equivalent occurrence on the element's path are left
                            // untouched by both the suppression and the visibility checks.
                            if (occurrenceBody != null)
                            {
                                if (occurrenceBody.IsSuppressed())
                                {
                                    // Suppressed bodies are dropped only for the three mesh
                                    // formats; every other format keeps them in the export.
                                    if (fileType == FileTypes.IdeasUnivDataset || fileType == FileTypes.Nastran ||
                                        fileType == FileTypes.Abaqus)
                                    {
                                        suppressedBodyList.Add(nomBody);
                                    }
                                }
                                // Visibility is judged on the element's own path, so one master
                                // body can be hidden in one occurrence and shown in another.
                                if (!partNames.IsVisible(element.Path, nomBody))
                                {
                                    //Hidden PArt
                                    pathBodyList.Add(nomBody);
                                }
                            }
                        }
                        // Remove suppressed bodies
                        foreach (INominalBody suppressedBody in suppressedBodyList)
                        {
                            // Both the nominal list and the modeler geometry container lose the
                            // body, keeping the two in step for the translator.
                            element.NomBodies.Remove(suppressedBody);
                            element.PartGeometryContainer.Bodies.Remove(((IBodyForm)suppressedBody.Form).Body);
                        }

                        // Hidden bodies were gathered above in every case, but they and hidden
                        // meshes are removed only when hidden export is off.
                        if (!exportHiddenParts)
                        {
                            List<IMesh> pathMeshes = new List<IMesh>();
                            foreach (var nomMesh in element.NomMeshes)
                            {
                                // Mesh visibility uses the occurrence on the element's path, as
                                // for bodies; a mesh without an occurrence is kept.
                                var occurrenceMesh = Occurrence.GetEquivalentOccurrence<IMesh, IInstance>(element.Path, nomMesh);
                                if (occurrenceMesh != null)
                                {
                                    if (!occurrenceMesh.IsVisible())
                                    {
                                        pathMeshes.Add(nomMesh);
                                    }
                                }
                            }
                            // Remove Hidden bodies
                            foreach (var pathBody in pathBodyList)
                            {
                                element.NomBodies.Remove(pathBody);
                                element.PartGeometryContainer.Bodies.Remove(((IBodyForm)pathBody.Form).Body);
                            }

                            foreach (var pathMesh in pathMeshes)
                                element.NomMeshes.Remove(pathMesh);
                        }
                    }
                }
                #endregion
                // QIF does not go through the translator: QIFWriter writes the file from the
                // element list and the method returns true, with the translator only created and
                // disposed.
                if (fileType == FileTypes.QIF)
                {
                    var qifWriter = new QIFWriter(exportUnits);
                    qifWriter.Run(exportData, filePath);
                    return true;
                }

                // Read for every format, but it affects only Rhino layer building and the last
                // TranslatorHelper.Export call.
                bool exportConvertComponentsToLayers = UserSettings.Default.FileSettings.Rhino.ExportConvertComponentsToLayers;

                if (fileType == FileTypes.Rhino)
                {
                    // The Rhino metadata file is <output name>_metadata.xml in the translator's
                    // temp folder; the folder string is joined by plain concatenation, so the path
                    // is right only when TempFilesFolder ends with a separator.
                    String tempDir = translator.TempFilesFolder;
                    String execName = Path.GetFileNameWithoutExtension(filePath);
                    String tempFileMeta = tempDir + execName + "_metadata.xml";

                    // Either one layer per component element or the design's own layers, chosen by
                    // the ExportConvertComponentsToLayers setting.
                    var layerList = exportConvertComponentsToLayers ?
                        SaveComponentsAsLayer(exportData) :
                        SaveLayer(currentLayer, partToExport.Context, exportData);
                    var materialList = SaveMaterial(partToExport.Context, exportData);

                    RhinoMetaDataWriter.Create(tempFileMeta).WriteLayerAndMaterial(layerList, materialList);
                }
                else if ((fileType == FileTypes.ACIS && UserSettings.Default.FileSettings.Acis.ExportMaterialInformation || fileType == FileTypes.Parasolid && UserSettings.Default.FileSettings.Parasolid.ExportMaterialInformation))
                {
                    // ACIS and Parasolid write body material attributes only when their own
                    // ExportMaterialInformation setting is on.
                    SaveNomBodyMaterialToMaterial(exportData);
                }

                // PMI XML files are written before the main export, for the four formats whose
                // ExportPmiData setting is on.
                if ((fileType == FileTypes.JT && UserSettings.Default.FileSettings.JT.ExportPmiData) ||
                     (fileType == FileTypes.ACIS && UserSettings.Default.FileSettings.Acis.ExportPmiData) ||
                     (fileType == FileTypes.Pdf2D && UserSettings.Default.FileSettings.Pdf.ExportPmiData) ||
                     (fileType == FileTypes.PlmXml && UserSettings.Default.FileSettings.PlmXml.ExportPmiData))
                {
                    // ExportPMI catches and traces its own exceptions, so a PMI failure does not
                    // stop the geometry export that follows.
                    ExportPMI(filePath, translator, exportData, exportUnits, partNames, partToExport);
                }
                else if (fileType == FileTypes.Icepak)
                {
                    // Icepak returns the model-file result without the general export; it is only
                    // checked when the PMI condition above was false.
                    return TranslatorHelper.ExportToIcepakModelFile(filePath);
                }

                // The mesh formats also receive mesh file links, groups and optional validation
                // data.
                if(fileType == FileTypes.Nastran || fileType == FileTypes.Abaqus || fileType == FileTypes.IdeasUnivDataset)
                {
                    // Mesh file paths are attached only when an earlier step produced per-body
                    // mesh info, as SaveMeshFilePerFacetedBody does.
                    if (mshExportInfoCollection != null && mshExportInfoCollection.Count > 0)
                    {
                        UpdateDataArrayWithMSHInfo(exportData, mshExportInfoCollection, exportHiddenParts);
                    }
                    // Groups are built in a fixed order: named selections, then shared-topology
                    // groups, then beams, beam profiles and shells.
                    List<TranUtil.Group> groups = new List<TranUtil.Group>();
                    // Set to true by CollectNamedSelectionGroups when any selected item has a
                    // left-handed transform, and passed on to the translator.
                    bool lhtItemInGroup = false;
                    CollectNamedSelectionGroups(partToExport, exportData, exportHiddenParts, mshExportInfoCollection, ref groups, ref lhtItemInGroup);
                    CollectSharedTopologyGroups(partToExport, ref groups);
                    CollectBeamAndShellInfo(partToExport, partNames, ref groups);

                    // The journal's validation file name wins; when it is empty and validation is
                    // on, the command-line gold XML path is used, or else a file beside the
                    // output, so out\model.nas gives out\model_TGFExport.xml.
                    string validationFile = JournalManager.Instance.JournalActualValidationName;
                    if (GetValidationMode() != ValidateMode.None)
                    {
                        if (string.IsNullOrEmpty(validationFile))
                        {
                            string goldFilePath = CommandLine.Instance.GoldXMLFile;
                            if (string.IsNullOrEmpty(goldFilePath))
                                validationFile = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath) + "_TGFExport.xml";
                            else
                                validationFile = goldFilePath;
                        }
                        // DoValidate is set only when a validation mode is active, while
                        // ValidationDataFileName below is set in every case.
                        translator.DoValidate = true;
                    }

                    // Any old file at that path is removed first; with validation off and no
                    // journal name the name is null or empty and nothing is deleted.
                    DeleteFile(validationFile);
                    translator.ValidationDataFileName = validationFile;

                    // The version text comes from the Initialize values, so it is incomplete when
                    // Initialize has not run.
                    string versionInfo = GetProductVersionInfo();
                    return TranslatorHelper.Export(translator, filePath, entryBuffer, exportData, data,
                        modelerVersion, exportUnits, false, exportHiddenParts, groups, lhtItemInGroup, tempFileDir, versionInfo);
                }

                // Default path for all other formats, the only one that passes
                // exportConvertComponentsToLayers.
                return TranslatorHelper.Export(translator, filePath, entryBuffer, exportData, data,
                    modelerVersion, exportUnits, exportConvertComponentsToLayers, exportHiddenParts);
            }
        }

        /// <summary>
        /// Links each exported mesh to its separately written mesh file. For elements that have
        /// meshes, are visible or allowed while hidden, and are not suppressed, each mesh whose
        /// moniker id is a key in the collection gets that entry's file path and mesh body name,
        /// stored under the same id.
        /// </summary>
        private static void UpdateDataArrayWithMSHInfo(IList<TranUtil.DataArray> data, Dictionary<string, MSHExportInfo> mshExportInfoCollection, bool exportHiddenParts)
        {
            for (int itr = 0; itr < data.Count; ++itr)
            {
                if (data[itr].HasMesh && (data[itr].Visibility || exportHiddenParts) && !data[itr].Suppressed)
                {
                    foreach (var nomMesh in data[itr].NomMeshes)
                    {
                        // The key is the mesh's BasicMoniker id as a string, the same form used as
                        // keys in mshExportInfoCollection, so the mesh's moniker must be a
                        // BasicMoniker.
                        string strKey = (nomMesh.Moniker as BasicMoniker).Id.ToString();

                        if (mshExportInfoCollection.ContainsKey(strKey))
                        {
                            // The indexer overwrites any earlier entry for the same id rather than
                            // throwing.
                            data[itr].FacetFilesIdToPathToBodyName[strKey] = new Tuple<string, string>(mshExportInfoCollection[strKey].MeshFilePath, mshExportInfoCollection[strKey].MeshBodyName);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Turns each named selection of the root part into a group of items, each holding an
        /// instance path and an identifier string; items for hidden objects are left out unless
        /// hidden export is on. Any exception is traced and ends the walk, while groups already
        /// added stay in the list.
        /// </summary>
        private static void CollectNamedSelectionGroups(IPart rootPart, IList<TranUtil.DataArray> data, bool exportHiddenParts, Dictionary<string, MSHExportInfo> mshExportInfoCollection, ref List<TranUtil.Group> groups, ref bool lhtItemInGroup)
        {
            try
            {
                ICollection<INamedSelection> namedSelections = rootPart.DemandStoredSelectionTable().GetChildren<INamedSelection>();
                // Nothing is added when there are no named selections or when groups is null.
                if ((namedSelections != null) && (namedSelections.Count > 0) && (groups != null))
                {
                    foreach (INamedSelection namedSelection in namedSelections)
                    {
                        // Selections whose tool proxy is of the Extracted kind are skipped
                        // entirely.
                        if ((namedSelection.ToolProxy != null) && (namedSelection.ToolProxy.ToolProxyType == ToolProxyType.Extracted))
                            continue;

                        // Primary and secondary selections are merged into one collection before
                        // any items are built.
                        ICollection<IEvaluation> allSelections = CollectionHelper.Create(namedSelection.PrimarySelection);
                        if (namedSelection.SecondarySelection.Any())
                            allSelections.AddUnique(namedSelection.SecondarySelection);

                        List<TranUtil.GroupItem> items = new List<TranUtil.GroupItem>(allSelections.Count);
                        foreach (IEvaluation sel in allSelections)
                        {
                            if (sel == null)
                                continue;

                            // A single left-handed transform in any selection sets the flag for
                            // the whole export.
                            if (TranslatorHelper.IsLeftHandTransform(TransformOcc.GetTransformFromMaster(sel)))
                                lhtItemInGroup = true;

                            TranUtil.GroupItem item = new TranUtil.GroupItem();
                            IList<IInstance> path;
                            IEvaluation eval;
                            // Splits the selected object into the instance path that leads to it
                            // and its master object.
                            Occurrence.GetPathAndMaster<IEvaluation>(sel, out path, out eval);
                            // For a component, the component itself is appended to its path, so
                            // the path names the component occurrence rather than its parent.
                            if (eval is IComponent)
                            {
                                item.IsComponent = true;
                                IInstance tmpInstance = eval as IInstance;
                                // An empty path is replaced by a new list before the append, so
                                // the list returned by GetPathAndMaster is not modified in that
                                // case.
                                if (path.Count == 0)
                                    path = new List<IInstance>();
                                path.Add(tmpInstance);
                            }

                            // Visibility is checked by IsEvalVisible against the elements already
                            // built, using the path as adjusted above.
                            if (exportHiddenParts || IsEvalVisible(sel, path, data))
                            {
                                item.Path = path;
                                string identifier = String.Empty;
                                IMeshPoint meshPoint = eval as IMeshPoint;
                                // Mesh points need a zone-based identifier; all other objects use
                                // their own moniker id.
                                if (meshPoint != null)
                                {
                                    // Only facet and edge point codes are handled, and only when
                                    // mesh info exists; other mesh points are added with an empty
                                    // identifier.
                                    if (mshExportInfoCollection != null &&
                                        (meshPoint.Code == MeshPointCode.Facet ||
                                         meshPoint.Code == MeshPointCode.EdgeIntermediate ||
                                         meshPoint.Code == MeshPointCode.EdgeStart ||
                                         meshPoint.Code == MeshPointCode.EdgeEnd ||
                                         meshPoint.Code == MeshPointCode.EdgeMid ||
                                         meshPoint.Code == MeshPointCode.EdgeMidNode))
                                    {
                                        // Starts from the parent mesh's moniker id; a zone id from
                                        // this named selection's group info is appended when the
                                        // mesh and the selection name are both found.
                                        identifier = ((eval.Parent as IMesh).Moniker as BasicMoniker).Id.ToString();
                                        bool existingIdentifierUsed = false;
                                        if (mshExportInfoCollection.ContainsKey(identifier))
                                        {
                                            var groupNameToGroupInfoMap = mshExportInfoCollection[identifier].MeshGroupNameToGroupInfoMap;
                                            if (groupNameToGroupInfoMap.ContainsKey(namedSelection.Definition.Name))
                                            {
                                                var groupInfo = groupNameToGroupInfoMap.GetValue(namedSelection.Definition.Name);

                                                string newId = string.Empty;
                                                // Facets and EdgeMid points take the face zone id,
                                                // while edge start, end, intermediate and
                                                // EdgeMidNode points take the edge zone id; for
                                                // example mesh id 12 with face zone id 3 gives 123.
                                                if (meshPoint.Code == MeshPointCode.Facet)
                                                {
                                                    newId = identifier + groupInfo.FaceZoneNameId;
                                                }
                                                else if (meshPoint.Code == MeshPointCode.EdgeIntermediate || meshPoint.Code == MeshPointCode.EdgeStart || meshPoint.Code == MeshPointCode.EdgeEnd)
                                                {
                                                    newId = identifier + groupInfo.EdgeZoneNameId;
                                                }
                                                else if (meshPoint.Code == MeshPointCode.EdgeMid)
                                                {
                                                    //Where there is only one node comprising a point on an edge, it is associated with the Virtual Face created on the edge, not the actual edge.
                                                    newId = identifier + groupInfo.FaceZoneNameId;
                                                }
                                                else if (meshPoint.Code == MeshPointCode.EdgeMidNode)
                                                {
                                                    newId = identifier + groupInfo.EdgeZoneNameId;
                                                }

                                                // Many mesh points in one zone yield the same id, so
                                                // a point whose id already exists among this
                                                // selection's items is skipped and the zone is
                                                // listed once.
                                                foreach (var groupItem in items)
                                                {
                                                    if (groupItem.Identifier == newId)
                                                    {
                                                        existingIdentifierUsed = true;
                                                        break;
                                                    }
                                                }
                                                if (existingIdentifierUsed)
                                                {
                                                    continue;
                                                }

                                                // Reached only when no duplicate was found, so the
                                                // zone id replaces the plain mesh id.
                                                identifier = newId;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Non-mesh objects must carry a BasicMoniker; those without
                                    // one are skipped with no item.
                                    BasicMoniker evalMoniker = ((IHasMoniker<IEvaluation>)eval).Moniker as BasicMoniker;
                                    if (evalMoniker == null)
                                        continue;
                                    identifier = evalMoniker.Id.ToString();
                                }
                                item.Identifier = identifier;
                                items.Add(item);
                            }
                        }

                        // A selection that ends with no items, for example because everything in
                        // it is hidden, produces no group.
                        if (items.Count > 0)
                        {
                            TranUtil.Group group = new TranUtil.Group();
                            group.IsNamedSelection = true;
                            group.Name = namedSelection.Definition.Name;
                            group.Items = items;
                            groups.Add(group);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Adds one group per shared-topology face group and per edge group of the root part, each
        /// member identified by its master object's moniker id and its instance path. Groups are
        /// named FaceGroup-1, FaceGroup-2 and EdgeGroup-1 onward in the order GetChildren returns
        /// them, and groups with no members are not added.
        /// </summary>
        private static void CollectSharedTopologyGroups(IPart rootPart, ref List<TranUtil.Group> groups)
        {
            if ((rootPart != null) && (groups != null))
            {
                int faceGroupCount = 0;
                foreach (ISharedTopologyFaceGroup group in rootPart.GetChildren<ISharedTopologyFaceGroup>())
                {
                    List<TranUtil.GroupItem> items = new List<TranUtil.GroupItem>(group.Faces.Count);
                    foreach (INominalFace face in group.Faces)
                    {
                        TranUtil.GroupItem item = new TranUtil.GroupItem();

                        IList<IInstance> curvePath;
                        IEvaluation sourceCurve;
                        // The master of each face gives the identifier, while the path tells which
                        // occurrence the face belongs to.
                        Occurrence.GetPathAndMaster<IEvaluation>((IEvaluation)face, out curvePath, out sourceCurve);
                        BasicMoniker moniker = ((IHasMoniker<IEvaluation>)sourceCurve).Moniker as BasicMoniker;

                        item.Identifier = moniker.Id.ToString();
                        item.Path = curvePath;

                        items.Add(item);
                    }

                    //create shared topology face group
                    if (items.Count > 0)
                    {
                        TranUtil.Group group1 = new TranUtil.Group();

                        TranUtil.SharedTopologyInfo sharedTopologyInfo = new TranUtil.SharedTopologyInfo();

                        // Prefix increment, so the first group is numbered 1, and a skipped empty
                        // group uses no number.
                        group1.Name = sharedTopologyInfo.Name = "FaceGroup-" + ++faceGroupCount;

                        BasicMoniker sharedGroupMonikerId = group.Moniker as BasicMoniker;
                        // The group's own moniker id is shared by the group and its
                        // SharedTopologyInfo.
                        group1.Identifier = sharedTopologyInfo.Identifier = sharedGroupMonikerId.Id.ToString();
                        group1.IsSharedTopology = true;


                        sharedTopologyInfo.Type = "face";
                        // The group's tolerance is carried through unchanged for the translator.
                        sharedTopologyInfo.Tolerance = group.Tolerance;
                        group1.SharedTopologyInfo = sharedTopologyInfo;

                        group1.Items = items;
                        groups.Add(group1);
                    }
                }

                int edgeGroupCount = 0;
                foreach (ISharedTopologyEdgeGroup group in rootPart.GetChildren<ISharedTopologyEdgeGroup>())
                {
                    List<TranUtil.GroupItem> items = new List<TranUtil.GroupItem>(group.Edges.Count);
                    foreach (INominalEdge edge in group.Edges)
                    {
                        TranUtil.GroupItem item = new TranUtil.GroupItem();

                        IList<IInstance> curvePath;
                        IEvaluation sourceCurve;
                        Occurrence.GetPathAndMaster<IEvaluation>((IEvaluation)edge, out curvePath, out sourceCurve);
                        BasicMoniker moniker = ((IHasMoniker<IEvaluation>)sourceCurve).Moniker as BasicMoniker;

                        item.Identifier = moniker.Id.ToString();
                        item.Path = curvePath;

                        items.Add(item);
                    }

                    //create shared topology edge group
                    if (items.Count > 0)
                    {
                        TranUtil.Group group1 = new TranUtil.Group();

                        TranUtil.SharedTopologyInfo sharedTopologyInfo = new TranUtil.SharedTopologyInfo();

                        // Numbered independently of the face groups, again from 1.
                        group1.Name = sharedTopologyInfo.Name = "EdgeGroup-" + ++edgeGroupCount;

                        BasicMoniker sharedGroupMonikerId = group.Moniker as BasicMoniker;

                        group1.Identifier = sharedTopologyInfo.Identifier = sharedGroupMonikerId.Id.ToString();
                        group1.IsSharedTopology = true;

                        sharedTopologyInfo.Type = "edge";

                        sharedTopologyInfo.Tolerance = group.Tolerance;
                        group1.SharedTopologyInfo = sharedTopologyInfo;

                        group1.Items = items;
                        groups.Add(group1);
                    }
                }
            }
        }

        /// <summary>
        /// Adds beam groups, then one profile group for each distinct section part those beams use,
        /// then shell groups for midsurface bodies. Each beam or shell group holds a single item
        /// that identifies its source curve or body by master moniker id and path.
        /// </summary>
        private static void CollectBeamAndShellInfo(IPart rootPart, AssemblyExportMappingTable partNames, ref List<TranUtil.Group> groups)
        {
            if (rootPart != null && groups != null)
            {
                // Collects each distinct section part once, so its properties are written a single
                // time even when many beams share it.
                IList<IPart> profileParts = new List<IPart>();
                int beamCount = 0;
                foreach (IBeam beam in BeamReferenceHelper.WalkBeamsInPart(rootPart, true))
                {
                    ISegment segment;
                    // Beams whose segment cannot be found are skipped and use no fallback number.
                    if (!BeamReferenceHelper.TryGetSegmentFromBeam(beam, out segment))
                        continue;

                    var sketchSegment = segment as ISketchCurve;
                    List<TranUtil.GroupItem> items = new List<TranUtil.GroupItem>();
                    var item = new TranUtil.GroupItem();

                    IList<IInstance> curvePath;
                    IEvaluation sourceCurve;
                    // The segment is treated as an evaluation to find its master curve and the
                    // path of the occurrence.
                    Occurrence.GetPathAndMaster<IEvaluation>((IEvaluation)sketchSegment, out curvePath, out sourceCurve);
                    BasicMoniker moniker = ((IHasMoniker<IEvaluation>)sourceCurve).Moniker as BasicMoniker;

                    item.Identifier = moniker.Id.ToString();
                    item.Path = curvePath;
                    items.Add(item);

                    // items holds the one entry added just above at this point.
                    if (items.Count > 0)
                    {
                        TranUtil.Group group = new TranUtil.Group();
                        group.IsBeam = true;
                        TranUtil.BeamInfo beamInfo = new TranUtil.BeamInfo();
                        IPart profilePart = beam.SectionSource;
                        if (profilePart != null)
                        {
                            BasicMoniker profileMonikerId = profilePart.Moniker as BasicMoniker;
                            // ProfileIdentifier ties the beam to the profile group written later,
                            // whose Identifier is the same moniker id.
                            beamInfo.ProfileIdentifier = profileMonikerId.Id.ToString();
                            if (!profileParts.Contains(profilePart))
                            {
                                profileParts.Add(profilePart);
                            }
                        }

                        group.Name = beamInfo.Name = beam.GetName(true);
                        BasicMoniker beamMonikerId = beam.Moniker as BasicMoniker;
                        if (beamMonikerId == null)
                        {
                            // Beams without a BasicMoniker get Beam-1, Beam-2 and so on, counted
                            // only among such beams.
                            group.Identifier = beamInfo.Identifier = String.Format("Beam-{0}", ++beamCount);
                        }
                        else
                        {
                            group.Identifier = beamInfo.Identifier = beamMonikerId.Id.ToString();
                        }

                        beamInfo.IsRigid = beam.IsRigid;
                        beamInfo.IsReversed = ((IGeometric)beam).IsReversed;
                        beamInfo.Orientation = beam.Orientation;
                        // The section anchor is stored as its ToString text.
                        beamInfo.SectionAnchor = beam.SectionAnchor.ToString();
                        group.BeamInfo = beamInfo;
                        group.Items = items;
                        groups.Add(group);
                    }
                }

                // Profile parts without a BeamProfileAspect, or whose aspect has no
                // BeamProperties, produce no group.
                foreach (IPart profilePart in profileParts)
                {
                    BeamProfileAspect profileAspect = BeamProfileAspect.GetBeamProfileAspect(profilePart);
                    if (profileAspect != null)
                    {
                        BeamProperties properties = profileAspect.BeamProperties;
                        if (properties != null)
                        {
                            TranUtil.Group group = new TranUtil.Group();
                            group.IsBeamProfile = true;
                            TranUtil.BeamProfileInfo beamProfileInfo = new TranUtil.BeamProfileInfo();

                            // The profile's name comes from partNames, and its identifier from its
                            // moniker id, matching the beams' ProfileIdentifier.
                            group.Name = beamProfileInfo.Name = partNames.GetName(profilePart);
                            BasicMoniker profileMonikerId = profilePart.Moniker as BasicMoniker;
                            group.Identifier = beamProfileInfo.Identifier = profileMonikerId.Id.ToString();
                            beamProfileInfo.Area = properties.Area;
                            beamProfileInfo.CentroidX = properties.CentroidX;
                            beamProfileInfo.CentroidY = properties.CentroidY;
                            beamProfileInfo.Ixx = properties.Ixx;
                            beamProfileInfo.Ixy = properties.Ixy;
                            beamProfileInfo.Iyy = properties.Iyy;
                            beamProfileInfo.ShearCenterX = properties.ShearCenterX;
                            beamProfileInfo.ShearCenterY = properties.ShearCenterY;
                            beamProfileInfo.TorsionalConstant = properties.TorsionalConstant;
                            beamProfileInfo.WarpingConstant = properties.WarpingConstant;
                            group.BeamProfileInfo = beamProfileInfo;
                            groups.Add(group);
                        }
                    }
                }

                foreach (INominalMidsurfaceBody shell in NominalMidsurfaceBodyHelper.WalkMidsurfaceBodiesInPart(rootPart, true))
                {
                    List<TranUtil.GroupItem> items = new List<TranUtil.GroupItem>();
                    TranUtil.GroupItem item = new TranUtil.GroupItem();
                    IList<IInstance> shellPath;
                    IEvaluation sourceCurve;
                    Occurrence.GetPathAndMaster<IEvaluation>((IEvaluation)shell, out shellPath, out sourceCurve);
                    BasicMoniker moniker = ((IHasMoniker<IEvaluation>)sourceCurve).Moniker as BasicMoniker;

                    item.Identifier = moniker.Id.ToString();
                    item.Path = shellPath;

                    items.Add(item);

                    if (items.Count > 0)
                    {
                        TranUtil.Group group = new TranUtil.Group();
                        group.IsShell = true;
                        TranUtil.ShellInfo shellInfo = new TranUtil.ShellInfo();
                        string shellCaption;
                        // Shells without a name leave the group and shell names unset.
                        if (shell.TryGetName(out shellCaption))
                        {
                            group.Name = shellInfo.Name = shellCaption;
                        }

                        // The shell's BodyThickness is copied as its thickness.
                        shellInfo.Thickness = shell.BodyThickness;

                        group.ShellInfo = shellInfo;
                        group.Items = items;
                        groups.Add(group);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the validation mode: a journal setting of Generate or Validate wins; with no
        /// journal setting, the GenerateGoldXML command-line flag gives Generate; every other case
        /// gives None.
        /// </summary>
        private static Validation.ValidateMode GetValidationMode()
        {
            // Journal Option
            string journalValidateMode = JournalManager.Instance.JournalValidateOp;
            if (string.IsNullOrEmpty(journalValidateMode))
            {
                if (CommandLine.Instance.GenerateGoldXML) // Command line GoldXML
                    return Validation.ValidateMode.Generate;
                return Validation.ValidateMode.None;
            }

            // The comparison ignores case under the current culture, so generate and GENERATE both
            // match; an unrecognised journal value gives None even when the command-line flag is
            // set.
            if (journalValidateMode.Equals("Generate", StringComparison.CurrentCultureIgnoreCase)) // Generate
                return Validation.ValidateMode.Generate;
            if (journalValidateMode.Equals("Validate", StringComparison.CurrentCultureIgnoreCase)) // Validate
                return Validation.ValidateMode.Validate;
            return Validation.ValidateMode.None;
        }

        /// <summary>
        /// Deletes a file when it exists; null or empty names are ignored, and any exception is
        /// only traced, so a locked file does not stop the export.
        /// </summary>
        private static void DeleteFile(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    return;

                if (!File.Exists(fileName))
                    return;

                File.Delete(fileName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds the text '&lt;product&gt; R&lt;version string&gt; (&lt;decoded version&gt;)' from
        /// the Initialize values; for example product X, version string 5 and decoded version 1.2
        /// give X R5 (1.2).
        /// </summary>
        private static string GetProductVersionInfo()
        {
            return _licensedProductName + " R" + BuildVersion.Instance.MelmedexVersionString +
                (string.Format(" ({0})", ApplicationHelper.DecodeVersionNumber(_applicationVersion)));
        }

        /// <summary>
        /// Formats that receive object identifiers: ACIS, Parasolid, Nastran, Abaqus and
        /// IdeasUnivDataset always, STEP only when its ExportFaceAndEdgeObjectIds setting is on,
        /// and no other type.
        /// </summary>
        public static bool CanExportIdentifiers(FileTypes fileType)
        {
            switch (fileType)
            {
                case FileTypes.ACIS:
                    return true;
                case FileTypes.Parasolid:
                    return true;
                case FileTypes.STEP:
                    return UserSettings.Default.FileSettings.Step.ExportFaceAndEdgeObjectIds;
                case FileTypes.Nastran:
                    return true;
                case FileTypes.Abaqus:
                    return true;
                case FileTypes.IdeasUnivDataset:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes PMI XML files into the translator's temp folder, one for each distinct master
        /// part; each is named after its part, except the root and the root geometry element, which
        /// use the output file's base name. Any exception is traced and swallowed, so the main
        /// export continues without PMI.
        /// </summary>
        private static void ExportPMI(string filePath, TranslatorBase translator, List<TranUtil.DataArray> data,
            string exportUnits, AssemblyExportMappingTable partNames, IPart rootPart)
        {
            try
            {
                String tempDir = translator.TempFilesFolder;
                // A single element always writes under the output base name with isRootPart true,
                // whatever part it holds.
                if (data.Count == 1)
                {
                    IPart masterPart = Occurrence.GetMaster<IPart>(data[0].Part);
                    String fileName = tempDir + Path.GetFileNameWithoutExtension(filePath);
                    ExportPMIAnnotations(masterPart, true, fileName, exportUnits);
                }
                else
                {
                    // Masters already written are tracked so that a part used by several elements
                    // is exported once.
                    IList<IPart> doneParts = new List<IPart>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        IPart masterPart = Occurrence.GetMaster<IPart>(data[i].Part);
                        if (!doneParts.Contains(masterPart))
                        {
                            string partName = GetPartName(masterPart, partNames);
                            String fileName = tempDir + partName;
                            // The first element whose name is the geometry-component form of the
                            // part name takes the output base name instead of the part name.
                            if (i == 0 && data[0].Name == AssemblyExportMappingTable.FormatGeometryComponentName(partName))
                            {
                                fileName = tempDir + Path.GetFileNameWithoutExtension(filePath);
                            }
                            ExportPMIAnnotations(masterPart,
                                ReferenceEquals(masterPart, rootPart), fileName, exportUnits);
                            doneParts.Add(masterPart);
                        }
                    }
                    // The root part gets its own file under the output base name when no element's
                    // master was the root.
                    if (!doneParts.Contains(rootPart))
                    {
                        String fileName = tempDir + Path.GetFileNameWithoutExtension(filePath);
                        ExportPMIAnnotations(rootPart, true, fileName, exportUnits);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Fail to export PMI: " + ex.Message);
            }
        }

        /// <summary>
        /// Outlines the surface finish field texts as polylines in export units: each field whose
        /// key is one of the template's field names and which has a note is projected along its
        /// note's Z direction, and each outline curve is sampled at high accuracy.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextsOfSurfaceFinish(ISurfaceFinish surfaceFinish, double unitScale)
        {
            PmiPolylineList polylineList = new PmiPolylineList(8);

            foreach (KeyValuePair<string, IText> pair in surfaceFinish.Fields)
            {
                // Only well-formed fields should have an associated text
                if (surfaceFinish.Template.FieldNames.Contains(pair.Key))
                {
                    INote fieldNote = surfaceFinish.GetNote(pair.Key);
                    if (fieldNote != null)
                    {
                        ProjectionSource orthographicProjectionSource = new ProjectionSource();
                        orthographicProjectionSource.SourceObject = fieldNote;
                        orthographicProjectionSource.Direction = fieldNote.TransformToModel.DirZ;
                        // GetNoteOutline fills the projection source's TrimmedCurves, which are
                        // read right after.
                        RenderTextHelper.GetNoteOutline(fieldNote, orthographicProjectionSource);

                        foreach (ITrimmedCurve textCurve in orthographicProjectionSource.TrimmedCurves)
                        {
                            Point3D[] polyline = textCurve.GetPolyline(PolylineAccuracy.High);

                            PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
                        }
                    }
                }
            }

            return polylineList;
        }

        /// <summary>
        /// Returns null when the block has no notes; otherwise outlines every note found, not only
        /// the first, moving each curve by the block instance's transform before sampling at low
        /// accuracy.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextsOfBlockInstance(IBlockInstance blockInstance, double unitScale)
        {
            // we allow only the presence of single note
            ICollection<INote> noteCollection = ((IEvaluation)blockInstance.Block).GetChildren<INote>();
            if(noteCollection == null || noteCollection.IsEmpty())
            {
                return null;
            }

            PmiPolylineList polylineList = new PmiPolylineList(8);

            foreach (INote note in noteCollection)
            {
                ProjectionSource orthographicProjectionSource = new ProjectionSource();
                orthographicProjectionSource.SourceObject = note;
                orthographicProjectionSource.Direction = note.TransformToModel.DirZ;
                RenderTextHelper.GetNoteOutline(note, orthographicProjectionSource);

                foreach (ITrimmedCurve textCurve in orthographicProjectionSource.TrimmedCurves)
                {
                    // The curves are in block space, so TrimmedCurve.Create with the instance
                    // transform places them in model space before sampling.
                    Point3D[] polyline = TrimmedCurve.Create(textCurve, blockInstance.Transform).GetPolyline(PolylineAccuracy.Low);

                    PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
                }
            }

            return polylineList;
        }

        /// <summary>
        /// Collects the text outlines of a feature control frame from its child handles (symbol,
        /// tolerance value, datum references and free text), all in the frame's transform to model,
        /// then scales them into the list.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextsOfSemanticGDT(IFeatureControlFrameSymbol fcfSymbol, double unitScale)
        {
            PmiPolylineList polylineList = new PmiPolylineList(8);

            List<Point3D[]> polylines = new List<Point3D[]>();
            foreach (IEvaluation handle in fcfSymbol.GetChildren<IEvaluation>())
            {
                var gcsHandle = handle as IGeometricCharacteristicSymbolHandle;
                if (gcsHandle != null)
                {
                    // The symbol text is drawn at the symbol's own origin.
                    GetPolylinesOfText(gcsHandle.Symbol, gcsHandle.Symbol.Origin, fcfSymbol.TransformToModel, polylines);
                }

                var tvHandle = handle as IToleranceValueHandle;
                if (tvHandle != null)
                {
                    GetPolylinesOfText(tvHandle.Text, tvHandle.Origin, fcfSymbol.TransformToModel, polylines);

                    // A tolerance value inside a feature-relating zone framework also draws the
                    // first RepeatedDatumReferences datum references, each at its own X but at the
                    // tolerance value's Y and Z 0.
                    var frZoneHandle = tvHandle as IFeatureRelatingToleranceZoneFrameworkHandle;
                    if (frZoneHandle != null)
                    {
                        int repeatedDatumReferences =
                            frZoneHandle.FeatureRelatingToleranceZoneFramework.RepeatedDatumReferences;
                        foreach (IDatumFeatureWithModifierHandle dfWithModifierHandle in fcfSymbol.Presentation.DatumFeatureWithModifierHandles)
                        {
                            // The loop breaks rather than skips, so for a count of 2 indices 0 and
                            // 1 are drawn and the first handle with index 2 or more ends the loop.
                            if (dfWithModifierHandle.IndexInDatumSystem > repeatedDatumReferences - 1)
                                break;

                            Point3D dfOrigin = new Point3D(dfWithModifierHandle.Origin.X, tvHandle.Origin.Y, 0);
                            GetPolylinesOfText(dfWithModifierHandle.Text, dfOrigin, fcfSymbol.TransformToModel, polylines);
                        }
                    }
                }

                // The casts are not exclusive: a handle that matches more than one of these
                // interfaces adds outlines for each case it matches.
                var datumHandle = handle as IDatumFeatureWithModifierHandle;
                if (datumHandle != null)
                {
                    GetPolylinesOfText(datumHandle.Text, datumHandle.Origin, fcfSymbol.TransformToModel, polylines);
                }

                var textHandle = handle as IFeatureControlFrameSymbolTextHandle;
                if (textHandle != null)
                {
                    GetPolylinesOfText(textHandle.Text, textHandle.Origin, fcfSymbol.TransformToModel, polylines);
                }
            }

            foreach (Point3D[] polyline in polylines)
            {
                PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
            }

            return polylineList;
        }

        /// <summary>
        /// Returns null for a null or empty collection; otherwise outlines each note along its own
        /// Z direction and samples the curves at low accuracy.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForNotes(ICollection<INote> notes, double unitScale)
        {
            if (notes == null || notes.IsEmpty())
            {
                return null;
            }
            PmiPolylineList polylineList = new PmiPolylineList(8);

            foreach (INote note in notes)
            {
                ProjectionSource orthographicProjectionSource = new ProjectionSource();
                orthographicProjectionSource.SourceObject = note;
                orthographicProjectionSource.Direction = note.TransformToModel.DirZ;
                RenderTextHelper.GetNoteOutline(note, orthographicProjectionSource);

                foreach (ITrimmedCurve textCurve in orthographicProjectionSource.TrimmedCurves)
                {
                    Point3D[] polyline = textCurve.GetPolyline(PolylineAccuracy.Low);

                    PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
                }
            }

            return polylineList;
        }

        /// <summary>
        /// Outlines the prefix runs and then the reference run's local text at its origin, all in
        /// the transform of the note that owns the reference run, reached through three parent
        /// steps, so referenceRun must be non-null.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextRuns(IList<Pair<ITextRun, Point3D>> prefixTextRuns,
            IReferenceTextRun referenceRun, Point3D? referenceRunOrigin, double unitScale)
        {
            PmiPolylineList polylineList = new PmiPolylineList(8);

            List<Point3D[]> polylines = new List<Point3D[]>();

            Matrix transformToModel = referenceRun.Parent.Parent.ParentNote.TransformToModel;

            GetPolylinesOfTextRuns(prefixTextRuns, transformToModel, polylines);

            // With a null origin, as passed for trailing text after the last reference, only the
            // prefix runs are drawn.
            if (referenceRun != null && referenceRunOrigin != null)
            {
                GetPolylinesOfText(referenceRun.LocalText, referenceRunOrigin.Value, transformToModel, polylines);
            }

            foreach (Point3D[] polyline in polylines)
            {
                PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
            }

            return polylineList;
        }

        /// <summary>
        /// Same as the overload above but with the transform given directly and no reference run.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextRuns(IList<Pair<ITextRun, Point3D>> prefixTextRuns,
            Matrix transformToModel, double unitScale)
        {
            PmiPolylineList polylineList = new PmiPolylineList(8);
            List<Point3D[]> polylines = new List<Point3D[]>();

            GetPolylinesOfTextRuns(prefixTextRuns, transformToModel, polylines);

            foreach (Point3D[] polyline in polylines)
            {
                PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
            }

            return polylineList;
        }

        /// <summary>
        /// Outlines one reference run's local text; returns an empty list when the run or its
        /// origin is null.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextRun(IReferenceTextRun referenceRun,
            Point3D? referenceRunOrigin, Matrix transformToModel, double unitScale)
        {
            PmiPolylineList polylineList = new PmiPolylineList(8);

            List<Point3D[]> polylines = new List<Point3D[]>();

            if (referenceRun != null && referenceRunOrigin != null)
            {
                GetPolylinesOfText(referenceRun.LocalText, referenceRunOrigin.Value, transformToModel, polylines);
            }

            foreach (Point3D[] polyline in polylines)
            {
                PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
            }

            return polylineList;
        }

        /// <summary>
        /// Appends outlines of the regular runs in the list at their recorded origins; other run
        /// kinds, such as the line breaks kept by the composite-note walk, are skipped.
        /// </summary>
        private static void GetPolylinesOfTextRuns(IList<Pair<ITextRun, Point3D>> prefixTextRuns,
                    Matrix transformToModel, IList<Point3D[]> polylines)
        {
            foreach (Pair<ITextRun, Point3D> prefixTextRun in prefixTextRuns)
            {
                // we don't support line breaks now
                IRegularTextRun regularRun = prefixTextRun.First as IRegularTextRun;
                if (regularRun != null)
                {
                    IList<Point3D[]> currentPolylines = CreatePolylineListForRegularTextRun(regularRun, prefixTextRun.Second, transformToModel);
                    if (currentPolylines != null && currentPolylines.Count > 0)
                    {
                        foreach (Point3D[] polyline in currentPolylines)
                            polylines.Add(polyline);
                    }
                }
            }
        }

        /// <summary>
        /// Walks paragraphs and runs, adding text, paragraph and run origins into a run origin,
        /// with the run's LineGap subtracted from Y; for example text (1,2,0), paragraph (0,-1,0),
        /// run (3,0,0) and gap 0.5 give (4,0.5,0). Reference runs recurse into their local text at
        /// that origin, so nested references are drawn in place.
        /// </summary>
        private static void GetPolylinesOfText(IText text, Point3D textOrigin,
            Matrix transformToModel, IList<Point3D[]> polylines)
        {
            foreach (ITextParagraph paragraph in text.Paragraphs)
            {
                Point3D paragraphOrigin = new Point3D(textOrigin.X + paragraph.Origin.X,
                    textOrigin.Y + paragraph.Origin.Y, textOrigin.Z + paragraph.Origin.Z);

                foreach (ITextRun run in paragraph.Runs)
                {
                    // we don't support line breaks now
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    if (regularRun != null)
                    {
                        Point3D runOrigin = new Point3D(paragraphOrigin.X + regularRun.Origin.X,
                            paragraphOrigin.Y + regularRun.Origin.Y - regularRun.LineGap, paragraphOrigin.Z + regularRun.Origin.Z);

                        // if we have detected 'DimValuePrefix' then get polylist for text runs
                        IReferenceTextRun referenceRun = regularRun as IReferenceTextRun;
                        if (referenceRun != null)
                        {
                            GetPolylinesOfText(referenceRun.LocalText, runOrigin, transformToModel, polylines);
                        }
                        else
                        {
                            IList<Point3D[]> currentPolylines = CreatePolylineListForRegularTextRun(regularRun, runOrigin, transformToModel);
                            if (currentPolylines != null && currentPolylines.Count > 0)
                            {
                                foreach (Point3D[] polyline in currentPolylines)
                                    polylines.Add(polyline);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for null, empty or whitespace-only run text, which callers check before
        /// use; otherwise samples each outline curve the handler collected at low accuracy.
        /// </summary>
        private static IList<Point3D[]> CreatePolylineListForRegularTextRun(IRegularTextRun run, Point3D origin,
            Matrix transformToModel)
        {
            if(!string.IsNullOrWhiteSpace(run.Text))
            {
                IList<Point3D[]> polylines = new List<Point3D[]>();
                NoteOutlineHandler outlineHandler = new NoteOutlineHandler();
                RenderTextHelper.GetRegularTextRunOutline(run, origin, transformToModel, outlineHandler);

                foreach (ITrimmedCurve textCurve in outlineHandler)
                {
                    Point3D[] polyline = textCurve.GetPolyline(PolylineAccuracy.Low);

                    polylines.Add(polyline);
                }

                return polylines;
            }

            return null;
        }

        /// <summary>
        /// NOTE: It is assumed that datum is visible
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextOfDatumFeatureSymbol(IDatumFeatureSymbol dfSymbol, double unitScale)
        {
            // The label is always outlined; the presentation text is added only when IsTextVisible
            // is true, both in the symbol's transform.
            PmiPolylineList polylineList = new PmiPolylineList(8);

            List<Point3D[]> polylines = new List<Point3D[]>();

            GetPolylinesOfText(dfSymbol.Label, dfSymbol.Label.Origin, dfSymbol.TransformToModel, polylines);

            if (dfSymbol.Presentation.IsTextVisible)
            {
                GetPolylinesOfText(dfSymbol.Presentation.Text, dfSymbol.Presentation.Text.Origin,
                    dfSymbol.TransformToModel, polylines);
            }
            foreach (Point3D[] polyline in polylines)
            {
                PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
            }

            return polylineList;
        }

        /// <summary>
        /// Scans the dimension note's runs, collecting regular runs as a prefix. The first
        /// reference run to an EmbeddedDimensionTextReference ends the scan and returns the prefix
        /// plus that run; a reference of any other kind clears the prefix, and with no embedded
        /// reference the result is null.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextsOfDimension(INote dimNote, double unitScale)
        {
            IList<Pair<ITextRun, Point3D>> prefixTextRuns = new List<Pair<ITextRun, Point3D>>();

            Point3D textOrigin = dimNote.NoteText.Origin;
            foreach (ITextParagraph paragraph in dimNote.NoteText.Paragraphs)
            {
                Point3D paragraphOrigin = new Point3D(textOrigin.X + paragraph.Origin.X,
                    textOrigin.Y + paragraph.Origin.Y, textOrigin.Z + paragraph.Origin.Z);

                foreach (ITextRun run in paragraph.Runs)
                {
                    // we don't support line breaks now
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    // A run that is not regular gives null for both casts and is ignored.
                    IReferenceTextRun referenceRun = regularRun as IReferenceTextRun;
                    if (referenceRun != null)
                    {
                        Point3D runOrigin = new Point3D(paragraphOrigin.X + regularRun.Origin.X,
                          paragraphOrigin.Y + regularRun.Origin.Y - regularRun.LineGap, paragraphOrigin.Z + regularRun.Origin.Z);

                        if (referenceRun.TextReference is EmbeddedDimensionTextReference)
                            return CreatePolylineListForTextRuns(prefixTextRuns, referenceRun, runOrigin, unitScale);
                        else
                            prefixTextRuns.Clear();
                    }
                    else if (regularRun != null)
                    {
                        Point3D runOrigin = new Point3D(paragraphOrigin.X + regularRun.Origin.X,
                           paragraphOrigin.Y + regularRun.Origin.Y - regularRun.LineGap, paragraphOrigin.Z + regularRun.Origin.Z);
                        prefixTextRuns.Add(new Pair<ITextRun, Point3D>(regularRun, runOrigin));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Outlines welding symbol texts by changing the note for a while: NoteText is cycled
        /// through the symbol's texts with LockText on, then each weld handle's method and
        /// removable texts are shown, and finally the original text and lock state are put back.
        /// Returns null when no text can be found.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForTextsOfWeldingSymbol(IWeldingSymbol weldingSymbol, double unitScale)
        {
            IText originalNoteText = weldingSymbol.Note.NoteText;
            bool lockText = weldingSymbol.Note.LockText;

            // With no note text, the first non-null text that Walk.Over yields from the weld
            // dimension and tail handles becomes the starting text.
            if (weldingSymbol.Note.NoteText == null)
            {
                foreach (IWeldingSymbolTextElementHandle textHandle in
                    Walk.Over<IWeldingSymbolTextElementHandle>(weldingSymbol.WeldingSymbolPresentation.WeldDimensionHandles,
                    weldingSymbol.WeldingSymbolPresentation.TailHandles))
                {
                    if (textHandle.Text != null)
                    {
                        weldingSymbol.Note.NoteText = textHandle.Text;
                        break;
                    }
                }
            }

            // Nothing on the note has been changed yet when this returns null.
            if (weldingSymbol.Note.NoteText == null)
            {
                return null;
            }

            weldingSymbol.Note.LockText = true;
            // The starting text marks the end of the cycle: the loop ends only when
            // MoveToNextWeldingSymbolText comes back to this same object by reference.
            IText initialText = weldingSymbol.Note.NoteText;
            PmiPolylineList polylineList = new PmiPolylineList(8);
            do
            {
                // Whitespace-only texts are stepped past without being outlined.
                if (!string.IsNullOrWhiteSpace(weldingSymbol.Note.NoteText.SimpleString))
                {
                    INote note = weldingSymbol.Note;
                    ProjectionSource orthographicProjectionSource = new ProjectionSource();
                    orthographicProjectionSource.SourceObject = note;
                    orthographicProjectionSource.Direction = note.TransformToModel.DirZ;
                    RenderTextHelper.GetNoteOutline(note, orthographicProjectionSource);

                    foreach (ITrimmedCurve textCurve in orthographicProjectionSource.TrimmedCurves)
                    {
                        Point3D[] polyline = textCurve.GetPolyline(PolylineAccuracy.High);
                        PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
                    }
                }
                weldingSymbol.Note.MoveToNextWeldingSymbolText();
            } while (initialText != weldingSymbol.Note.NoteText);

            foreach (IWeldHandle weldHandle in weldingSymbol.WeldingSymbolPresentation.WeldHandles)
            {
                foreach (IText text in Walk.Over(weldHandle.Method, weldHandle.Removable))
                {
                    if (text != null)
                    {
                        // LockText is dropped only long enough to assign the new text, then set
                        // again before the outline is made.
                        weldingSymbol.Note.LockText = false;
                        weldingSymbol.Note.NoteText = text;
                        weldingSymbol.Note.LockText = true;

                        if (!string.IsNullOrWhiteSpace(weldingSymbol.Note.NoteText.SimpleString))
                        {
                            INote note = weldingSymbol.Note;
                            ProjectionSource orthographicProjectionSource = new ProjectionSource();
                            orthographicProjectionSource.SourceObject = note;
                            orthographicProjectionSource.Direction = note.TransformToModel.DirZ;
                            RenderTextHelper.GetNoteOutline(note, orthographicProjectionSource);

                            foreach (ITrimmedCurve textCurve in orthographicProjectionSource.TrimmedCurves)
                            {
                                Point3D[] polyline = textCurve.GetPolyline(PolylineAccuracy.High);
                                PmiAnnotationsExportHelper.AddPolyline(polylineList, polyline, unitScale);
                            }
                        }
                    }
                }
            }

            // The saved lock state and original text are put back so the note ends as it started.
            weldingSymbol.Note.LockText = lockText;
            weldingSymbol.Note.NoteText = originalNoteText;
            return polylineList;
        }

        /// <summary>
        /// Splits a composite note into PMI annotations: plain runs collect as a prefix, and each
        /// datum-symbol or geometric-tolerance reference run becomes its own annotation. The passed
        /// linkedPmiAnnotation, or else the first annotation made, is the anchor that later ones
        /// link to. nextId is taken for each new annotation and advanced through the ref.
        /// </summary>
        private static void ExportDatumSymbolAndGDTInCompositeNote(INote note, double unitScale, IPlane annPlane,
            AnnotationView annView,PmiAnnotation linkedPmiAnnotation, ref int nextId)
        {
            // Holds the last annotation made from a reference run; once set, later references take
            // the separate-note branch, and trailing text attaches to it.
            PmiAnnotation associatedPmiAnnotation = null;

            IList<Pair<ITextRun, Point3D>> prefixTextRuns = new List<Pair<ITextRun, Point3D>>();
            Point3D textOrigin = note.NoteText.Origin;
            IReferenceTextRun lastDetectedReferenceRun = null;
            Matrix noteTransformToModel = note.TransformToModel;
            // Links inside a composite note are geometrical with orthogonal projection.
            AssociativeType associativeType = AssociativeType.Geometrical;
            AssociativeProjectionMode associativeProjectionMode = AssociativeProjectionMode.OrthogonalProjection;
            foreach (ITextParagraph paragraph in note.NoteText.Paragraphs)
            {
                Point3D paragraphOrigin = new Point3D(textOrigin.X + paragraph.Origin.X,
                    textOrigin.Y + paragraph.Origin.Y, textOrigin.Z + paragraph.Origin.Z);

                foreach (ITextRun run in paragraph.Runs)
                {
                    ILineBreakTextRun lineBreakRun = run as ILineBreakTextRun;
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    IReferenceTextRun referenceRun = regularRun as IReferenceTextRun;
                    if (referenceRun != null)
                    {
                        Point3D runOrigin = new Point3D(paragraphOrigin.X + regularRun.Origin.X,
                          paragraphOrigin.Y + regularRun.Origin.Y - regularRun.LineGap, paragraphOrigin.Z + regularRun.Origin.Z);

                        if (referenceRun.TextReference is DatumSymbolTextReference ||
                            referenceRun.TextReference is GeometricToleranceTextReference)
                        {
                            PmiAnnotation currentPmiAnnotation = null;
                            PmiAnnotation associatedRunPmiAnnotation = null;
                            if (referenceRun.TextReference is DatumSymbolTextReference)
                            {
                                // First reference with no outside anchor: the prefix text becomes
                                // TextToInsertAtStart of the new annotation, and the outlines of
                                // prefix and run go onto it.
                                if (linkedPmiAnnotation == null && associatedPmiAnnotation == null)
                                {
                                    // The final argument is true only when no outside anchor was
                                    // passed in.
                                    currentPmiAnnotation = PmiAnnotationsExportHelper.CreateDatumSymbol(referenceRun, 
                                        runOrigin, nextId++, unitScale, annPlane, annView,
                                        linkedPmiAnnotation == null);
                                    if (currentPmiAnnotation != null)
                                    {
                                        currentPmiAnnotation.TextToInsertAtStart = PmiAnnotationsExportHelper.GetRTFString(prefixTextRuns);
                                        currentPmiAnnotation.AddPolylineList(
                                            CreatePolylineListForTextRuns(prefixTextRuns, referenceRun, runOrigin, unitScale));
                                    }
                                }
                                else
                                {
                                    // Otherwise the prefix gets a note annotation of its own and
                                    // the symbol is drawn alone; this uses two ids, so nextId 10
                                    // gives the note 10, the symbol 11 and leaves 12.
                                    associatedRunPmiAnnotation = PmiAnnotationsExportHelper.CreateNote(prefixTextRuns,
                                        nextId++, unitScale, annPlane, annView);
                                    if (associatedRunPmiAnnotation != null)
                                        associatedRunPmiAnnotation.AddPolylineList(
                                            CreatePolylineListForTextRuns(prefixTextRuns, noteTransformToModel, unitScale));
                                    currentPmiAnnotation = PmiAnnotationsExportHelper.CreateDatumSymbol(referenceRun,
                                        runOrigin, nextId++, unitScale, annPlane, annView,
                                        linkedPmiAnnotation == null);
                                    if (currentPmiAnnotation != null)
                                        currentPmiAnnotation.AddPolylineList(CreatePolylineListForTextRun(referenceRun,
                                            runOrigin, noteTransformToModel, unitScale));
                                }
                            }
                            else if (referenceRun.TextReference is GeometricToleranceTextReference)
                            {
                                if (linkedPmiAnnotation == null && associatedPmiAnnotation == null)
                                {
                                    currentPmiAnnotation = PmiAnnotationsExportHelper.CreateGeometricTolerance(referenceRun,
                                            runOrigin, nextId++, unitScale, annPlane, annView,
                                            linkedPmiAnnotation == null);
                                    if (currentPmiAnnotation != null)
                                    {
                                        currentPmiAnnotation.TextToInsertAtStart = PmiAnnotationsExportHelper.GetRTFString(prefixTextRuns);
                                        currentPmiAnnotation.AddPolylineList(
                                            CreatePolylineListForTextRuns(prefixTextRuns, referenceRun, runOrigin, unitScale));
                                    }
                                }
                                else
                                {
                                    associatedRunPmiAnnotation = PmiAnnotationsExportHelper.CreateNote(prefixTextRuns,
                                        nextId++, unitScale, annPlane, annView);
                                    if (associatedRunPmiAnnotation != null)
                                        associatedRunPmiAnnotation.AddPolylineList(
                                            CreatePolylineListForTextRuns(prefixTextRuns, noteTransformToModel, unitScale));
                                    currentPmiAnnotation =
                                        PmiAnnotationsExportHelper.CreateGeometricTolerance(referenceRun, runOrigin,
                                        nextId++, unitScale, annPlane, annView, linkedPmiAnnotation == null);
                                    if (currentPmiAnnotation != null)
                                        currentPmiAnnotation.AddPolylineList(CreatePolylineListForTextRun(referenceRun,
                                            runOrigin, noteTransformToModel, unitScale));
                                }
                            }

                            // The first annotation made becomes the anchor when none was passed
                            // in.
                            if (linkedPmiAnnotation == null)
                            {
                                linkedPmiAnnotation = currentPmiAnnotation;
                            }

                            if (linkedPmiAnnotation != null)
                            {
                                // Every annotation other than the anchor links to it, and the
                                // anchor gets no link to itself.
                                if (associatedRunPmiAnnotation != null &&
                                    associatedRunPmiAnnotation != linkedPmiAnnotation)
                                {
                                    PmiAssociativeLink link = new PmiAssociativeLink(linkedPmiAnnotation.Id,
                                        associativeType, associativeProjectionMode);
                                    associatedRunPmiAnnotation.AssociativeLinks.Add(link);
                                }
                                if (currentPmiAnnotation != null &&
                                    currentPmiAnnotation != linkedPmiAnnotation)
                                {
                                    PmiAssociativeLink link = new PmiAssociativeLink(linkedPmiAnnotation.Id,
                                        associativeType, associativeProjectionMode);
                                    currentPmiAnnotation.AssociativeLinks.Add(link);
                                }
                            }

                            // A null result keeps the previous reference run and annotation as the
                            // target for trailing text.
                            if (currentPmiAnnotation != null)
                            {
                                lastDetectedReferenceRun = referenceRun;
                                associatedPmiAnnotation = currentPmiAnnotation;
                            }
                        }
                        // The prefix is cleared after every reference run, including references of
                        // other kinds, whose preceding text is not exported.
                        prefixTextRuns.Clear();
                    }
                    else if (regularRun != null)
                    {
                        Point3D runOrigin = new Point3D(paragraphOrigin.X + regularRun.Origin.X,
                           paragraphOrigin.Y + regularRun.Origin.Y - regularRun.LineGap, paragraphOrigin.Z + regularRun.Origin.Z);
                        prefixTextRuns.Add(new Pair<ITextRun, Point3D>(regularRun, runOrigin));
                    }
                    else if (lineBreakRun != null && lineBreakRun.Permanent)
                    {
                        // Only permanent line breaks join the prefix; their origin is not read by
                        // GetPolylinesOfTextRuns, which skips runs that are not regular.
                        prefixTextRuns.Add(new Pair<ITextRun, Point3D>(lineBreakRun, Point3D.Origin));
                    }
                }
            }

            // Text after the last reference becomes TextToInsertAtEnd of the last annotation, with
            // only the prefix runs drawn since the origin passed is null.
            if (!prefixTextRuns.IsEmpty() && associatedPmiAnnotation != null)
            {
                associatedPmiAnnotation.TextToInsertAtEnd = PmiAnnotationsExportHelper.GetRTFString(prefixTextRuns);
                associatedPmiAnnotation.AddPolylineList(
                    CreatePolylineListForTextRuns(prefixTextRuns, lastDetectedReferenceRun, null, unitScale));
            }
        }

        /// <summary>
        /// Builds one PMI XML file for a master part. Datum features go into a world view; each
        /// master datum plane gets a view of its notes, finishes, targets, frames, dimensions,
        /// welds, leaders, polylines, symbols and blocks. Then links among frames, dimensions and
        /// datum symbols are added, followed by reference axes, coordinate systems, bare datum
        /// planes, custom properties and material.
        /// </summary>
        private static void ExportPMIAnnotations(IPart masterPart, bool isRootPart, string fileName, string exportUnits)
        {
            IUnits units = DocumentUnitHelper.GetUnits(masterPart);
            PmiExporter pmiExporter = new PmiExporter(exportUnits);
            // Converts document lengths into export units, so an exporter scale of 1000 and a
            // length factor of 10 give 100; only the feature control frame helpers receive it,
            // while the others receive unitScale.
            double lengthScale = pmiExporter.UnitScale / units.LengthFactor;
            double unitScale = pmiExporter.UnitScale;
            AnnotationSet annotationSet = new AnnotationSet();
            Set<IBlock> exportedWidgetBlocks = new Set<IBlock>();
            Document doc = masterPart.Context.Document as Document;
            // Ids for composite-note and framework annotations start at the document's NextId and
            // advance only in this local variable.
            int nextId = doc.NextId;
            // The world view gathers datum features and is added to the set only if it receives
            // any.
            AnnotationView view = PmiAnnotationsExportHelper.CreateAnnotationView(Frame.World, pmiExporter.UnitScale);

            // Datum-Datumplane 
            foreach (IDatumFeature datumFeature in masterPart.WalkChildren<IDatumFeature>())
            {
                PmiAnnotationsExportHelper.CreateDatumFeature(Occurrence.GetMaster<IDatumFeature>(datumFeature), unitScale, view);
            }
            if (view.Count > 0)
            {
                annotationSet.Add(view);
            }

            // These maps record the annotation made for each frame, dimension and datum feature
            // symbol so that the link pass after the datum loop can find them.
            IDictionary<IFeatureControlFrameSymbol, PmiAnnotation> fcfSymbolToPmiAnnotation =
                new Dictionary<IFeatureControlFrameSymbol, PmiAnnotation>();
            IDictionary<IDimensionPresentation, PmiAnnotation> dimPresentationToPmiAnnotation =
                new Dictionary<IDimensionPresentation, PmiAnnotation>();
            IDictionary<IDatumFeatureSymbol, PmiAnnotation> dfSymbolToPmiAnnotation =
                new Dictionary<IDatumFeatureSymbol, PmiAnnotation>();

            // Pattern Ids can't be equal for different patterns
            IDictionary<IPattern, Pmi.Pattern> patternDictionary = new Dictionary<IPattern, Pmi.Pattern>();
            // Each pattern is converted once, and the dictionary is handed to the feature control
            // frame helper.
            foreach (IPattern pattern in masterPart.WalkChildren<IPattern>())
            {
                if (!patternDictionary.ContainsKey(pattern))
                {
                    Pmi.Pattern patternForExport = PmiAnnotationsExportHelper.CreatePmiPattern(pattern);
                    patternDictionary.Add(pattern, patternForExport);
                }
            }

            foreach (IDatum datum in masterPart.WalkChildren<IDatum>())
            {
                // Only master datums of plane type are processed, so occurrences of the same datum
                // do not yield extra views.
                if (ReferenceEquals(Occurrence.GetMaster<IDatum>(datum), datum) && ((IDatumPlanarBase)datum).Type == DatumType.Plane)
                {
                    bool isVisbile = true;
                    bool isHidden = true;

                    // get datum visibility flag
                    _pmiVisibilityDelegate?.Invoke(datum, out isVisbile, out isHidden);

                    string datumName = datum.GetName(true);

                    // This is actually a local plane (annView.Plane is always WCS)
                    IPlane annPlane = ((IPlanarEvaluation)datum).Plane;
                    // Each plane gets its own view from the plane's frame, name and visibility
                    // flags, added to the set only if it ends up with content.
                    AnnotationView annView = PmiAnnotationsExportHelper.CreateAnnotationView(annPlane.Frame, unitScale, datumName, isVisbile, isHidden);
                    foreach (INote note in datum.GetChildren<INote>())
                    {
                        // Composite notes are split into separate datum and tolerance annotations
                        // with no outside anchor.
                        if (PmiAnnotationsExportHelper.IsCompositeNote(note))
                        {
                            ExportDatumSymbolAndGDTInCompositeNote(note, unitScale, annPlane,annView, null, ref nextId);
                        }
                        else
                        {
                            PmiAnnotation pmiAnnotation = null;
                            // Datum symbol is tested first, then geometric tolerance; any other
                            // note becomes a plain note annotation.
                            if (note.IsDatumSymbol)
                            {
                                pmiAnnotation = PmiAnnotationsExportHelper.CreateDatumSymbol(note, unitScale, annPlane, annView);
                                if (pmiAnnotation != null)
                                {
                                    pmiAnnotation.AddPolylineList(CreatePolylineListForNotes(new INote[]{note}, unitScale));
                                }
                            }
                            else if (note.IsGeometricTolerance)
                            {
                                pmiAnnotation = PmiAnnotationsExportHelper.CreateGeometricTolerance(note, unitScale, annPlane, annView);
                                if (pmiAnnotation != null)
                                {
                                    pmiAnnotation.AddPolylineList(CreatePolylineListForNotes(new INote[] { note }, unitScale));
                                }
                            }
                            else
                            {
                                pmiAnnotation = PmiAnnotationsExportHelper.CreateNote(note, unitScale, annPlane, annView);
                                if (pmiAnnotation != null)
                                {
                                    pmiAnnotation.AddPolylineList(CreatePolylineListForNotes(new INote[] { note }, unitScale));
                                }
                            }
                        }
                    }

                    // Surface Finish
                    foreach (ISurfaceFinish surfaceFinish in datum.GetChildren<ISurfaceFinish>())
                    {
                        PmiAnnotation pmiSurfaceFinish = PmiAnnotationsExportHelper.CreateSurfaceFinish(surfaceFinish, unitScale, annPlane, annView);
                        if (pmiSurfaceFinish != null)
                        {
                            pmiSurfaceFinish.AddPolylineList(CreatePolylineListForTextsOfSurfaceFinish(
                                surfaceFinish, unitScale));
                        }
                    }

                    // Datum Target Before 2012
                    foreach (IDatumCallout datumCallout in datum.GetChildren<IDatumCallout>())
                    {
                        PmiAnnotation datumTarget = PmiAnnotationsExportHelper.CreateDatumTarget(datumCallout, unitScale, annPlane, annView);
                        if (datumTarget != null)
                        {
                            // The two notes at index 0 of the callout, one for each bool value,
                            // are outlined together as the target's text.
                            ICollection<INote> notesOfDatumTarget = CollectionHelper.Create(new INote[] {
                                datumCallout.GetNote(new Pair<int, bool>(0, true)),
                                datumCallout.GetNote(new Pair<int, bool>(0, false)) });
                            datumTarget.AddPolylineList(CreatePolylineListForNotes(notesOfDatumTarget, unitScale));
                        }

                        // Datum Target Start/Point With Leader, IDatumTargetPointHandle, IDatumTargetCircleHandle, IDatumTargetLineHandle
                        foreach (ILeader leader in datumCallout.GetChildren<ILeader>())
                        {
                            // Each valid target point, circle or line makes its own annotation in
                            // annotationSet and the datum target links to it; if one determinant
                            // matched several kinds, the last match wins.
                            foreach (IEvaluation determinant in leader.EndTerminator.Determinants)
                            {
                                PmiAnnotation associativePmiAnnotation = null;
                                AssociativeType associativeType = AssociativeType.Geometrical;
                                AssociativeProjectionMode associativeProjectionMode = AssociativeProjectionMode.OrthogonalProjection;

                                IDatumTargetPoint datumTargetPoint = determinant as IDatumTargetPoint;
                                if (datumTargetPoint != null && datumTargetPoint.IsValid)
                                {
                                    // Only the point case also uses the callout's
                                    // TransformToModelScale.
                                    associativePmiAnnotation = PmiAnnotationsExportHelper.CreateDatumTargetPoint(datumTargetPoint,
                                        datumCallout.TransformToModelScale, unitScale, annotationSet);
                                }

                                IDatumTargetCircle datumTargetCircle = determinant as IDatumTargetCircle;
                                if (datumTargetCircle != null && datumTargetCircle.IsValid)
                                {
                                    associativePmiAnnotation = PmiAnnotationsExportHelper.CreateDatumTargetCircle(datumTargetCircle,
                                        unitScale, annotationSet);
                                }

                                IDatumTargetLine datumTargetLine = determinant as IDatumTargetLine;
                                if (datumTargetLine != null && datumTargetLine.IsValid)
                                {
                                    associativePmiAnnotation = PmiAnnotationsExportHelper.CreateDatumTargetLine(datumTargetLine,
                                        unitScale, annotationSet);
                                }

                                if (associativePmiAnnotation != null)
                                {
                                    PmiAssociativeLink link = new PmiAssociativeLink(associativePmiAnnotation.Id,
                                        associativeType, associativeProjectionMode);
                                    datumTarget.AssociativeLinks.Add(link);
                                }
                            }
                        }
                    }

                    // Feature Control Frame
                    IList<IFeatureControlFrameSymbol> fcfSymbols = datum.GetChildren<IFeatureControlFrameSymbol>();
                    foreach (IFeatureControlFrameSymbol fcfSymbol in fcfSymbols)
                    {
                        PmiAnnotation pmiGeometricTolerance =
                            PmiAnnotationsExportHelper.CreateGeometricTolerance(fcfSymbol, lengthScale, unitScale, annPlane, annView, patternDictionary);
                        if (pmiGeometricTolerance != null)
                        {
                            pmiGeometricTolerance.AddPolylineList(CreatePolylineListForTextsOfSemanticGDT(fcfSymbol, unitScale));
                            // Recorded for the dimension and slave links made after all datums are
                            // done.
                            fcfSymbolToPmiAnnotation.Add(fcfSymbol, pmiGeometricTolerance);

                            AssociativeType associativeType = AssociativeType.Geometrical;
                            AssociativeProjectionMode associativeProjectionMode = AssociativeProjectionMode.OrthogonalProjection;

                            // Each framework annotation links back to the main tolerance, and
                            // nextId advances for each one made.
                            foreach (PmiAnnotation pmiFeatureRelatingToleranceZoneFramework in
                                PmiAnnotationsExportHelper.CreateGeometricToleranceForFeatureRelatingToleranceZoneFramework(fcfSymbol,
                                    lengthScale, unitScale, annPlane, annView, ref nextId))
                            {
                                PmiAssociativeLink link = new PmiAssociativeLink(pmiGeometricTolerance.Id,
                                    associativeType, associativeProjectionMode);
                                pmiFeatureRelatingToleranceZoneFramework.AssociativeLinks.Add(link);
                            }
                        }
                    }

                    // Dimension
                    foreach (IDimensionPresentation dimPresentation in datum.GetChildren<IDimensionPresentation>().Filter(
                        obj => obj.IsValid))
                    {
                        INote textNote = null;
                        // Only valid dimension presentations reach this point; textNote comes back
                        // as the note carrying the dimension text, or null when there is none.
                        PmiAnnotation pmiDimension = PmiAnnotationsExportHelper.CreateDimension(dimPresentation,
                            unitScale, annPlane, annView, out textNote);
                        if (pmiDimension != null)
                        {
                            dimPresentationToPmiAnnotation.Add(dimPresentation, pmiDimension);
                            if (textNote == null)
                            {
                                // With no text note the dimension is marked to drop its text.
                                pmiDimension.RemoveText = true;
                            }
                            else if (PmiAnnotationsExportHelper.IsCompositeNote(textNote))
                            {
                                // A composite text note yields datum and tolerance annotations
                                // anchored to the dimension, and the dimension itself gets the
                                // outline up to its embedded value.
                                ExportDatumSymbolAndGDTInCompositeNote(textNote, unitScale, annPlane, annView, pmiDimension, ref nextId);
                                pmiDimension.AddPolylineList(CreatePolylineListForTextsOfDimension(textNote, unitScale));
                            }
                            else
                            {
                                pmiDimension.AddPolylineList(CreatePolylineListForNotes(new INote[] { textNote }, unitScale));
                            }

                            AssociativeType associativeType = AssociativeType.Semantic;
                            AssociativeProjectionMode associativeProjectionMode = AssociativeProjectionMode.Dimension;

                            // Other notes of the dimension become datum symbols or tolerances
                            // linked semantically to it, and plain notes among them produce
                            // nothing.
                            foreach (INote note in dimPresentation.Notes)
                            {
                                if (ReferenceEquals(note, textNote)) 
                                {
                                    continue;
                                }

                                PmiAnnotation currentNoteAnnotation = null;
 
                                if (note.IsDatumSymbol)
                                {
                                    currentNoteAnnotation = PmiAnnotationsExportHelper.CreateDatumSymbol(note,
                                                        unitScale, annPlane, annView);
                                    if(currentNoteAnnotation != null)
                                    {
                                        currentNoteAnnotation.AddPolylineList(CreatePolylineListForNotes(new INote[]{note}, unitScale));                                        
                                    }
                                }
                                else if (note.IsGeometricTolerance)
                                {
                                    currentNoteAnnotation = PmiAnnotationsExportHelper.CreateGeometricTolerance(
                                                           note, unitScale, annPlane, annView);
                                    if (currentNoteAnnotation != null)
                                    {
                                        currentNoteAnnotation.AddPolylineList(CreatePolylineListForNotes(new INote[] { note }, unitScale));
                                    }
                                }

                                if (currentNoteAnnotation != null)
                                {
                                    PmiAssociativeLink link = new PmiAssociativeLink(pmiDimension.Id,
                                        associativeType, associativeProjectionMode);
                                    currentNoteAnnotation.AssociativeLinks.Add(link);

                                    // Annotations with no entities of their own take the
                                    // dimension's entity ids.
                                    if (currentNoteAnnotation.EntitiesIds.Count == 0)
                                    {
                                        currentNoteAnnotation.EntitiesIds.AddRange(pmiDimension.EntitiesIds);
                                    }
                                }
                            }

                            // Datum feature symbols tied to this dimension are made here; a symbol
                            // tied to an invalid dimension is therefore never exported, and those
                            // with no dimension are handled further below.
                            foreach (IDatumFeatureSymbol dfSymbol in datum.GetChildren<IDatumFeatureSymbol>())
                            {
                                if (dfSymbol.DimensionPresentation != dimPresentation)
                                    continue;
                                PmiAnnotation pmiDatumFeatureSymbol =
                                    PmiAnnotationsExportHelper.CreateDatumFeatureSymbol(dfSymbol, unitScale,
                                    annPlane, annView);
                                if (pmiDatumFeatureSymbol != null)
                                {
                                    dfSymbolToPmiAnnotation.Add(dfSymbol, pmiDatumFeatureSymbol);
                                    pmiDatumFeatureSymbol.AddPolylineList(
                                        CreatePolylineListForTextOfDatumFeatureSymbol(dfSymbol, unitScale));
                                    PmiAssociativeLink link = new PmiAssociativeLink(pmiDimension.Id,
                                        associativeType, associativeProjectionMode);
                                    pmiDatumFeatureSymbol.AssociativeLinks.Add(link);
                                }
                            }
                        }
                    }

                    // Welding Symbols
                    foreach (IWeldingSymbol weldingSymbol in datum.GetChildren<IWeldingSymbol>())
                    {
                        PmiAnnotation pmiWeldingSymbol =
                            PmiAnnotationsExportHelper.CreateWeldingSymbol(weldingSymbol, unitScale, annPlane, annView);
                        if (pmiWeldingSymbol != null)
                        {
                            pmiWeldingSymbol.AddPolylineList(CreatePolylineListForTextsOfWeldingSymbol(
                                weldingSymbol, unitScale));
                        }
                    }

                    // Free leaders and polyline PMI are created on the view, with no reference
                    // kept for links.
                    foreach (ILeader leader in datum.GetChildren<ILeader>())
                    {
                        PmiAnnotationsExportHelper.CreateFreeLeader(leader, unitScale, annPlane, annView);
                    }

                    foreach (IPolylinesPMI polylinesPMI in datum.GetChildren<IPolylinesPMI>())
                    {
                        PmiAnnotationsExportHelper.CreatePolylinePMI(polylinesPMI, unitScale, annView);
                    }

                    // no Dimensions
                    // Datum feature symbol with reference dimension only
                    foreach (IDatumFeatureSymbol dfSymbol in datum.GetChildren<IDatumFeatureSymbol>().Filter(obj => obj.DimensionPresentation == null))
                    {
                        PmiAnnotation pmiDatumFeatureSymbol = PmiAnnotationsExportHelper.CreateDatumFeatureSymbol(dfSymbol,
                            unitScale, annPlane, annView);
                        if (pmiDatumFeatureSymbol != null)
                        {
                            dfSymbolToPmiAnnotation.Add(dfSymbol, pmiDatumFeatureSymbol);
                            pmiDatumFeatureSymbol.AddPolylineList(CreatePolylineListForTextOfDatumFeatureSymbol(dfSymbol, unitScale));
                        }
                    }

                    // Block Instances
                    foreach (IBlockInstance blockInstance in datum.GetChildren<IBlockInstance>())
                    {
                        PmiAnnotation pmiBlockInstance = PmiAnnotationsExportHelper.CreateBlockInstance(blockInstance,
                            unitScale, annPlane, annView, exportedWidgetBlocks);
                        if (pmiBlockInstance != null)
                        {
                            pmiBlockInstance.AddPolylineList(CreatePolylineListForTextsOfBlockInstance(blockInstance, unitScale));
                        }
                    }

                    if (annView.Count > 0)
                    {
                        annotationSet.Add(annView);
                    }
                }
            }

            // The annotation set goes to the exporter only when some view had content.
            if (annotationSet.Count > 0)
            {
                pmiExporter.Add(annotationSet);
            }

            // feature control frames link
            foreach (KeyValuePair<IFeatureControlFrameSymbol, PmiAnnotation> pair in fcfSymbolToPmiAnnotation)
            {
                // Link pass over every exported frame, run once all datums are done so targets on
                // any datum can be found.
                IFeatureControlFrameSymbol fcfSymbol = pair.Key;
                PmiAnnotation pmiFeatureControlFrame = pair.Value;

                // dimension link
                if (fcfSymbol.DimensionPresentation != null)
                {
                    PmiAnnotation associatedPmiDimension = null;
                    // The frame links to its dimension only when that dimension was exported on
                    // some datum.
                    if (dimPresentationToPmiAnnotation.TryGetValue(fcfSymbol.DimensionPresentation,
                        out associatedPmiDimension))
                    {
                        AssociativeType associativeType = AssociativeType.Semantic;
                        AssociativeProjectionMode associativeProjectionMode =
                            AssociativeProjectionMode.Dimension;
                        PmiAssociativeLink link = new PmiAssociativeLink(associatedPmiDimension.Id,
                            associativeType, associativeProjectionMode);
                        pmiFeatureControlFrame.AssociativeLinks.Add(link);
                    }
                }

                // 1 FCF -> n FCF, 1 FCF -> n Datum Symbol links
                foreach (IAnnotation slave in fcfSymbol.Slaves)
                {
                    // The link direction depends on the slave: a slave frame links to the master
                    // frame, while the master frame links to a slave datum symbol.
                    if (slave is IFeatureControlFrameSymbol)
                    {
                        PmiAnnotation associatedPIFeatureControlFrame = null;
                        if (fcfSymbolToPmiAnnotation.TryGetValue(slave as IFeatureControlFrameSymbol,
                            out associatedPIFeatureControlFrame))
                        {
                            AssociativeType associativeType = AssociativeType.Geometrical;
                            AssociativeProjectionMode associativeProjectionMode =
                                AssociativeProjectionMode.Direct;
                            PmiAssociativeLink link = new PmiAssociativeLink(pmiFeatureControlFrame.Id,
                                associativeType, associativeProjectionMode);
                            associatedPIFeatureControlFrame.AssociativeLinks.Add(link);
                        }
                    }
                    else if (slave is IDatumFeatureSymbol)
                    {
                        PmiAnnotation associatedPmiDatumSymbol = null;
                        if (dfSymbolToPmiAnnotation.TryGetValue(slave as IDatumFeatureSymbol,
                            out associatedPmiDatumSymbol))
                        {
                            AssociativeType associativeType = AssociativeType.Geometrical;
                            AssociativeProjectionMode associativeProjectionMode =
                                AssociativeProjectionMode.Direct;
                            PmiAssociativeLink link = new PmiAssociativeLink(associatedPmiDatumSymbol.Id,
                                associativeType, associativeProjectionMode);
                            pmiFeatureControlFrame.AssociativeLinks.Add(link);
                        }
                    }
                }
            }

            // Reference geometry reads display data from the active window's view, so this step
            // needs an active host window.
            GraphicsScene window = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView;
            // datum lines
            foreach (IDatumLine datumLine in masterPart.WalkChildren<IDatumLine>())
            {
                // Datum lines with no display are skipped.
                DatumLineDisplay datumLineDisplay = window.DemandDatumDisplay(datumLine);
                if (datumLineDisplay != null)
                {
                    bool isVisbile = true;
                    bool isHidden = true;
                    _pmiVisibilityDelegate?.Invoke(datumLine, out isVisbile, out isHidden);

                    // End points are multiplied by unitScale into export units.
                    double[] start = { unitScale * datumLineDisplay.TrimmedCurve.StartPoint.X,
                                         unitScale * datumLineDisplay.TrimmedCurve.StartPoint.Y,
                                         unitScale * datumLineDisplay.TrimmedCurve.StartPoint.Z };
                    double[] end = { unitScale * datumLineDisplay.TrimmedCurve.EndPoint.X,
                                         unitScale * datumLineDisplay.TrimmedCurve.EndPoint.Y,
                                         unitScale * datumLineDisplay.TrimmedCurve.EndPoint.Z };
                    // The third argument is the negation of IsVisible, next to the two flags from
                    // the delegate.
                    PmiReferenceAxis pmiReferenceAxis = new PmiReferenceAxis(datumLine.Id.Value,
                        datumLine.GetName(true), !datumLine.IsVisible(), start, end, isVisbile, isHidden);
                    pmiExporter.AddReferenceGeometry(pmiReferenceAxis);
                }
            }
            // coordinate systems
            foreach (ICoordinateSystem coordinateSystem in masterPart.WalkChildren<ICoordinateSystem>())
            {
                if (!coordinateSystem.IsImplicit)
                {
                    bool isVisbile = true;
                    bool isHidden = true;
                    _pmiVisibilityDelegate?.Invoke(coordinateSystem, out isVisbile, out isHidden);

                    double[] origin = { unitScale * coordinateSystem.Origin.X,
                                        unitScale * coordinateSystem.Origin.Y,
                                        unitScale * coordinateSystem.Origin.Z };
                    // Direction vectors are scaled by unitScale as well as the origin.
                    double[] dirX = { unitScale * coordinateSystem.DirX.X,
                                        unitScale * coordinateSystem.DirX.Y,
                                        unitScale * coordinateSystem.DirX.Z };
                    double[] dirY = { unitScale * coordinateSystem.DirY.X,
                                        unitScale * coordinateSystem.DirY.Y,
                                        unitScale * coordinateSystem.DirY.Z };
                    PmiCoordinateSystem pmiReferenceAxis = new PmiCoordinateSystem(coordinateSystem.Id.Value,
                        coordinateSystem.GetName(true), !coordinateSystem.IsVisible(), origin, dirX, dirY, isVisbile, isHidden);
                    pmiExporter.AddReferenceGeometry(pmiReferenceAxis);
                }
            }
            // datum planes
            foreach (IDatum datum in masterPart.WalkChildren<IDatum>())
            {
                // Datum planes become reference planes only when they are plane-type masters with
                // no annotations and no dimensions, which is the case the annotation views above
                // did not cover.
                if (ReferenceEquals(Occurrence.GetMaster<IDatum>(datum), datum) && ((IDatumPlanarBase)datum).Type == DatumType.Plane &&
                    datum.GetChildren<IAnnotation>().Count == 0 &&
                    datum.GetChildren<IDimension>().Count == 0)
                {
                    Point3D[] corners = window.DemandDatumDisplay((IDatumPlanarBase)datum).GetCornerPoints(window, Matrix.Identity);
                    // Only an outline of exactly four corners is written.
                    if (corners.Length == 4)
                    {
                        bool isVisbile = true;
                        bool isHidden = true;
                        _pmiVisibilityDelegate?.Invoke(datum, out isVisbile, out isHidden);

                        double[] area0 = { unitScale * corners[0].X,
                                        unitScale * corners[0].Y,
                                        unitScale * corners[0].Z };
                        double[] area1 = { unitScale * corners[1].X,
                                        unitScale * corners[1].Y,
                                        unitScale * corners[1].Z };
                        double[] area2 = { unitScale * corners[2].X,
                                        unitScale * corners[2].Y,
                                        unitScale * corners[2].Z };
                        double[] area3 = { unitScale * corners[3].X,
                                        unitScale * corners[3].Y,
                                        unitScale * corners[3].Z };
                        PmiReferencePlane pmiReferencePlane = new PmiReferencePlane(datum.Id.Value,
                            datum.GetName(true), !datum.IsVisible(), area0, area1, area2, area3, isVisbile, isHidden);
                        pmiExporter.AddReferenceGeometry(pmiReferencePlane);
                    }
                }
            }

            // The root part writes the document's custom properties; any other part writes its
            // component properties.
            if (isRootPart)
            {
                // Custom Properties
                PmiAnnotationsExportHelper.ExportCustomDocumentProperties(doc, pmiExporter);
            }
            else
            {
                // Custom Properties
                PmiAnnotationsExportHelper.ExportCustomComponentProperties(masterPart, pmiExporter);
            }

            // Custom Material
            PmiAnnotationsExportHelper.ExportCustomMaterial(masterPart, pmiExporter);

            // The file name comes from PmiExporter.MakePmiXmlFileName applied to the base path
            // chosen by ExportPMI.
            string outputFileName = PmiExporter.MakePmiXmlFileName(fileName);
            pmiExporter.Save(outputFileName);
        }

        /// <summary>
        /// Fills a component element from its part: prepares lightweight geometry, adds bodies and
        /// meshes, adds the part's body count to bodyCount and takes the element color from the
        /// first body. A null part changes nothing.
        /// </summary>
        private static void AddNomBodiesToComponentElement(TranUtil.DataArray partElement, IPart part,
            FileTypes fileType, ref int bodyCount, ref IList<INominalBody> skippedBodies)
        {
            if (part == null)
                return;

            // Repeated for each component part, so its patterns and text are prepared before its
            // bodies are read.
            ApplyLightWeightGeometry(part, fileType);

            AddNomBodyAndMeshToElement(partElement, part, ref skippedBodies);

            int bodies = part.Bodies.Count;
            // Lightweight bodies are in part.Bodies and so are counted here, which lets the
            // all-skipped test compare bodyCount with skippedBodies.
            if (bodies == 0)
                return;

            // increment body count
            bodyCount = bodyCount + bodies;

            Color elementColor;
            if (TryGetElementColor(part.Bodies, out elementColor))
            {
                partElement.DiffuseColor = elementColor;
            }
        }

        /// <summary>
        /// Adds the part's non-lightweight bodies to the element, converting SubD bodies to CAD
        /// first, and records lightweight ones in skippedBodies as their occurrence on the
        /// element's path. It also adds every mesh and the frames of non-default coordinate
        /// systems.
        /// </summary>
        private static void AddNomBodyAndMeshToElement(TranUtil.DataArray element, IPart part, ref IList<INominalBody> skippedBodies)
        {
            foreach (INominalBody body in part.Bodies)
            {
                if (!body.IsLightweight)
                {
                    // For SubD bodies we convert them into CAD cubic patch bodies
                    if (((IBodyForm)body.Form).Body is ISubDivBody)
                    {
                        INominalBody cadBody = null;
                        // A SubD body whose conversion fails is left out and is not recorded as
                        // skipped.
                        if (SubDivHelper.ConvertSubDBodyToCAD(body, out cadBody, false))
                            AddNomBodyToElement(element, cadBody);
                    }
                    else
                        AddNomBodyToElement(element, body);
                }
                else
                {
                    // The occurrence on the element's path is recorded, so one master body skipped
                    // in two components is listed twice.
                    INominalBody occurrenceSkippedBody = Occurrence.GetEquivalentOccurrence<INominalBody, IInstance>(element.Path, body);
                    skippedBodies.Add(occurrenceSkippedBody);
                }
            }
            // Meshes are added whatever their visibility; hidden ones are removed later in the
            // layer pass when hidden export is off.
            foreach (var nomMesh in part.Meshes)
            {
                element.NomMeshes.Add(nomMesh);
            }
            //add datum sources (default datum sources are hidden and all other datum sources should be visible)
            foreach (IFrame frame in part.GetChildren<ICoordinateSystem>().Where(csys => !csys.IsDefault).
                Select(csys => csys.Frame))
            {
                // Each frame is added with a null label.
                element.PartGeometryContainer.WcsFrames.Add(new KeyValuePair<IFrame, string>(frame, null));
            }
        }

        /// <summary>
        /// Adds one body to the element and copies its display color and fill style onto the
        /// modeler body and its faces, where the translators read them.
        /// </summary>
        private static void AddNomBodyToElement(TranUtil.DataArray element, INominalBody nomBody)
        {
            element.NomBodies.Add(nomBody);
            Color nomBodyColor = nomBody.GetColor(null);
            // ToArgb puts alpha in the top byte; masking with 0xffffff keeps red, green and blue,
            // so opaque red 0xFFFF0000 becomes 0xFF0000.
            int intColor = nomBodyColor.ToArgb();
            ISolidBody modelerBody = ((IBodyForm)nomBody.Form).Body;

            ((IBodyInternal)modelerBody).RGB = intColor & 0xffffff;

            // Set each CAD face's color from the nominal body
            foreach (INominalFace face in nomBody.Faces)
            {
                IFace modelerFace = ((IDesignFace)face).ModelerFace;
                IFaceColor faceColor;

                // A face with its own face color uses it; otherwise the Parasolid modeler gets the
                // body color and other modelers get -1.
                if (FaceColor.TryGetFaceColor(face, out faceColor))
                {
                    modelerFace.RGB = faceColor.Color.ToArgb() & 0xffffff;
                }
                else if (DefaultModeler.IsParasolid)
                {
                    modelerFace.RGB = intColor & 0xffffff;
                }
                else
                {
                    modelerFace.RGB = -1;
                }
            }
            FillStyle fillStyle = nomBody.GetFillStyle(null);
            // Transparent fill gives a fixed 0.45; hidden wireframe with alpha below 255 gives 1
            // minus alpha over 255, so alpha 153 gives 0.4; any other style is set opaque.
            if (fillStyle == FillStyle.Transparent)
            {
                // assign darker value if body is transparent
                ((IBodyInternal)modelerBody).Transparency = .45;
            }
            else if (fillStyle == FillStyle.HiddenWireframe && nomBodyColor.A != 255)
            {
                ((IBodyInternal)modelerBody).Transparency = 1.0 - nomBodyColor.A / 255.0;
            }
            else
            {
                ((IBodyInternal)modelerBody).Transparency = 0.0;
            }
        }

        /// <summary>
        /// Writes the body's caption as a Name attribute on its modeler body; the TryGetName result
        /// is not checked, only captionName is tested before writing.
        /// </summary>
        private static void AttachNameAttributeToModelerBody(INominalBody nomBody)
        {
            string captionName;
            nomBody.TryGetName(out captionName);
            if (captionName != string.Empty)
            {
                ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.Name, captionName);
            }
        }

        /// <summary>
        /// Prepares every nominal body of every element and adds its modeler body to the element's
        /// geometry container, which the translators export. The first flag writes the custom Id
        /// attribute and then either PName attributes or face and edge ids, chosen by the third
        /// flag; the second flag writes the body name attribute.
        /// </summary>
        private static void UpdateDataArray(List<TranUtil.DataArray> data, IModel model, bool exportIdAttributes, bool exportBodyNameAttributes, bool exportPNameAttributes)
        {
            for (int i = 0; i < data.Count; i++)
            {
                foreach (INominalBody nomBody in data[i].NomBodies)
                {
                    if (exportIdAttributes)
                    {
                        AttachCustomAttributesToModelerBody(nomBody, ReservedAttributeName.Id);
                        if (exportPNameAttributes)
                        {
                            // PName attributes are written with an empty prefix and the
                            // IdeasUnivDataset type, whatever format is being exported.
                            TranslatorHelper.AttachObjectIdsAsPNameAttributes(nomBody, "", FileTypes.IdeasUnivDataset);
                        }
                        else
                        {
                            AttachExportIdentifiers(nomBody);
                        }
                    }
                    // Bodies go into the container below whatever the flags are.
                    if (exportBodyNameAttributes)
                    {
                        AttachNameAttributeToModelerBody(nomBody);
                    }

                    // insert this into the element
                    data[i].PartGeometryContainer.Bodies.Add(((IBodyForm)nomBody.Form).Body);
                }
            }
        }

        /// <summary>
        /// Copies the named custom text attribute from the nominal body, each face and each edge
        /// onto the matching modeler objects; objects without one are left unchanged.
        /// </summary>
        private static void AttachCustomAttributesToModelerBody(INominalBody nomBody, string attributeName)
        {
            ISolidBody body = ((IBodyForm)nomBody.Form).Body;
            string attribute = GetCustomAttribute(nomBody, attributeName);
            if (attribute != null)
            {
                body.SetAttribute(AttributeType.CustomAttribute, attribute);
            }
            foreach (INominalFace nominalFace in nomBody.Faces)
            {
                attribute = GetCustomAttribute(nominalFace, attributeName);
                if (attribute != null)
                {
                    ((IDesignFace)nominalFace).ModelerFace.SetAttribute(AttributeType.CustomAttribute, attribute);
                }
            }
            foreach (INominalEdge nominalEdge in nomBody.Edges)
            {
                attribute = GetCustomAttribute(nominalEdge, attributeName);
                if (attribute != null)
                {
                    ((IDesignEdge)nominalEdge).ModelerEdge.SetAttribute(AttributeType.CustomAttribute, attribute);
                }
            }
        }

        /// <summary>
        /// Bodies with no faces get no identifiers; otherwise face ids and then edge ids are
        /// attached as name attributes.
        /// </summary>
        private static void AttachExportIdentifiers(INominalBody nomBody)
        {
            if (((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).Faces.Count == 0)
                return;
            AttributeHelper.AttachFaceObjectIDsAsNameAttributes(nomBody);
            AttributeHelper.AttachEdgeObjectIDsAsNameAttributes(nomBody);
        }

        /// <summary>
        /// ACIS never asks for unique names, Pdf2D always does, and every other type follows
        /// IncubatorOptions.ExportUniqueAssemblyGeometryPartNames.
        /// </summary>
        private static bool ShouldExportUniqueAssemblyGeometryPartNames(FileTypes type)
        {
            switch (type)
            {
                case FileTypes.ACIS:
                    return false;
                case FileTypes.Pdf2D:
                    return true;
                default:
                    return IncubatorOptions.ExportUniqueAssemblyGeometryPartNames;
            }
        }

        /// <summary>
        /// Before an export occurs, lightweight geometry has to be handled.
        /// </summary>
        /// <param name="part">The root part being exported.</param>
        /// <param name="fileType">The export file type.</param>
        public static void ApplyLightWeightGeometry(IPart part, FileTypes fileType)
        {
            // Handle Sheet Metal lightweights to be exported as a fully unfolded part
            if (part.Type == PartType.SheetMetalPart)
            {
                // For a sheet-metal part the cutout patterns are read from its folded part, and
                // each is cut into this unfolded part.
                IPart foldedPart = SheetMetalUnfoldInfo.GetUnfoldInfo(part).FoldedPart;
                if (foldedPart != null)
                {
                    foreach (IEvaluationPattern pattern in foldedPart.GetChildren<IEvaluationPattern>())
                    {
                        // if it is cutout pattern then convert it to regular pattern
                        if (pattern.CutoutPatternInfo != null && !ToggleCutoutPatternCommand.CutSheetMetalUnfoldedPart(part, pattern))
                        {
                            // A failed pattern is traced and reported as an error status, but the
                            // export continues.
                            string message = string.Format(Resources.FailedToExportException, pattern.GetName(true));
                            Trace.WriteLine(message);
                            Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Error);
                        }
                    }
                }
            }
            else
            {
                // Part pattern that is created with cutout option, need to be cutout before export
                foreach (IEvaluationPattern pattern in part.GetChildren<IEvaluationPattern>())
                {
                    // if it is cutout pattern then convert it to regular pattern
                    IPattern tmpPattern;
                    // Elsewhere each cutout pattern is turned into a regular pattern; the new
                    // pattern returned in tmpPattern is not used further.
                    if (pattern.CutoutPatternInfo != null && !ToggleCutoutPatternCommand.CutoutToRegular(null, pattern, out tmpPattern))
                    {
                        string message = string.Format(Resources.FailedToExportException, pattern.GetName(true));
                        Trace.WriteLine(message);
                        Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Error);
                    }
                }
            }

            // The ACAD type gets sketch curves from sheet-metal text; every other type gets solid
            // geometry.
            if (fileType == FileTypes.ACAD)
            {
                ConvertSheetMetalLightWeightTextToSketchCurves(part);
            }
            else
            {
                SheetMetalTextHelper.ConvertSheetMetalLightWeightTextToGeometry(part);
            }
        }

        /// <summary>
        /// Visualize all text runs as lightweight sketch curves, which are more lightweight than converting them to bodies
        /// </summary>
        /// <param name="part">The root exported part</param>
        private static void ConvertSheetMetalLightWeightTextToSketchCurves(IPart part)
        {
            if (part == null)
            {
                return;
            }
            // Only sheet-metal bend parts and sheet-metal parts carry this text; any other part
            // returns at once.
            if (part.Type != PartType.SheetMetalBend && part.Type != PartType.SheetMetalPart)
            {
                return;
            }
            // The thickness comes from the bend part's own behavior, or for an unfolded part from
            // its folded part's behavior; with neither, nothing is converted.
            ISheetMetalBehavior behavior = null;
            if (part.Type == PartType.SheetMetalBend)
            {
                behavior = SheetMetalBehavior.GetBehavior(part);
            }
            else
            {
                ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
                if (unfoldInfo != null)
                {
                    behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
                }
            }
            if (behavior == null)
            {
                return;
            }
            // The thickness is used only in the ray-trace fallback that finds the opposite face.
            double thickness = behavior.Thickness;

            // Each entry pairs one text with its glyph sheets grouped by body and face; the
            // finally block disposes whatever sheets are still alive in these entries.
            List<SheetMetalTextConvertSketchCurvesInfo> sheetMetalTextConvertInfoList = new List<SheetMetalTextConvertSketchCurvesInfo>();
            if (part.Type == PartType.SheetMetalBend)
            {
                foreach (INominalBody bodyHandle in part.Bodies)
                {
                    foreach (ISheetMetalText text in SheetMetalText.GetSheetMetalText(part, bodyHandle))
                    {
                        if (text != null)
                        {
                            IDictionary<IFace, IList<ISolidBody>> glyphsFolded;
                            // A failed copy ends the whole conversion, so no sketch curves are
                            // made for any text.
                            if (!SheetMetalText.CopySheetMetalTextFoldedGlyphs(text, out glyphsFolded))
                            {
                                Trace.WriteLine("ERROR: Could not create geometry for LightWeight text");
                                return;
                            }
                            MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> nomBodyGlyphsFolded
                                = new MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>>();

                            foreach (var pair in glyphsFolded)
                            {
                                nomBodyGlyphsFolded.Add(bodyHandle, pair);
                            }

                            if (nomBodyGlyphsFolded.KeyCount > 0)
                            {
                                var curveCreatorHandle = new SheetMetalTextConvertSketchCurvesInfo
                                    (nomBodyGlyphsFolded, text);
                                sheetMetalTextConvertInfoList.Add(curveCreatorHandle);
                            }
                        }
                    }
                }
            }
            else if (part.Type == PartType.SheetMetalPart)
            {
                foreach (ISheetMetalText text in SheetMetalText.GetSheetMetalTextUnfolded(part))
                {
                    // A null text ends the whole conversion here, while the bend branch above
                    // skips null texts.
                    if (text == null)
                    {
                        return;
                    }

                    IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> glyphsFlat;
                    if (!SheetMetalText.CopySheetMetalTextFlatGlyphs(text, out glyphsFlat))
                    {
                        Trace.WriteLine("ERROR: Could not create geometry for LightWeight text");
                        return;
                    }
                    // Maps each unfolded modeler body to its nominal body so flat glyph groups can
                    // be keyed by body; groups for bodies not in the part are dropped.
                    Dictionary<ISolidBody, INominalBody> bodyHandlesByUnfolded = new Dictionary<ISolidBody, INominalBody>();
                    foreach (INominalBody bodyHandle in part.Bodies)
                    {
                        bodyHandlesByUnfolded.Add(((IBodyForm)bodyHandle.Form).Body, bodyHandle);
                    }
                    {
                        MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> nomBodyGlyphsFlat
                            = new MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>>();
                        foreach (var pair in glyphsFlat)
                        {
                            INominalBody bodyHandle;
                            if (bodyHandlesByUnfolded.TryGetValue(pair.Key, out bodyHandle))
                            {
                                foreach (var pair2 in pair.Value)
                                {
                                    nomBodyGlyphsFlat.Add(bodyHandle, pair2);
                                }
                            }
                        }
                        if (nomBodyGlyphsFlat.KeyCount > 0)
                        {
                            var curveCreatorHandle = new SheetMetalTextConvertSketchCurvesInfo
                                (nomBodyGlyphsFlat, text);
                            sheetMetalTextConvertInfoList.Add(curveCreatorHandle);
                        }
                    }
                }
            }
            // Curves go into the part's sketch container, with one SketchCurveCreationInfo per
            // note layer shared by all texts on that layer.
            ISketchCurveContainer sketch = SketchHelper.DemandSketch(part, null, SketchCurveContainerType.Part);
            Dictionary<ILayer, SketchCurveCreationInfo> sketchCurveCreationHandleByLayer = new Dictionary<ILayer, SketchCurveCreationInfo>();
            try
            {
                foreach (SheetMetalTextConvertSketchCurvesInfo convert in sheetMetalTextConvertInfoList)
                {
                    ISheetMetalText sheetMetalText = convert.SmText;
                    MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> nomBodyToSheets =
                        convert.NomBodyToSheets;

                    List<ISolidBody> glyphSheets = new List<ISolidBody>();
                    foreach (INominalBody nomBody in nomBodyToSheets.Keys)
                    {
                        Set<INominalFace> processedFaces = new Set<INominalFace>();
                        foreach (var faceAndEdgeList in nomBodyToSheets.GetValues(nomBody))
                        {
                            // Glyph sheets for a face that no longer exists or is deleted are
                            // disposed at once and skipped.
                            INominalFace resultingFace
                                = nomBody.Form.GetDesignFace(faceAndEdgeList.Key);
                            if (resultingFace == null || resultingFace.IsDeleted)
                            {
                                foreach (ISolidBody tempSheet in faceAndEdgeList.Value)
                                {
                                    tempSheet.Dispose();
                                }
                                continue;
                            }

                            // Only lists of type ListWithExtraCount are processed; sheets held in
                            // other list types get no curves and are left for the finally block.
                            ListWithExtraCount<ISolidBody> faceEdits = faceAndEdgeList.Value as ListWithExtraCount<ISolidBody>;
                            if (faceEdits != null)
                            {
                                //If the list contains temp objects then we need to get a face
                                //That was not cut by the text so that we can get the orientation of the temps correctly
                                int count = 0;

                                foreach (ISolidBody tempSheet in faceEdits)
                                {
                                    //If the value is within the range of permemenant bodies then its just created its OK
                                    if (count++ < faceEdits.ExtraCount)
                                    {
                                        glyphSheets.Add(tempSheet);
                                        continue;
                                    }

                                    //If the face is in the processed faces list we dont need to search for its outer-
                                    //most thickness face
                                    if (processedFaces.Contains(resultingFace))
                                    {
                                        tempSheet.Dispose();
                                        continue;
                                    }

                                    // Finds the thickness-related face first through stored offset
                                    // relationships, then by a ray trace toward the top side at
                                    // the sheet thickness.
                                    INominalFace unmodifiedFace
                                        = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(resultingFace,
                                        null);

                                    //No passthrough... do a raytrace to find it
                                    if (unmodifiedFace == null)
                                    {
                                        FacePairSearchCriteria criteria = new FacePairSearchCriteria(FaceOffsetSide.Top, thickness);

                                        double distBuffer;
                                        IFace tempNomFace = OffsetRelationshipHelper.RayTraceThicknessFace(((IDesignFace)resultingFace).ModelerFace, criteria, out distBuffer);
                                        unmodifiedFace = nomBody.Form.GetDesignFace(tempNomFace);
                                    }

                                    // Returning here ends the whole conversion; the finally block
                                    // still disposes the sheets left alive.
                                    if (unmodifiedFace == null)
                                        return;

                                    //Add the resulting face to the list of processed faces
                                    processedFaces.Add(unmodifiedFace);

                                    //We need to make sure that the body is oriented correctly if it contains normals
                                    if (tempSheet.Faces.Count > 0)
                                    {
                                        IFace tempFace = CollectionHelper.GetFirstMember(tempSheet.Faces);

                                        // Normals are compared at the middle of the temporary
                                        // sheet's first face, parameters 0.5 and 0.5, and a
                                        // negative dot product flips the sheet to match the face.
                                        ISurfaceEvaluation eval = tempFace.EvalProportion(0.5, 0.5);

                                        //We need the outer face and the direction of the normals from the temp
                                        Direction outerFaceNormal = ((IDesignFace)resultingFace).ModelerFace.Normal(eval.Point);
                                        // The face's reversed flag is honored, so the sheet's
                                        // outward normal is the one compared.
                                        Direction tempSheetNormal = tempFace.IsReversed ? -eval.Normal : eval.Normal;

                                        //If the normals of the faces dont align we need to flip the temp 
                                        if (Vector.Dot(outerFaceNormal, tempSheetNormal) < 0)
                                            tempSheet.Reverse(null);
                                    }

                                    glyphSheets.Add(tempSheet);
                                }
                            }
                        }
                    }
                    // Texts whose note is not an INote produce no curves.
                    INote note = sheetMetalText.Note as INote;
                    if (note != null)
                    {
                        ILayer layer = note.Layer;
                        SketchCurveCreationInfo info;
                        if (sketchCurveCreationHandleByLayer.Keys.Contains(layer))
                        {
                            info = sketchCurveCreationHandleByLayer[layer];
                        }
                        else
                        {
                            info = new SketchCurveCreationInfo(sketch, layer);
                            sketchCurveCreationHandleByLayer.Add(layer, info);
                        }

                        // The first sheet is the base body, and the rest are sewn or combined into
                        // it.
                        ISolidBody mainBody = CollectionHelper.GetFirstMember(glyphSheets);
                        glyphSheets.Remove(mainBody);

                        //We need a valid normal line so we can reverse the body if
                        //the normals are bad
                        ILine textOppositeEdgeCurve = null;
                        IFace mainBodyFace = null;
                        if (mainBody.Faces.Count > 0)
                        {
                            mainBodyFace = CollectionHelper.GetFirstMember(mainBody.Faces);
                            // The normal line taken before sewing is kept to detect a flip caused
                            // by sewing; a base face with no normal line ends the conversion.
                            textOppositeEdgeCurve = mainBodyFace.NormalLine();
                            if (textOppositeEdgeCurve == null)
                                return;
                        }

                        // When sewing succeeds, the sheets not deleted by it are combined and the
                        // body is reversed if its normal now opposes the saved one; otherwise all
                        // sheets are combined without sewing.
                        if (mainBodyFace != null && mainBody.Sew(glyphSheets, Accuracy.FitTolerance, false, null, null))
                        {
                            //Remove empty bodies
                            IList<ISolidBody> bodyList = ListHelper.Filter(glyphSheets,
                                       obj => !obj.IsDeleted);

                            if (!CollectionHelper.IsEmpty(bodyList))
                            {
                                mainBody.CombineDisjoint(bodyList, true, null);
                            }

                            ILine sheetFaceCurve = mainBodyFace.NormalLine();
                            if (Vector.Dot(textOppositeEdgeCurve.Direction, sheetFaceCurve.Direction) < 0)
                            {
                                mainBody.Reverse(null);
                            }
                        }
                        else
                        {
                            mainBody.CombineDisjoint(glyphSheets, true, null);
                        }

                        //Simplify the body's geometry so that the export size is more lightweight
                        mainBody.DeleteMergeableTopology(null);

                        //Make sketch curves out of the edges of a sheet metal based text creating sketch curves
                        //with peices from each edge from each sheet metal based glyph
                        foreach (IEdge edge in mainBody.Edges)
                        {
                            // Each edge of the merged body becomes a sketch curve under identity
                            // placement, so the curves stay in the body's own coordinates.
                            ITrimmedCurve curve = TrimmedCurve.Create(edge, Matrix.Identity);

                            SketchCurve.CreateComplete(info, curve);
                        }
                    }
                }
            }
            finally
            {
                // Runs even after an early return inside the try, disposing every temporary sheet
                // not already deleted, the combined base body included.
                foreach (SheetMetalTextConvertSketchCurvesInfo convert in sheetMetalTextConvertInfoList)
                {
                    foreach (var faceAndEdgeList in convert.NomBodyToSheets.Values)
                    {
                        foreach (ISolidBody tempSheet in faceAndEdgeList.Value)
                        {
                            if (!tempSheet.IsDeleted)
                            {
                                tempSheet.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as any part master in the tree has a sketch container with curves, directly
        /// or under one of its datums; false for a null root or when none is found.
        /// </summary>
        public static bool HasSketchCurvesToExport(IPart rootPart)
        {
            if (rootPart == null)
                return false;

            foreach (IPart part in rootPart.WalkPartMasters)
            {
                foreach (ISketchCurveContainer container in part.GetChildren<ISketchCurveContainer>())
                {
                    if (container.HasAnySketchCurves)
                        return true;
                }
                foreach (IDatum datum in part.Datums)
                {
                    foreach (ISketchCurveContainer container in datum.GetChildren<ISketchCurveContainer>())
                    {
                        if (container.HasAnySketchCurves)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Holds one sheet-metal text together with its glyph sheets grouped by nominal body and
        /// face; the references are fixed at construction, while the sheet lists inside stay
        /// mutable and are disposed by the conversion's finally block.
        /// </summary>
        private class SheetMetalTextConvertSketchCurvesInfo
        {
            private readonly MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> nomBodyToSheets;
            private readonly ISheetMetalText smText;

            public SheetMetalTextConvertSketchCurvesInfo(MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> nomBodyToSheets,
                ISheetMetalText smText)
            {
                this.nomBodyToSheets = nomBodyToSheets;
                this.smText = smText;
            }

            public MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> NomBodyToSheets
            {
                get
                {
                    return this.nomBodyToSheets;
                }
            }

            public ISheetMetalText SmText
            {
                get
                {
                    return this.smText;
                }
            }
        }

        #region Save Rhino Metadata

        /// <summary>
        /// Saves component information as distinct layers
        /// </summary>
        /// <param name="data">The CoreExport data.</param>
        /// <returns>A list of layers.</returns>
        private static ICollection<RhinoLayer> SaveComponentsAsLayer(List<TranUtil.DataArray> data)
        {
            // The return value
            List<RhinoLayer> layerList = new List<RhinoLayer>();

            // With a single element a layer is always made, even when that element has no bodies.
            bool multipleElements = data.Count > 1;
            int layerCount = 0;
            // Maps elements to layers so that parent links can be set in a second pass once every
            // layer exists.
            Dictionary<TranUtil.DataArray, RhinoLayer> dataToRhinoLayer = new Dictionary<TranUtil.DataArray, RhinoLayer>();
            foreach (var element in data)
            {
                if (element.Part != null
                    && element.NomBodies != null)
                {
                    // If the part of this data has a OblaLio Layer then it will be non-null here.
                    ILayer bodyLayer = null;

                    // Create a list of all the body names that this data corresponds to. Only save out the layer data(through the buffer) if
                    // we have something to save.
                    List<string> bodyList = new List<string>();
                    foreach (var nomBody in element.NomBodies)
                    {
                        // Each body's id is written as its CustomAttribute so the metadata file
                        // can list it under a layer.
                        string id = nomBody.Id.ToString();
                        ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.CustomAttribute, id);

                        //	Write out each body that belongs to this part for our list
                        bodyList.Add(id);

                        // The first body's layer is used; when a later body has a different layer,
                        // the element falls back to its own name, visibility and an unlocked
                        // state, and the loop stops there.
                        if (bodyLayer == null)
                        {
                            // Save the layer of the first body.
                            bodyLayer = nomBody.Layer;
                        }
                        else if (!ReferenceEquals(bodyLayer, nomBody.Layer))
                        {
                            // If the data array has bodies with different layers we will default to the
                            // component name
                            bodyLayer = null;
                            break;
                        }
                    }

                    // Rhino can only accept one layer assigned to an element.
                    if (!multipleElements || layerCount != 0 || bodyList.Count != 0)
                    {
                        // Assign the values for our single layer structure.
                        string tempLayerString = layerCount.ToString();
                        // A layer is skipped only for a body-less element among several while no
                        // layer exists yet, for example an assembly node at index 0; after the
                        // first layer, body-less elements still get layers.
                        string name = element.Name;
                        RhinoColor color = RhinoColor.CreateFromARGB(element.DiffuseColor.ToArgb());
                        bool locked = bodyLayer != null ? bodyLayer.IsLocked : false;
                        // The first layer made is the active one.
                        bool isActive = layerCount == 0;
                        bool visible = bodyLayer != null ? bodyLayer.IsVisible : element.Visibility;

                        // fall back to a generated layer name
                        if (string.IsNullOrEmpty(name))
                        {
                            // An element with no name is called Layer0, Layer1 and so on, by layer
                            // count.
                            name = "Layer" + layerCount;
                        }

                        // Add a layer element with the gathered data
                        RhinoLayer layer = new RhinoLayer(tempLayerString, null, name, layerCount++, color, visible, locked, isActive)
                        {
                            entityIds = bodyList
                        };

                        dataToRhinoLayer[element] = layer;

                        // Append this layer to our final list that will be put into our XML structure in XmlHandler
                        layerList.Add(layer);

                        // Add the layer id as the layer reference for Rhino
                        foreach (var nomBody in element.NomBodies)
                        {
                            ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.SecondaryColor, tempLayerString);
                        }
                    }
                }
            }

            // ParentId indexes data, so it resolves to the parent element's layer when that parent
            // got one; -1 or an out-of-range id leaves the layer at top level.
            foreach (var pair in dataToRhinoLayer)
            {
                int parentId = pair.Key.ParentId;
                if (parentId >= 0 && parentId < data.Count)
                {
                    RhinoLayer parentLayer;
                    dataToRhinoLayer.TryGetValue(data[parentId], out parentLayer);

                    if (parentLayer != null)
                        pair.Value.parentLayerId = parentLayer.layerId;
                }
            }

            return layerList;
        }

        /// <summary>
        /// Saves layer information.
        /// </summary>
        /// <param name="currentLayer">The current layer.</param>
        /// <param name="evalContext">The Evaluation Context.</param>
        /// <param name="data">The CoreExport data.</param>
        /// <returns>Returns the list of layers.</returns>
        private static ICollection<RhinoLayer> SaveLayer(ILayer currentLayer, IEvalContext evalContext,
            List<TranUtil.DataArray> data)
        {
            // The return value
            List<RhinoLayer> layerList = new List<RhinoLayer>();

            // Numbers layers in the order the design walk returns them.
            int layerCount = 0;
            // Retrieve a list of the corresponding layers (at this point just all of them) and just create the
            // information and make it from there.
            foreach (ILayer layer in DesignHelper.WalkLayers(OblaLio.Design.GetDesign(evalContext), null))
            {
                // Each design layer is listed once, skipping any whose name matches a listed
                // layerName or whose id string matches a listed layerId.
                string tempLayerName = layer.Name;

                // Only add it if the layer doesn't already exist
                if (layerList.Any(rhinoLayer => rhinoLayer.layerName == tempLayerName ||
                    rhinoLayer.layerId == layer.Id.ToString()))
                {
                    continue;
                }

                // Only the layer that is currentLayer by reference is marked as current.
                bool isCurrentLayer = ReferenceEquals(currentLayer, layer);

                // Create inline since we make nothing with these values at this point
                layerList.Add(new RhinoLayer(layer.Id.ToString(), null, layer.Name, layerCount++, RhinoColor.CreateFromARGB(layer.Color.ToArgb()), layer.IsVisible, layer.IsLocked, isCurrentLayer));
            }

            // Each body's id goes into the first listed layer whose name equals its layer's name;
            // bodies whose layer is not listed get only the id attribute.
            foreach (var element in data)
            {
                if (element.NomBodies == null || element.NomBodies.Count == 0)
                    continue;
                foreach (var nomBody in element.NomBodies)
                {
                    string idNumber = nomBody.Id.ToString();
                    ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.CustomAttribute, idNumber);

                    foreach (var layer in layerList)
                    {
                        if (layer.layerName == nomBody.Layer.Name)
                        {
                            layer.entityIds.Add(idNumber);
                            break;
                        }
                    }
                }
            }

            return layerList;
        }

        /// <summary>
        /// Saves materials.
        /// </summary>
        /// <param name="evalContext">The Evaluation Context.</param>
        /// <param name="data">The CoreExport data.</param>
        /// <returns>Returns the list of materials.</returns>
        private static ICollection<RhinoMaterial> SaveMaterial(IEvalContext evalContext,
            List<TranUtil.DataArray> data)
        {
            // The return value
            List<RhinoMaterial> materialList = new List<RhinoMaterial>();

            // Document materials are listed once per name, and the unknown material gets the fixed
            // id no_material_id.
            foreach (IMaterial material in DocumentSettings.GetDocumentSettings(evalContext).Materials)
            {
                string tempMaterialName = material.Name;

                // Only add it if the material doesn't already exist
                if (materialList.Any(rhinoMaterial => rhinoMaterial.materialName == tempMaterialName))
                {
                    continue;
                }

                materialList.Add(material.Name != BodyMaterial.UnknownMaterialName
                    ? new RhinoMaterial(material.Id.ToString(), material.Name)
                    : new RhinoMaterial("no_material_id", material.Name));
            }

            foreach (var element in data)
            {
                if (element.NomBodies == null || element.NomBodies.Count == 0)
                    continue;
                // attach the id to the modeler body
                foreach (var nomBody in element.NomBodies)
                {
                    string idNumber = nomBody.Id.ToString();
                    ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.CustomAttribute, idNumber);

                    // The material is read from the body's master, so occurrences share their
                    // master's material, and a body with none maps to the unknown material name.
                    IMaterial bodyMaterial = Occurrence.GetMaster<INominalBody>(nomBody).EffectiveMaterial;
                    string bodyMaterialName = bodyMaterial != null ? bodyMaterial.Name : BodyMaterial.UnknownMaterialName;

                    foreach (var material in materialList)
                    {
                        if (material.materialName == bodyMaterialName)
                        {
                            material.entityIds.Add(idNumber);
                            break;
                        }
                    }
                }
            }

            return materialList;
        }
        #endregion

        /// <summary>
        /// Writes one mesh file per faceted body into fileDir through StlWriter in binary facet
        /// format and returns the per-mesh info that the mesh-format export links to. A null window
        /// throws, and the window must be a DesignWindow for the cast to succeed.
        /// </summary>
        public static bool SaveMeshFilePerFacetedBody(IInteractionWindow window, string fileDir,
            string filePath, IPart partToExport, out Dictionary<string, MSHExportInfo> mshExportInfoCollection)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing mesh files per faceted body during TGF export");
            }
            DesignWindow designWindow = (DesignWindow)window;
            StlWriter writer = new StlWriter(designWindow.ActiveView, designWindow.ActiveView,
                ((IHasRootContext)window).RootContext.Units.LengthProperties.Type, filePath, FacetFormatType.Binary);

            if (writer.SaveMeshPerFacetedBody(fileDir, Matrix.Identity, partToExport, out mshExportInfoCollection))
                return true;

            return false;
        }
        #endregion
        #region Custom Attributes

        /// <summary>
        /// Returns the value of the named ICustomTextAttribute on the object, or null when the
        /// object has none.
        /// </summary>
        public static string GetCustomAttribute(IEvaluation obj, string attributeName)
        {
            ICustomTextAttribute customAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(obj, attributeName);
            return customAttribute != null ? customAttribute.Value : null;
        }
        #endregion

        #region GetComponents

        /// <summary>
        /// Depth-first walk that appends one element per exportable component followed by its
        /// descendants, so each subtree fills the indices right after its component. path is a
        /// shared instance stack, pushed before each element and popped in finally. Returns false
        /// only when a nested call does.
        /// </summary>
        private static bool GetComponents(ICollection<IComponent> comps, List<IInstance> path,
            List<TranUtil.DataArray> data, int inParentID, int depth, ref int bodyCount, ref IList<INominalBody> skippedBodies,
            AssemblyExportMappingTable partNames, Matrix parentTransform, FileTypes type)
        {
            int elementsAtThisLevel = 0;
            foreach (IComponent subComp in comps)
            {
                IPartOcc partOcc = subComp.SourceOccurrence;
                // Components with no source occurrence, and administrative parts, are skipped
                // along with their subtrees.
                if (partOcc == null)
                    continue;
                if (partOcc.Type == PartType.Administrative)
                    continue;

                // sheet metal unfolded component in folded part structure should not be exported as component
                if (partOcc.IsUnfoldedSheetMetalPart() && partOcc.IsConcealedInside(partOcc.Parent.RootPart))
                    continue;

                // The element and its bodies come from the master part, with the occurrence giving
                // placement and path.
                IPart part = partOcc.Master;

                // The mesh formats skip Substitute parts together with their subtrees.
                switch (type)
                {
                    case FileTypes.Nastran:
                    case FileTypes.IdeasUnivDataset:
                    case FileTypes.Abaqus:
                        if (part.Type == PartType.Substitute)
                            continue;
                        break;
                }

                // Pushed before the element is built so the element's Path includes this
                // component; the finally pops it on every exit, a failed recursion included.
                path.Add(subComp);

                try
                {
                    TranUtil.DataArray element = AddComponentElement(data, inParentID, depth, ref elementsAtThisLevel,
                        partOcc, part, path, partNames.GetName(part));

                    // A left-handed parent placement passed down is folded into this element's
                    // placement.
                    if (parentTransform != null)
                        element.Placement = parentTransform * element.Placement;

                    if (type == FileTypes.Nastran || type == FileTypes.Abaqus || type == FileTypes.IdeasUnivDataset)
                    {
                        element.OriginalName = partNames.GetOriginalName(part);
                        element.InstanceSuffix = GetInstanceSuffix(subComp);
                    }

                    // Sum the body count up and give us nominal bodies.
                    AddNomBodiesToComponentElement(element, part, type, ref bodyCount, ref skippedBodies);

                    // The index just after this element, which is the start of its descendants'
                    // range.
                    int componentCount = data.Count;

                    // recursively get the components from any sub-components
                    if (part.Components.Count != 0)
                    {
                        // Tranvamp specific!
                        Matrix parentTransformRecursive = null;
                        // Only a left-handed placement is passed down to children; otherwise
                        // children keep their own placements.
                        if (TranslatorHelper.IsLeftHandTransform(element.Placement))
                        {
                            parentTransformRecursive = element.Placement;
                        }
                        // data.Count - 1 is this element's index, used as the parent id of its
                        // children.
                        if (!GetComponents(part.Components, path, data, data.Count - 1, depth + 1, ref bodyCount, ref skippedBodies,
                            partNames, parentTransformRecursive, type))
                        {
                            return false;
                        }
                        // Tranvamp specific!
                        if (TranslatorHelper.IsLeftHandTransform(element.Placement))
                        {
                            // After the children have taken the left-handed placement, this
                            // element becomes identity and is renamed through
                            // GetNewLeftHandComponentName.
                            element.Placement = Matrix.Identity;
                            element.Name = partNames.GetNewLeftHandComponentName(element.Name);
                        }
                    }

                    // figure out visibility
                    bool visible = AreAnyElementsVisible(data, componentCount, data.Count - 1);
                    // Visible when any element in its descendant range is visible, else when any
                    // of its own bodies or meshes is visible on this path; a leaf has an empty
                    // range, so only the second test applies.
                    if (!visible)
                    {
                        visible = AreAnyBodiesOrMeshesVisible(element, path, partNames);
                    }

                    // Components without any geometry are exported as visible.
                    if (part.Components.Count == 0 && part.Bodies.Count == 0 && part.Meshes.Count == 0)
                        visible = true;

                    // Suppressed is reset to false here and only recomputed for the mesh formats.
                    element.Visibility = visible;
                    element.Suppressed = false;

                    if (type == FileTypes.Nastran || type == FileTypes.Abaqus || type == FileTypes.IdeasUnivDataset)
                    {
                        // componentCount above data.Count - 1 means no children were added; such a
                        // leaf is suppressed only when it has bodies and every one is suppressed
                        // on its path.
                        if (componentCount > data.Count - 1)
                        {
                            element.Suppressed = false;
                            if(element.NomBodies.Any())
                                element.Suppressed = element.NomBodies.All(body => Occurrence.GetEquivalentOccurrence<INominalBody, IInstance>(element.Path, body).IsSuppressed());
                        }
                        else
                        {
                            // A component with children is suppressed when all its descendants are
                            // and, when it has bodies, all of those are suppressed too.
                            element.Suppressed = AreAllElementsSuppressed(data, componentCount, data.Count - 1);
                            //Suppressed Parts
                            if(element.NomBodies.Any())
                                element.Suppressed = element.Suppressed && element.NomBodies.All(body => Occurrence.GetEquivalentOccurrence<INominalBody, IInstance>(element.Path, body).IsSuppressed());
                        }
                    }
                }
                finally
                {
                    path.RemoveAt(path.Count - 1);
                }
            }
            return true;
        }

        /// <summary>
        /// True when every element from startIndex to endIndex inclusive is suppressed; an empty
        /// range or an index error gives false.
        /// </summary>
        private static bool AreAllElementsSuppressed(List<TranUtil.DataArray> data, int startIndex, int endIndex)
        {
            try
            {
                if (startIndex > endIndex)
                    return false;
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    if (!data[i].Suppressed)
                        return false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// True when any element in the inclusive range is visible; an empty range gives false,
        /// while an exception gives true.
        /// </summary>
        private static bool AreAnyElementsVisible(List<TranUtil.DataArray> data, int startIndex, int endIndex)
        {
            try
            {
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    if (data[i].Visibility)
                        return true;
                }
            }
            catch (Exception)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True at the first body or mesh found visible on the path; an exception from a lookup
        /// also counts as visible.
        /// </summary>
        private static bool AreAnyBodiesOrMeshesVisible(TranUtil.DataArray element, IList<IInstance> pathToRoot, AssemblyExportMappingTable partNames)
        {
            foreach (INominalBody body in element.NomBodies)
            {
                try
                {
                    if (partNames.IsVisible(pathToRoot, body))
                        return true;
                }
                catch (Exception)
                {
                    return true;
                }
            }

            foreach (var nomMesh in element.NomMeshes)
            {
                try
                {
                    if (partNames.IsVisible(pathToRoot, nomMesh))
                        return true;
                }
                catch (Exception)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Faces and edges use their parent's visibility; components use the Visibility of the
        /// element whose path equals the given one, or false when none matches; other objects use
        /// IHasVisibility, or false when they lack it.
        /// </summary>
        private static bool IsEvalVisible(IEvaluation eval, IList<IInstance> path, IList<TranUtil.DataArray> data)
        {
            bool vis = false;
            if (eval is INominalFace || eval is INominalFaceOcc || eval is INominalEdge || eval is INominalEdgeOcc)
                vis = ((IHasVisibility)eval.Parent).IsVisible();
            else if (eval is IComponent || eval is IComponentOcc)
            {
                foreach (var elem in data)
                {
                    if (path.SequenceEqual(elem.Path))
                    {
                        vis = elem.Visibility;
                        break;
                    }
                }
            }
            else
            {
                IHasVisibility hasVis = eval as IHasVisibility;
                if (hasVis != null)
                    vis = hasVis.IsVisible();
                else
                    vis = false;
            }
            return vis;
        }

        /// <summary>
        /// Creates a component element with the given parent index and depth, its placement from
        /// the occurrence and its own copy of the current path, so later pushes and pops do not
        /// change it, and appends it at the end of data.
        /// </summary>
        private static TranUtil.DataArray AddComponentElement(List<TranUtil.DataArray> data, int inParentID, int depth,
            ref int elementsAtThisLevel, IPartOcc partOcc, IPart part, IList<IInstance> pathToMaster, string name)
        {
            elementsAtThisLevel++;
            TranUtil.DataArray element = new TranUtil.DataArray
            {
                Part = part,
                ParentId = inParentID,
                Placement = partOcc.TransformFromMaster,
                Name = name,
                NomBodies = new List<INominalBody>(),
                Depth = depth,
                Path = new List<IInstance>(pathToMaster)
            };

            data.Add(element);
            return element;
        }

        /// <summary>
        /// The root's master, compared by reference, takes the mapped name from partNames; every
        /// other part uses its own name from TryGetName, with the result of that call ignored.
        /// </summary>
        private static string GetPartName(IPart part, AssemblyExportMappingTable partNames)
        {
            IPart masterPart = part;
            IPartOcc occ = part as IPartOcc;
            if (occ != null)
            {
                masterPart = occ.Master;
            }

            // Part name
            string partName;
            IPart rootPart = Occurrence.GetMaster<IPart>(part.Parent.RootPart);
            if (ReferenceEquals(part, rootPart))
            {
                partName = partNames.GetName(masterPart);
            }
            else
            {
                part.TryGetName(out partName);
            }

            return partName;
        }

        /// <summary>
        /// Returns whatever TryGetName writes out, ignoring its boolean result.
        /// </summary>
        private static string GetBodyName(INominalBody nomBody)
        {
            string name;
            nomBody.TryGetName(out name);
            return name;
        }

        // For Assembly that doesn't need hierarchy's data
        private static TranUtil.DataArray GetComponents(IPart partToExport, string elementName, AssemblyExportMappingTable partNames,
            List<TranUtil.DataArray> data, bool exportHiddenParts)
        {
            // One parent element collects the bodies of every part in the tree, named from part
            // and body names so the flattened file keeps them apart.
            List<INominalBody> bodyList = new List<INominalBody>();
            TranUtil.DataArray parentElement = new TranUtil.DataArray { NomBodies = bodyList, Name = elementName, Part = partToExport };

            // A null part gives the empty parent element.
            if (partToExport == null)
            {
                return parentElement;
            }

            // Bodies hidden on their occurrence path get TriFacetID 0 on their modeler body before
            // the flattening below.
            foreach (TranUtil.DataArray dataArray in data)
            {
                if (dataArray.NomBodies != null)
                {
                    foreach (INominalBody nomBody in dataArray.NomBodies)
                    {
                        INominalBody occurrenceBody = Occurrence.GetEquivalentOccurrence<INominalBody, IInstance>(dataArray.Path, nomBody);
                        if (occurrenceBody != null && !occurrenceBody.IsVisible())
                        {
                            // Hidden/Suppressed part
                            ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.TriFacetID, "0");
                        }
                    }
                }
            }

            // Parts are grouped by name so that different parts with one name can be numbered.
            Dictionary<string, ICollection<IPart>> partsByName = new Dictionary<string, ICollection<IPart>>();
            foreach (IPart part in partToExport.WalkParts)
            {
                string name = GetPartName(part, partNames);
                ICollection<IPart> partCollection;
                if (!partsByName.TryGetValue(name, out partCollection))
                {
                    partCollection = new List<IPart>();
                    partsByName.Add(name, partCollection);
                }

                if (!partCollection.Contains(part))
                {
                    partCollection.Add(part);
                }
            }

            foreach (string name in partsByName.Keys)
            {
                ICollection<IPart> partCollection;
                partsByName.TryGetValue(name, out partCollection);

                int count = 0;
                foreach (IPart part in partCollection)
                {
                    count++;
                    string countName = name;

                    if (count > 1)
                    {
                        // The first part keeps the plain name and later ones get (2), (3) and so
                        // on, so three parts named Bracket become Bracket, Bracket(2) and
                        // Bracket(3).
                        countName = name + "(" + count + ")";
                    }

                    IPartOcc occ = part as IPartOcc;
                    IPart rootPart = Occurrence.GetMaster<IPart>(part.Parent.RootPart);

                    Dictionary<string, ICollection<INominalBody>> bodiesByName = new Dictionary<string, ICollection<INominalBody>>();
                    foreach (INominalBody nomBody in part.Bodies)
                    {
                        // Hidden bodies are left out unless hidden export is on.
                        if (exportHiddenParts || nomBody.IsVisible())
                        {
                            // Name
                            string bodyName = GetBodyName(nomBody);
                            ICollection<INominalBody> bodyCollection;
                            if (!bodiesByName.TryGetValue(bodyName, out bodyCollection))
                            {
                                bodyCollection = new List<INominalBody>();
                                bodiesByName.Add(bodyName, bodyCollection);
                            }
                            bodyCollection.Add(nomBody);
                            int subCount = bodyCollection.Count;
                            if (subCount > 1)
                            {
                                // Bodies are numbered the same way within one part, then non-root
                                // parts prefix their part name, giving for example
                                // Bracket(2).Solid(2).
                                bodyName = bodyName + "(" + subCount + ")";
                            }

                            // Prepend part name
                            if (!ReferenceEquals(part, rootPart))
                            {
                                bodyName = countName + "." + bodyName;
                            }

                            INominalBody nomBodyMaster = Occurrence.GetMaster<INominalBody>(nomBody);
                            INominalBody outputBody;
                            // Master bodies are used directly and renamed; occurrence bodies get a
                            // copy of the master modeler body moved into place and wrapped in a
                            // new nominal body in partToExport that keeps the occurrence's
                            // visibility.
                            if (ReferenceEquals(nomBodyMaster, nomBody))
                            {
                                outputBody = nomBody;
                                ((IBodyForm)nomBody.Form).Body.SetAttribute(AttributeType.Name, bodyName);
                            }
                            else
                            {
                                // The placement comes from the part occurrence when the part is
                                // one, else from the body's own transform from its master.
                                Matrix placement = occ != null ? occ.TransformFromMaster : TransformOcc.GetTransformFromMaster(nomBody);
                                bool visible = nomBody.IsVisible();
                                ISolidBody transformed = ((IBodyForm)nomBodyMaster.Form).Body.Copy(null);
                                transformed.Transform(placement);
                                transformed.SetAttribute(AttributeType.Name, bodyName);
                                outputBody = NominalBody.CreateComplete(partToExport, transformed, nomBody);
                                outputBody.SetVisible(visible);
                            }
                            bodyList.Add(outputBody);
                        }
                    }
                    // Point pattern positions and non-default coordinate frames of every part go
                    // into the parent element's container.
                    foreach (IPointPattern pattern in part.GetChildren<IPointPattern>())
                    {
                        foreach (IPointPatternMember member in pattern.GetChildren<IPointPatternMember>())
                        {
                            parentElement.PartGeometryContainer.Points.Add(member.Position);
                        }
                    }

                    foreach (IFrame frame in part.GetChildren<ICoordinateSystem>().Where(csys => !csys.IsDefault).
                        Select(csys => csys.Frame))
                    {
                        parentElement.PartGeometryContainer.WcsFrames.Add(new KeyValuePair<IFrame, string>(frame, null));
                    }
                }
            }
            return parentElement;
        }

        /// <summary>
        /// Always returns true with the first body's color; every caller checks that the list holds
        /// at least one body, since an empty list would throw.
        /// </summary>
        private static bool TryGetElementColor(IList<INominalBody> bodies, out Color color)
        {
            // Get the diffuse color of the element from the color of the first body.
            color = bodies[0].GetColor(null);
            return true;
        }

        /// <summary>
        /// True at the first mesh found among the children of any part master in the tree; false
        /// for a null root or a tree with no meshes.
        /// </summary>
        public static bool HasMeshes(IPart rootPart)
        {
            if (rootPart == null)
                return false;

            foreach (IPart partMaster in rootPart.WalkPartMasters)
            {
                foreach (var nomMesh in partMaster.WalkChildren<IMesh>())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For each body whose master has a material with properties, builds name, value and unit
        /// triples keyed by SPAATTRIB_MATERIAL_ names and sets them on the modeler body; bodies
        /// without such a material are left unchanged.
        /// </summary>
        public static void SaveNomBodyMaterialToMaterial(List<TranUtil.DataArray> data)
        {
            foreach (var element in data)
            {
                if(element.NomBodies == null || element.NomBodies.Count == 0)
                    continue;

                foreach (var nomBody in element.NomBodies)
                {
                    IMaterial bodyMaterial = Occurrence.GetMaster<INominalBody>(nomBody).EffectiveMaterial;
                    string bodyMaterialName = bodyMaterial != null ?
                        bodyMaterial.Name : BodyMaterial.UnknownMaterialName;

                    if (bodyMaterial != null && bodyMaterial.MaterialProperties != null)
                    {
                        IList<Triple<string, string, string>> unitBasedMaterial = new List<Triple<string, string, string>>();

                        unitBasedMaterial.Add(new Triple<string, string, string>("SPAATTRIB_MATERIAL_NAME", bodyMaterialName, null));

                        // The material's Density value is added only when no General.Density.Mass
                        // property exists, so density is not written twice.
                        if (bodyMaterial.MaterialProperties.GetProperty("General.Density.Mass") == null)
                        {
                            unitBasedMaterial.Add(new Triple<string, string, string>(
                                "SPAATTRIB_MATERIAL_DENSITY",
                                bodyMaterial.Density.ToString(),
                                ConvertToACISUnit(MaterialProperty.UnitSymbols[MaterialUnitType.Density])));
                        }

                        foreach (MaterialProperty property in bodyMaterial.MaterialProperties.ListCopy)
                        {
                            string keyName = null;
                            // Each property matches by its Prop key or by its display name, tested
                            // in this order; a property matching none of them is not written.
                            if (property.Prop == "Heat.Iso.Cp" || property.Name == "Specific Heat")
                            {
                                keyName = "SPAATTRIB_MATERIAL_SPECIFIC_HEAT";
                            }
                            else
                                if (property.Prop == "Heat.Iso.Conduction" || property.Name == "Thermal Conductivity")
                                {
                                    keyName = "SPAATTRIB_MATERIAL_THERMAL_CONDUCTIVITY";
                                }
                                else
                                    if (property.Prop == "Linear.Isotropic.Emodulus" || property.Name == "Young's Modulus")
                                    {
                                        keyName = "SPAATTRIB_MATERIAL_YOUNG_MODULUS";
                                    }
                                    else
                                        if (property.Prop == "Linear.Isotropic.Poisson" || property.Name == "Poisson's Ratio")
                                        {
                                            keyName = "SPAATTRIB_MATERIAL_POISSON_RATIO";
                                        }
                                        else
                                            if (property.Prop == "General.Density.Mass" || property.Name == "Mass Density")
                                            {
                                                keyName = "SPAATTRIB_MATERIAL_DENSITY";
                                            }
                                            else
                                                if (property.Prop == "Expansion.Iso" || property.Name == "Thermal Expansion Coefficient")
                                                {
                                                    keyName = "SPAATTRIB_MATERIAL_THERMAL_EXP_COEFFICIENT";
                                                }
                                                else
                                                    if (property.Prop == "Nonlinear.vonMises.Yield" || property.Name == "Yield Strength in simple tension")
                                                    {
                                                        keyName = "SPAATTRIB_MATERIAL_YIELD_STRENGTH";
                                                    }
                                                    else
                                                        if (property.Prop == "Linear.Isotropic.Gmodulus" || property.Name == "Shear Modulus")
                                                        {
                                                            keyName = "SPAATTRIB_MATERIAL_SHEAR_MODULUS";
                                                        }
                                                        else
                                                            if (property.Prop == "Nonlinear.vonMises.Ultimate" || property.Name == "Tensile Strength")
                                                            {
                                                                keyName = "SPAATTRIB_MATERIAL_TENSILE_STRENGTH";
                                                            }

                            if (!string.IsNullOrEmpty(keyName))
                            {
                                unitBasedMaterial.Add(new Triple<string, string, string>(
                                    keyName, property.Value, ConvertToACISUnit(property.UnitString)));
                            }
                        }

                        ((IBodyInternal)((IBodyForm)nomBody.Form).Body).SetMaterialProperties(unitBasedMaterial);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a unit string to the token used in the ACIS material attributes, for example kg/m^3
        /// to kg_m3 and Pa to N_m2; strings not listed pass through unchanged and null stays null.
        /// </summary>
        internal static string ConvertToACISUnit(string scUnitString)
        {
            string acisUnitString = null;
            if (scUnitString != null)
            {
                switch (scUnitString)
                {
                    case "Pa":
                        acisUnitString = "N_m2";
                        break;
                    case "g/m^3":
                        acisUnitString = "g_m3";
                        break;
                    case "g/cm^3":
                        acisUnitString = "g_cm3";
                        break;
                    case "g/mm^3":
                        acisUnitString = "g_mm3";
                        break;
                    case "kg/m^3":
                        acisUnitString = "kg_m3";
                        break;
                    case "kg/cm^3":
                        acisUnitString = "kg_cm3";
                        break;
                    case "kg/mm^3":
                        acisUnitString = "kg_mm3";
                        break;
                    case "1/deg C":
                        acisUnitString = "_Kdeg";
                        break;
                    case "W/m-K":
                        acisUnitString = "W_m_Kdeg";
                        break;
                    case "J/kg-deg C":
                        acisUnitString = "J_kg_Kdeg";
                        break;
                    default:
                        acisUnitString = scUnitString;
                        break;
                }
            }

            return acisUnitString;
        }

        #endregion
    }
}
