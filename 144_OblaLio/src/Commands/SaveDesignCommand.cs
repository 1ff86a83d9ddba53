/*
 * Saves the active design in the native format, or exports it to another file format, as a command
 * that can be journaled and replayed. The constructor picks the branch from the target path. Apply
 * then runs ApplySave for a native path, and otherwise runs ApplyExport inside a Transaction.
 * ApplyExport either exports one part through ExportHelper or calls ExportDocument, which resolves
 * a file type and hands the work to one format-specific writer. Each path stores its outcome in
 * the shared success field, and image and file-type choices are kept in fields that Signature
 * folds into the journal options. Finally and the DoValidateDesignSaved overloads read success,
 * the file's existence and the body-check status after Apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using OblaLio.ElroNia;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Core.Design;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;


using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.HydraMesh;

using LorlaLin;
namespace OblaLio.Commands
{
    public sealed partial class SaveDesignCommand : WindowCommand, ICommand, ICommandBase, ICommandReplayable, IJournalCommand, ICustomInterruptibleCommand
    {
        //save design command
        readonly SaveDesignOptions options;
        /// <summary>
        /// Computed once in the constructor: true when the target path is not a native file. It
        /// selects export over save in Apply, and it is also the value CanInterrupt reports.
        /// </summary>
        readonly bool exportingDesign;
        /// <summary>
        /// Non-null only when the five-argument constructor ran; ApplyExport then exports just this
        /// part through ExportHelper.ExportPart instead of the whole document.
        /// </summary>
        readonly IPart partToExport;
        /// <summary>
        /// Used only on the single-part export path, where it goes to ExportHelper.ExportPart, and
        /// when GetExecutableCommand builds an initializer for replay.
        /// </summary>
        readonly bool deepExport;
        /// <summary>
        /// Like deepExport, read only by the single-part export and by the initializer returned
        /// from GetExecutableCommand.
        /// </summary>
        readonly ExportDataType exportDataType;
        /// <summary>
        /// Set true only at the end of CheckModelerBodies, so that check runs at most once per
        /// command; Signature and DoValidateDesignSaved use it to tell whether checkBodiesStatus
        /// holds a real result.
        /// </summary>
        private bool checkBodiesDone;

        //journal members
        private Size? imageSize;
        /// <summary>
        /// Set by ExportImage and null for every other format, so Signature copies it into the
        /// journal options only after an image export.
        /// </summary>
        private bool? imageBackgroundTransparent;
        /// <summary>
        /// Assigned in ExportDocument for just two file types, so only those exports journal an
        /// explicit type; every other export replays from the path alone.
        /// </summary>
        private FileTypes? fileType;
        /// <summary>
        /// Outcome of whichever save or export path ran. Some paths never assign it, for example
        /// the blocking-mesh writers when the integration flag is off, so it then keeps its earlier
        /// value.
        /// </summary>
        private bool success;
        /// <summary>
        /// Filled through the out parameter of CheckModelerBodyCommand.CheckPart, and only
        /// meaningful once checkBodiesDone is true.
        /// </summary>
        private bool checkBodiesStatus;

        /// <summary>
        /// Callback handed to ExportHelper.Initialize that reports, for one evaluation, whether its
        /// structure-tree checkbox is ticked and whether its layer is visible. Both outputs start
        /// as true, so an object with no tree state, or one that is not a datum, datum line or
        /// sketch curve, counts as checked and visible.
        /// </summary>
        private static void GetDatumObjectCheckedStateandVisiblity(IEvaluation eval, out Boolean ischecked, out Boolean layerisvisible)
        {
            ischecked = true;
            layerisvisible = true;
            var structureView = MainForm.Instance.StructureView.TreeView;
            var visibilityState = structureView.GetVisibilityCheckState(eval);
            // Only an explicit Unchecked state clears the flag; any other state, or no state at
            // all, leaves ischecked true.
            if (visibilityState != null && visibilityState.Value == CustomTreeNode.CheckState.Unchecked)
            {
                ischecked = false;
            }

            var datum = eval as IDatum;
            var refline = eval as IDatumLine;
            var sketchCurve = eval as OblaLio.Sketch.ISketchCurve;
            // Starts as true so that evaluations of none of the three layered kinds keep a visible
            // layer.
            bool? layerVisibility = true;
            // The casts are tested in order, so an object matching more than one interface takes
            // the layer from the first matching branch.
            if (datum != null)
            {
                layerVisibility = structureView.GetVisibility(datum.Layer);
            }
            else if (refline != null)
            {
                layerVisibility = structureView.GetVisibility(refline.Layer);
            }
            else if (sketchCurve != null)
            {
                layerVisibility = structureView.GetVisibility(sketchCurve.Layer);
            }
            // A null answer from the tree leaves layerisvisible at its default of true rather than
            // hiding the object.
            if (layerVisibility != null)
            {
                layerisvisible = layerVisibility.Value;
            }
        }

        /// <summary>
        /// Runs inside the Transaction that Apply opens. ExportHelper is initialized with the
        /// product name, version and the visibility callback before either branch, so the export
        /// can query tree state. The single-part path passes success by ref, which lets the helper
        /// set the outcome directly.
        /// </summary>
        void ApplyExport()
        {
            //following methods call CommandExportPartBegin event
            ExportHelper.Initialize(MainForm.LicensedProductName, Application.FileVersion, GetDatumObjectCheckedStateandVisiblity);

            if (partToExport != null)
            {
                // The part, path, optional file type, data type and depth flag go straight to the
                // helper; no type resolution from ExportDocument applies here.
                ExportHelper.ExportPart(partToExport, this.FilePath, options.FileType, exportDataType, deepExport, ref success);
            }
            else
            {
                ExportDocument();
            }
        }

        /// <summary>
        /// Resolves the target file type and hands the work to exactly one writer. An explicit
        /// options.FileType wins. Otherwise the type comes from matching the path against the
        /// save-dialog filter, and when that match yields the XML data-exchange type, the type is
        /// looked up again from the path for export translation, which overwrites entry.
        /// </summary>
        void ExportDocument()
        {
            IInteractionWindow window = base.Window;
            IEvalContext evalContext = window.EvalContext;
            // A window lacking either a root context or an eval context aborts with an
            // unexpected-case exception before any file is touched.
            if (window.RootContext == null || evalContext == null)
            {
                throw Error.UnexpectedCaseException("trying to save from an incomplete window");
            }
            // May be null. Only the default branch and the design-context writers reject a null
            // context; writers that take the window do not need it.
            IDesignContext designContext = window.GetActiveContext<IDesignContext>();

            TranUtil.SuffixAndType entry;
            if (options.FileType.HasValue)
            {
                // FindTypes can return several suffix entries for one type; the first member is
                // taken.
                entry = TranUtil.SuffixAndType.FindTypes(options.FileType.Value).GetFirstMember();
            }
            else
            {
                entry = TranUtil.SuffixAndType.FindEntry(this.FilePath, UserSettings.Default.FileSaveDialogFilter);
                if (entry.Type == FileTypes.XmlDataExchange_XML)
                {
                    TranUtil.SuffixAndType.FindType(this.FilePath, TranUtil.TranslationType.Export, out entry);
                }
            }

            // Only these two types are stored in fileType, which makes Signature journal an
            // explicit type for them and for no other export.
            if (entry.Type == FileTypes.Synchronous_Xi_XT || entry.Type == FileTypes.IGES_Igw)
            {
                fileType = entry.Type; // save for journaling
            }

            switch (entry.Type)
            {
                // An unrecognized type is reported against the path and no writer runs from this
                // case.
                case FileTypes.Unrecognized:
                    FileHelper.UnexpectedFileTypeError(this.FilePath);
                    break;
                // entry.Binary chooses between binary and text output for the DWG writer.
                case FileTypes.AutocadR2018:
                    ExportAcad(window, designContext, entry.Binary);
                    break;

                // All five image types share ExportImage, which maps the entry's file class to the
                // encoder actually used.
                case FileTypes.BMP:
                case FileTypes.Jpeg:
                case FileTypes.GIF:
                case FileTypes.PNG:
                case FileTypes.TIFF:
                    {
                        ExportImage(entry);
                        break;
                    }

                // The XAML writer gets the path as an explicit argument instead of reading
                // FilePath itself.
                case FileTypes.Udtf_Xaml:
                    ExportXaml(designContext, this.FilePath);
                    break;
                case FileTypes.GL_Transmission:
                    ExportGltf(window);
                    break;
                case FileTypes.StlBinary:
                    ExportStl(window);
                    break;
                case FileTypes.MshMixLog:
                    ExportMsh(window);
                    break;
                case FileTypes.CGNS:
                    ExportCGNS(window);
                    break;
                case FileTypes.MELMEDEX:
                    ExportMELMEDEX(window);
                    break;
                case FileTypes.LSDYNA:
                    ExportDYNA(window);
                    break;
                case FileTypes.OpenVdb:
                    ExportVdb(window);
                    break;
                case FileTypes.AMF:
                    ExportAmf(window);
                    break;
                case FileTypes.Vrml2:
                    ExportVrml(designContext);
                    break;
                case FileTypes.OBJ:
                    ExportObj(designContext);
                    break;
                case FileTypes.Ply:
                    ExportPly(designContext);
                    break;
                case FileTypes.KeyShotLiveLink:
                    ExportBip(designContext);
                    break;
                case FileTypes.Pov:
                    ExportPov(designContext);
                    break;
                case FileTypes.Pdf2D:
                    ExportPdf2D(designContext);
                    break;
                case FileTypes.MelmedexMmAssembly:
                    ExportAMM(window);
                    break;
                case FileTypes.MelmedexMmDatasource:
                    ExportMMDOC(window);
                    break;
                case FileTypes.IcemcfdMeshUns:
                    ExportUns(window);
                    break;
                case FileTypes.Stride:
                    ExportStride(window, entry);
                    break;

                // Every type without its own case goes through the view-independent exporter,
                // which needs a design context to supply the root part and the layers.
                default:
                    {
                        if (designContext == null)
                        {
                            throw Error.UnexpectedCaseException("Trying to export 3D geometry with no design context.");
                        }

                        // The master of the root part is exported, together with the
                        // presentation's default layer and the current layer.
                        IPart rootPart = designContext.RootPart.Master();
                        ILayer defaultLayer = designContext.Presentation.DefaultLayer;
                        ILayer currentLayer = designContext.CurrentLayer;

                        // Stays null unless one of the three assembly-mesh types is chosen; when
                        // set, it carries the per-body mesh info into ExportViewIndependent.
                        Dictionary<string, MSHExportInfo> infos = null;
                        // Defaults to the system temp directory and is passed to
                        // ExportViewIndependent even for types that write no mesh files.
                        string tempPath = Path.GetTempPath();
                        // For these three mesh types, each faceted body is first saved as its own
                        // mesh file into a working folder before the main export.
                        if (entry.Type == FileTypes.MelmedexAssemmblyMesh || entry.Type == FileTypes.MelmedexAssemmblyDirMesh || entry.Type == FileTypes.MelmedexFlatFilesZippedMesh)
                        {
                            // These two types use a fresh folder under system temp named "tmp"
                            // plus a new GUID, for example "<temp>\tmp<guid>\", so each export
                            // starts with an empty folder of its own.
                            if (entry.Type == FileTypes.MelmedexAssemmblyMesh || entry.Type == FileTypes.MelmedexFlatFilesZippedMesh)
                            {
                                // need to create temp directory for export.
                                string tmpName = string.Format("tmp{0}", Guid.NewGuid());
                                tempPath = tempPath + tmpName + "\\";
                                if (!string.IsNullOrEmpty(tempPath) && !Directory.Exists(tempPath))
                                {
                                    Directory.CreateDirectory(tempPath);
                                }
                            }
                            // The directory variant instead writes next to the target, in a folder
                            // named after the file without its extension: a target of
                            // "C:\out\model.ext" gives "C:\out\model\".
                            if (entry.Type == FileTypes.MelmedexAssemmblyDirMesh)
                            {
                                string filename = Path.GetFileNameWithoutExtension(options.FilePath);
                                tempPath = Path.GetDirectoryName(options.FilePath) + "\\" + filename + "\\";
                                //create temp directory for export
                                if (!string.IsNullOrEmpty(tempPath) && !Directory.Exists(tempPath))
                                {
                                    Directory.CreateDirectory(tempPath);
                                }
                            }
                            if (tempPath.Length > 0)
                            {
                                // A false return aborts with the generic failure message, and the
                                // view-independent export never runs.
                                if (!ExportHelper.SaveMeshFilePerFacetedBody(window, tempPath, this.FilePath, rootPart, out infos))
                                {
                                    throw CommandException.Create(String.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath));
                                }
                            }
                        }

                        // ExportViewIndependent adds to this list each lightweight body it could
                        // not export.
                        IList<INominalBody> skippedNominals = new List<INominalBody>();
                        success = ExportHelper.ExportViewIndependent(this.FilePath, entry, rootPart, true, defaultLayer, currentLayer, ref skippedNominals, infos, tempPath);

                        if (!success)
                        {
                            // When every body under the root was skipped, the failure is blamed on
                            // lightweight bodies. For example, with 4 bodies and 4 skipped the
                            // lightweight message is used; with 4 bodies and 1 skipped the generic
                            // message is used.
                            if (rootPart.WalkAllBodies.Count() == skippedNominals.Count)
                            {
                                throw CommandException.Create(string.Format(Core.Design.Properties.Resources.FailedToExportDueToSkippedLightweightException, this.FilePath));
                            }
                            else
                            {
                                throw CommandException.Create(string.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath));
                            }
                        }
                        else if (skippedNominals.Any())
                        {
                            // A successful export that skipped some bodies still succeeds, but it
                            // posts a warning that lists the skipped bodies.
                            Session.Current.StatusQueue.ReportStatus(Core.Design.Properties.Resources.SkippedLightweightExportWarning, StatusMessageType.Warning, skippedNominals);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Writes the design to DWG or DXF through the translator. When a design context exists,
        /// each part master first gets lightweight geometry applied for this type, and sheet-metal
        /// markers and datum targets are collected for the translator. For drawing sheets the view
        /// is switched to an identity projection during export and restored in the outer finally,
        /// even if translation throws.
        /// </summary>
        private void ExportAcad(IInteractionWindow window, IDesignContext designContext, bool binary)
        {
            // Default to empty lists so the translator receives valid collections when there is no
            // design context and nothing is collected.
            IList<Pair<Point3D, string>> sheetMetalMarkers = EmptyList<Pair<Point3D, string>>.Default;
            IList<TranUtil.DatumTargetDWG> datumTargets = EmptyList<TranUtil.DatumTargetDWG>.Default;
            IPart masterRootPart = designContext == null ? null : designContext.RootPart.Master();

            if (masterRootPart != null)
            {
                foreach (IPart part in masterRootPart.WalkPartMasters)
                {
                    ExportHelper.ApplyLightWeightGeometry(part, FileTypes.AutocadR2018);
                }

                sheetMetalMarkers = SheetMetalUnfoldHelper.CollectSheetMetalMarkersForAutoCadExport(window, designContext, masterRootPart);
                datumTargets = DatumTargetHelper.CollectDatumTargets(window, designContext, masterRootPart);

                ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(masterRootPart);
                // Unfold pre-processing runs only when the root has unfold info and the user has
                // not asked for bend extent lines in DXF output.
                if (unfoldInfo != null && !UserSettings.Default.SheetMetalSettings.ExportBendExtentLinesDXF)
                {
                    // Extent lines are not requested and they will not be generated at FE model unfolding during export.
                    // Instead, simulate presence of all interacted bends.
                    SheetMetalUnfoldHelper.PreprocessUnfoldedPartBeforeDxfExport(window, designContext, masterRootPart, unfoldInfo);
                }
            }

            // Non-null only for drawing-sheet contexts; it doubles as the flag that tells the
            // outer finally to restore the projection.
            Matrix savedProjection = null;
            try
            {
                var drawingContext = designContext as IDrawingSheetDesignContext;
                if (drawingContext != null)
                {
                    savedProjection = drawingContext.ActiveGraphics.Projection;
                    // Orient camera "Top" because Drawing View Graphics is not updated when AutoCad export happens.
                    SetViewProjectionCommand.Execute(window.ActiveView, Matrix.Identity, true, false);
                }

                // Version, black-and-white and associative-dimension choices all come from the
                // user's AutoCAD file settings, so the output follows those settings and not
                // anything in the command options.
                string exportVersion = AutocadFileSettings.ExportVersionToString(UserSettings.Default.FileSettings.Autocad.ExportVersion);
                bool blackAndWhite = UserSettings.Default.FileSettings.Autocad.BlackAndWhite;
                bool associative = UserSettings.Default.FileSettings.Autocad.AssociateDimsOnExport;

                // By default the output is not scaled and the factor is 1.0. These change only
                // when the window supplies a uniform DWG scale: a scale of 0.5 with ScaleDWGOutput
                // on passes true and 0.5, and with it off passes false and 0.5.
                bool scaleOutput = false;
                double scale = 1.0;
                // Do not do any additional scaling because program will scale the model.
                // For more comments see OblaLio.UserInterface.GraphicsScene.DrawViewOrFigure(DrawContext)
                if (window.DWGOutputUniformScale != null)
                {
                    scaleOutput = UserSettings.Default.FileSettings.Autocad.ScaleDWGOutput;
                    scale = window.DWGOutputUniformScale.Value;
                }

                // The translator is disposed by the using block below, after the export and the
                // failure check.
                Translator.OpenDwgTranslator translator = new Translator.OpenDwgTranslator(Modeler.DefaultModeler.Type, Translator.TranslatorHelper.GetTranslatorDirectory());
                using (translator)
                {
                    // CleanupAfterDXFExport runs on the active view whether ExportDwg returns or
                    // throws, and it runs before success is checked.
                    try
                    {
                        success = translator.ExportDwg(FilePath, binary, exportVersion, blackAndWhite,
                                                       associative, scaleOutput, scale,
                                                       sheetMetalMarkers, datumTargets);
                    }
                    finally
                    {
                        window.ActiveView.CleanupAfterDXFExport();
                    }

                    // The failure exception is thrown inside the using, so the translator is still
                    // disposed and the outer finally still restores the projection.
                    if (!success)
                    {
                        throw CommandException.Create(String.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath));
                    }
                }
            }
            finally
            {
                if (savedProjection != null)
                {
                    // Recover from designContext "world-to-drawing-view" settings.
                    SetViewProjectionCommand.Execute(window.ActiveView, savedProjection, false, false);
                }
            }
        }

        /// <summary>
        /// Writes the facets of the active view to STL through StlWriter, using the document's
        /// length units and an identity transform, then posts a status line with the counts. If
        /// Save fails it returns with success false and posts no status.
        /// </summary>
        void ExportStl(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing STL");
            }
            DesignWindow designWindow = (DesignWindow)window;

            StlWriter stlWriter = new StlWriter(designWindow.ActiveView, designWindow.ActiveView, window.RootContext.Units.LengthProperties.Type, this.FilePath, FacetFormatType.STL);
            success = stlWriter.Save(Matrix.Identity);
            if (!success)
            {
                return;
            }

            // Each noun is singular only for a count of exactly 1; a count of 0 or of more than 1
            // takes the plural resource.
            string cntString = stlWriter.FileCnt == 1 ? Properties.Resources.StlFile : Properties.Resources.StlFiles;
            string bodyString = stlWriter.BodyCnt == 1 ? Properties.Resources.StlBody : Properties.Resources.StlBodies;
            string facetString = stlWriter.FacetCount == 1 ? Properties.Resources.StlFacet : Properties.Resources.StlFacets;

            // Slots 1 and 2 describe the quality, slots 3 to 8 give the file, body and facet
            // counts, each followed by its noun, and a line break comes before the body count.
            string saveString = "{0}: {1} {2}, {3} {4}, \n{5} {6}, {7} {8}";
            string statusString;
            // With system graphics the status names the global tessellation quality; otherwise it
            // names the STL resolution setting. The label and the value swap slots between the two
            // branches.
            if (UserSettings.Default.FileSettings.Stl.UseSystemGraphics)
            {
                statusString = String.Format(saveString, Properties.Resources.StlOut, Properties.Resources.SystemGraphicsQuality, UserSettings.Default.TessellationQuality, stlWriter.FileCnt, cntString, stlWriter.BodyCnt, bodyString, stlWriter.FacetCount, facetString);
            }
            else
            {
                statusString = String.Format(saveString, Properties.Resources.StlOut, UserSettings.Default.FileSettings.Stl.ResolutionType, Properties.Resources.StlQuality, stlWriter.FileCnt, cntString, stlWriter.BodyCnt, bodyString, stlWriter.FacetCount, facetString);
            }

            Session.Current.StatusQueue.ReportStatus(statusString, StatusMessageType.Info);
        }

        /// <summary>
        /// Writes a mesh file by one of three routes chosen from the user's mesh type setting. A
        /// blocking mesh is used only when the integration flag is also on, so a blocking-mesh
        /// setting with the flag off falls through to the tessellated route. A region mesh goes
        /// through the mesh modeler, and anything else is tessellated with StlWriter.
        /// </summary>
        void ExportMsh(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing MSH");
            }

            DesignWindow designWindow = (DesignWindow)window;
            Document document = window.Document as Document;

            if (IncubatorOptions.MelmedexMeshingIntegration && UserSettings.Default.FileSettings.Fluent.MeshType == FluentMeshType.BlockingMesh)
            {
                // Compressed output is used only when the output option is CompressedBinary.
                bool isCompressed = UserSettings.Default.FileSettings.Fluent.OutputOption == FluentOutputOption.CompressedBinary;
                int saveMeshResult = BlockingHelper.SaveMesh(document, FilePath, "Fluent", isCompressed);
                // Only results 2 and 3 from SaveMesh count as success for Fluent blocking meshes.
                // The CGNS, MELMEDEX and LS-DYNA paths below instead treat 0 as success.
                this.success = (saveMeshResult == 2) || (saveMeshResult == 3);
            }
            else if (UserSettings.Default.FileSettings.Fluent.MeshType == FluentMeshType.MelmedexMeshing)
            {
                // Both the mesh modeler and its region mesh config are required; either being null
                // aborts with an unexpected-case exception.
                ILorlaLin amMeshModeler = AmiMeshHelper.GetMeshModeler(window);
                if (amMeshModeler == null)
                {
                    throw Error.UnexpectedCaseException("null Melmedex modeler when writing Fluent assembly Mesh");
                }

                IRegionMeshConfig regionMeshConfig = amMeshModeler.RegionMeshConfig;
                if (regionMeshConfig == null)
                {
                    throw Error.UnexpectedCaseException("null Mesh when writing Fluent assembly Mesh");
                }

                IAssemblyMesh assemblyMesh = AmiMeshHelper.GetTransferAssemblyMesh(document, regionMeshConfig, true);

                // The options bundle the transfer assembly mesh with the modeler's part manager
                // and model manager.
                var mshOptions = new MSHOptions
                {
                    AssemblyMesh = assemblyMesh,
                    PartManager = amMeshModeler.ModelManager.PartManager,
                    ModelManager = amMeshModeler.ModelManager,
                };

                // The cell-based flag is set only for the cell-based format; otherwise the options
                // keep their default.
                if (UserSettings.Default.FileSettings.Fluent.MeshFormat == FluentMeshFormat.CellBased)
                {
                    mshOptions.CreateCellBasedFile = true;
                }

                this.success = LorlaLinWriter.WriteMSH(this.FilePath, mshOptions);
            }
            else // FluentMeshType.Tessellated
            {
                // Same as ExportStl except that it uses the MixLog facet format and the result is
                // this mesh file; the status line is built the same way.
                StlWriter stlWriter = new StlWriter(designWindow.ActiveView, designWindow.ActiveView, window.RootContext.Units.LengthProperties.Type, this.FilePath, FacetFormatType.MixLog);
                success = stlWriter.Save(Matrix.Identity);
                if (!success)
                {
                    return;
                }

                string cntString = stlWriter.FileCnt == 1 ? Properties.Resources.StlFile : Properties.Resources.StlFiles;
                string bodyString = stlWriter.BodyCnt == 1 ? Properties.Resources.StlBody : Properties.Resources.StlBodies;
                string facetString = stlWriter.FacetCount == 1 ? Properties.Resources.StlFacet : Properties.Resources.StlFacets;

                string saveString = "{0}: {1} {2}, {3} {4}, \n{5} {6}, {7} {8}";
                string statusString;
                if (UserSettings.Default.FileSettings.Stl.UseSystemGraphics)
                {
                    statusString = String.Format(saveString, Properties.Resources.StlOut, Properties.Resources.SystemGraphicsQuality, UserSettings.Default.TessellationQuality, stlWriter.FileCnt, cntString, stlWriter.BodyCnt, bodyString, stlWriter.FacetCount, facetString);
                }
                else
                {
                    statusString = String.Format(saveString, Properties.Resources.StlOut, UserSettings.Default.FileSettings.Stl.ResolutionType, Properties.Resources.StlQuality, stlWriter.FileCnt, cntString, stlWriter.BodyCnt, bodyString, stlWriter.FacetCount, facetString);
                }

                Session.Current.StatusQueue.ReportStatus(statusString, StatusMessageType.Info);
            }
        }

        /// <summary>
        /// Saves the blocking mesh in CGNS format, always compressed, and counts only a return of 0
        /// as success. When the integration flag is off nothing is written and success is not
        /// assigned.
        /// </summary>
        void ExportCGNS(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing CGNS");
            }

            DesignWindow designWindow = (DesignWindow)window;
            Document document = window.Document as Document;

            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                bool isCompressed = true;
                this.success = (BlockingHelper.SaveMesh(document, FilePath, "CGNS", isCompressed) == 0);
            }
        }

        /// <summary>
        /// Same pattern as ExportCGNS with a different format name passed to
        /// BlockingHelper.SaveMesh: compressed output, success only on 0, and nothing done when the
        /// integration flag is off.
        /// </summary>
        void ExportMELMEDEX(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing MELMEDEX");
            }

            DesignWindow designWindow = (DesignWindow)window;
            Document document = window.Document as Document;

            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                bool isCompressed = true;
                this.success = (BlockingHelper.SaveMesh(document, FilePath, "MELMEDEX", isCompressed) == 0);
            }
        }

        /// <summary>
        /// Same pattern again for the third blocking-mesh format name: always compressed, 0 means
        /// success, and it is skipped entirely without the integration flag.
        /// </summary>
        void ExportDYNA(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing LS-DYNA");
            }

            DesignWindow designWindow = (DesignWindow)window;
            Document document = window.Document as Document;

            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                bool isCompressed = true;
                this.success = (BlockingHelper.SaveMesh(document, FilePath, "LS-DYNA", isCompressed) == 0);
            }
        }

        /// <summary>
        /// Writes the active view's facets in the VDB facet format through StlWriter; unlike the
        /// STL route it posts no status line after saving.
        /// </summary>
        void ExportVdb(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing VDB");
            }

            DesignWindow designWindow = (DesignWindow)window;

            StlWriter stlWriter = new StlWriter(designWindow.ActiveView, designWindow.ActiveView, window.RootContext.Units.LengthProperties.Type, this.FilePath, FacetFormatType.VDB);
            success = stlWriter.Save(Matrix.Identity);
        }

        /// <summary>
        /// Writes the active view to AMF, compressing the file when the AMF setting asks for it,
        /// then reports file, body and facet counts. A failed save returns silently with success
        /// false.
        /// </summary>
        void ExportAmf(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing AMF");
            }
            DesignWindow designWindow = (DesignWindow)window;

            AmfWriter amfWriter = new AmfWriter(designWindow.ActiveView, designWindow.ActiveView, window.RootContext.Units.LengthProperties.Type, this.FilePath);
            success = amfWriter.Save(Matrix.Identity, UserSettings.Default.FileSettings.Amf.CompressFile);
            if (!success)
            {
                return;
            }

            string cntString = amfWriter.FileCnt == 1 ? Properties.Resources.AmfFile : Properties.Resources.AmfFiles;
            string bodyString = amfWriter.BodyCnt == 1 ? Properties.Resources.AmfBody : Properties.Resources.AmfBodies;
            string facetString = amfWriter.FacetCount == 1 ? Properties.Resources.AmfFacet : Properties.Resources.AmfFacets;

            string saveString = "{0}: {1} {2}, {3} {4}, \n{5} {6}, {7} {8}";
            string statusString;
            // Uses the AMF settings' own system-graphics flag and resolution, not the STL ones, to
            // describe quality in the status line.
            if (UserSettings.Default.FileSettings.Amf.UseSystemGraphics)
            {
                statusString = String.Format(saveString, Properties.Resources.AmfOut, Properties.Resources.SystemGraphicsQuality, UserSettings.Default.TessellationQuality, amfWriter.FileCnt, cntString, amfWriter.BodyCnt, bodyString, amfWriter.FacetCount, facetString);
            }
            else
            {
                statusString = String.Format(saveString, Properties.Resources.AmfOut, UserSettings.Default.FileSettings.Amf.ResolutionType, Properties.Resources.AmfQuality, amfWriter.FileCnt, cntString, amfWriter.BodyCnt, bodyString, amfWriter.FacetCount, facetString);
            }

            Session.Current.StatusQueue.ReportStatus(statusString, StatusMessageType.Info);
        }

        /// <summary>
        /// Writes the design context's root part to VRML using the active window's view, not the
        /// command's own window. The document's length unit is used unless the VRML settings
        /// override it.
        /// </summary>
        void ExportVrml(IDesignContext designContext)
        {
            if (designContext == null)
            {
                throw Error.UnexpectedCaseException("null design context when writing VRML");
            }
            DesignWindow designWindow = (DesignWindow)InteractionWindow.ActiveWindow;
            LengthType lengthType = designContext.Units.LengthProperties.Type;


            if (UserSettings.Default.FileSettings.Vrml.OverrideUnits)
            {
                lengthType = UserSettings.Default.FileSettings.Vrml.NewUnits;
            }

            // A null writer returns without assigning success; otherwise success becomes true once
            // Save returns, so only an exception signals failure.
            IVrmlWriter writer = GraphicsSceneContext.GetVrmlWriter(designContext.RootPart, designWindow.ActiveView, designWindow.ActiveView, lengthType);
            if (writer == null)
            {
                return;
            }

            writer.Save(this.FilePath);
            success = true;
        }

        /// <summary>
        /// Writes PLY in the document's length unit; unlike the VRML, OBJ and XAML writers there is
        /// no unit override setting here.
        /// </summary>
        void ExportPly(IDesignContext designContext)
        {
            if (designContext == null)
            {
                throw Error.UnexpectedCaseException("null design context when writing PLY");
            }
            DesignWindow designWindow = (DesignWindow)InteractionWindow.ActiveWindow;
            LengthType lengthType = designContext.Units.LengthProperties.Type;
            PlyWriter writer = new PlyWriter(designContext.RootPart, designWindow.ActiveView, designWindow.ActiveView, lengthType);
            if (writer == null)
            {
                return;
            }

            writer.Save(this.FilePath);
            success = true;
        }

        /// <summary>
        /// Writes OBJ from the active window's view. The writer is obtained before the units are
        /// resolved, so a null writer returns early without assigning success.
        /// </summary>
        void ExportObj(IDesignContext designContext)
        {
            if (designContext == null)
            {
                throw Error.UnexpectedCaseException("null design context when writing OBJ");
            }
            DesignWindow designWindow = (DesignWindow)InteractionWindow.ActiveWindow;
            ObjWriter writer = GraphicsSceneContext.GetObjWriter(designWindow.ActiveView, designWindow.ActiveView);
            if (writer == null)
            {
                return;
            }

            // Similar Unit handling compared to ExportVrml function 
            LengthType LengthSetting = designContext.Units.LengthProperties.Type;
            if (UserSettings.Default.FileSettings.Obj.OverrideUnits)
            {
                LengthSetting = UserSettings.Default.FileSettings.Obj.NewUnits;
            }
            writer.Save(FilePath, LengthSetting);

            success = true;
        }

        /// <summary>
        /// Sends the active scene to a live-link writer opened on the target path. success is true
        /// only when both SendData and SaveComplete succeed, and a null writer sets it to false at
        /// once.
        /// </summary>
        void ExportBip(IDesignContext designContext)
        {
            if (designContext == null)
            {
                throw Error.UnexpectedCaseException("null design context when writing BIP");
            }
            DesignWindow designWindow = (DesignWindow)InteractionWindow.ActiveWindow;
            KeyShotLiveLink writer = KeyShotLiveLink.Save(FilePath);
            if (writer == null)
            {
                success = false;
                return;
            }
            DesignScene activeView = designWindow.ActiveView;
            // isYup is true only when the document's top view direction is Y; any other direction
            // sends the scene as not Y-up.
            bool isYup = DocumentSettings.GetDocumentSettings(activeView.HostWindow.EvalContext).TopViewDirection == TopViewDirection.Y;

            HyperShotCamera hyperShotCamera;
            // A camera placed in options.Tag overrides the camera from user settings; a Tag of any
            // other type is ignored.
            if (options.Tag is HyperShotCamera)
            {
                hyperShotCamera = (HyperShotCamera)options.Tag;
            }
            else
            {
                hyperShotCamera = UserSettings.Default.FileSettings.Bip.Camera;
            }

            if (writer.SendData(activeView, activeView, isYup, hyperShotCamera, false))
            {
                success = writer.SaveComplete();
            }
            else
            {
                success = false;
            }
        }

        /// <summary>
        /// Writes the active window's view to a POV file; a null writer returns early, and
        /// otherwise success is true once Save returns.
        /// </summary>
        void ExportPov(IDesignContext designContext)
        {
            if (designContext == null)
            {
                throw Error.UnexpectedCaseException("null design context when writing POV");
            }
            DesignWindow designWindow = (DesignWindow)InteractionWindow.ActiveWindow;
            PovWriter writer = GraphicsSceneContext.GetPovWriter(designWindow.ActiveView, designWindow.ActiveView);
            if (writer == null)
            {
                return;
            }
            writer.Save(this.FilePath);
            success = true;
        }

        /// <summary>
        /// Writes the root part to XAML at the given name, in the document's length unit unless the
        /// XAML settings override it.
        /// </summary>
        void ExportXaml(IDesignContext designContext, String name)
        {
            if (designContext == null)
            {
                throw Error.UnexpectedCaseException("null design context when writing XAML");
            }
            DesignWindow designWindow = (DesignWindow)InteractionWindow.ActiveWindow;
            IXamlWriter writer = GraphicsSceneContext.GetXamlWriter(designContext.RootPart, designWindow.ActiveView, designWindow.ActiveView);
            if (writer == null)
            {
                return;
            }

            LengthType lengthType = designContext.Units.LengthProperties.Type;
            if (UserSettings.Default.FileSettings.Xaml.OverrideUnits)
            {
                lengthType = UserSettings.Default.FileSettings.Xaml.NewUnits;
            }
            writer.Save(name, lengthType);

            success = true;
        }

        /// <summary>
        /// Writes the active design scene as GLB. success is cleared first, so a window that is not
        /// a design window returns with false.
        /// </summary>
        void ExportGltf(IInteractionWindow window)
        {
            success = false;
            DesignWindow designWindow = window as DesignWindow;
            if (designWindow == null)
            {
                return;
            }

            try
            {
                // FileMode.Create truncates any existing file at the path before the scene is
                // written.
                using (var stream = File.Open(FilePath, FileMode.Create))
                {
                    bool asExternalTexture = UserSettings.Default.FileSettings.Gltf.TextureAsExternal;

                    // Textures are embedded unless the external-texture setting is on, which is
                    // why the third argument is its negation.
                    success = designWindow.SaveSceneAsGlb(stream, true, !asExternalTexture, false);
                }
            }
            catch (Exception e)
            {
                // Any failure, including failure to open the file, is traced with its stack and
                // rethrown as a command exception carrying the generic message.
                System.Diagnostics.Trace.WriteLine(e.Message + e.StackTrace);
                throw CommandException.Create(String.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath));
            }
        }

        /// <summary>
        /// Renders a snapshot of the active view and saves it as an image. The entry's file class
        /// picks the encoder, and an unmatched class falls back to BMP. The chosen size and
        /// transparency are stored in fields so Signature can journal them for replay.
        /// </summary>
        void ExportImage(TranUtil.SuffixAndType entry)
        {
            try
            {
                ImageFormat format;
                switch (entry.Class)
                {
                    case TranUtil.FileClass.ImageBmp: format = ImageFormat.Bmp; break;
                    case TranUtil.FileClass.ImageJpeg: format = ImageFormat.Jpeg; break;
                    case TranUtil.FileClass.ImagePng: format = ImageFormat.Png; break;
                    case TranUtil.FileClass.ImageTiff: format = ImageFormat.Tiff; break;
                    case TranUtil.FileClass.ImageGif: format = ImageFormat.Gif; break;
                    default: format = ImageFormat.Bmp; break;
                }

                IInteractionWindow window = base.Window;
                Matrix drawingViewToDrawingSheetMatrix = null;
                // Sizes and transparency given in the options, as on replay, take precedence over
                // the values the export options control reads from the window.
                imageSize = options.ImageSize ?? ImageExportOptionsControl.GetImageSize(window);
                imageBackgroundTransparent = options.ImageBackgroundTransparent ?? ImageExportOptionsControl.GetImageBackground(window);

                // A non-unit internal scale multiplies both sides, rounded to the nearest pixel:
                // 1000 by 800 at 1.5 becomes 1500 by 1200, and 333 at 1.5 gives 499.5 plus 0.5,
                // which is 500.
                if (GraphicsScene.SnapshotImageSizeScaleInternal != 1.0)
                {
                    imageSize = new Size(
                        (int)(((Size)imageSize).Width * GraphicsScene.SnapshotImageSizeScaleInternal + 0.5),
                        (int)(((Size)imageSize).Height * GraphicsScene.SnapshotImageSizeScaleInternal + 0.5));
                }

                // For drawing export we vary three image parameters:
                //   imageSize, imageScreenDpi, drawingViewToImageMatrix
                // This way overall resolution is composed of three parts:
                //   imageSize: base image resolution
                //   imageScreenDpi: real resolution of drawing (meter) represented by graphics screen DPI.
                //   drawingViewToImageMatrix: additional uniform scale.
                // For correct rendering "World-To-Screen" transformation (that is presented as a single 
                // GraphicsScene.WorldToScreenMatrix all together) should keep drawing sheet size ratio.
                // As a result GraphicsScene maintains matrix only with uniform scale, and drawingViewToImageMatrix is a translate too.
                float imageScreenDpi = -1;
                // The snapshot always comes from the active view of the command's window.
                GraphicsScene scene = window.ActiveView;
                DrawingWindow drawingWindow = window as DrawingWindow;
                // Only a drawing window exporting its current view gets a screen DPI and a sheet
                // matrix. Otherwise the DPI stays at -1 and the matrix stays null for
                // CreateSnapshot.
                if (drawingWindow != null && UserSettings.Default.DrawingExportImageContent == DrawingExportImageContent.CurrentView)
                {
                    imageScreenDpi = UserSettings.Default.DrawingExportImageQuality;
                    // Use same matrixes that we used to draw graphics result.
                    // Default "DrawingExportImageQuality" will produce same graphics resolution in image as on editing.
                    double width = drawingWindow.Sheet.Width;
                    double height = drawingWindow.Sheet.Height;
                    // The matrix shifts the sheet by minus its centre and scales uniformly by one
                    // over the shorter side. A 0.42 by 0.297 sheet is shifted by (-0.21, -0.1485)
                    // and scaled by about 3.37, so its shorter side spans 1.
                    double scale = width < height ? width : height;
                    drawingViewToDrawingSheetMatrix = Matrix.CreateScale(1.0 / scale) * Matrix.CreateTranslation(Point3D.Origin - new Point3D(width / 2, height / 2, 0));
                }

                // A transparent background is used only when it was requested and the export
                // options control reports the format as supporting it; otherwise the request is
                // dropped.
                bool isTransparent = (bool)imageBackgroundTransparent
                                     && ImageExportOptionsControl.IsTransparentBackgroundSupported(format);
                using (Image bitmap = scene.CreateSnapshot(false, false, UserSettings.Default.AddToolGraphicsToSceneImage, UserSettings.Default.AddDatumsToSceneImage, (Size)imageSize, drawingViewToDrawingSheetMatrix, imageScreenDpi, true, true,
                                                isTransparent))
                {
                    // JPEG goes through an explicit encoder at quality 100; every other format
                    // uses the default Image.Save for that format.
                    if (format == ImageFormat.Jpeg)
                    {
                        SaveImageAsJpeg(bitmap, FilePath, 100);
                    }
                    else
                    {
                        bitmap.Save(FilePath, format);
                    }
                }
                // Set only after the file is written; any exception jumps to the catch, which
                // traces it and throws the generic failure.
                success = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message + e.StackTrace);
                throw CommandException.Create(String.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath));
            }
        }

        /// <summary>
        /// Writes drawing sheets to a PDF, and only when the active window is a drawing window;
        /// otherwise it returns without throwing. With the save-all setting every open drawing
        /// window adds a page at its own sheet size; otherwise only the active sheet is written.
        /// </summary>
        void ExportPdf2D(IDesignContext designContext)
        {
            DrawingWindow window = InteractionWindow.ActiveWindow as DrawingWindow;
            if (window == null)
            {
                return;
            }

            // Each entry pairs a scene with its sheet width and height, in the order the windows
            // are enumerated.
            var sheetViewInfos = new List<Pair<GraphicsScene, Pair<double, double>>>();
            if (UserSettings.Default.Pdf2DSaveAllSheets)
            {
                foreach (GraphicsWindow graphicsWindow in GraphicsWindow.AllWindows)
                {
                    DrawingWindow drawingWindow = graphicsWindow as DrawingWindow;
                    if (drawingWindow != null)
                    {
                        sheetViewInfos.Add(new Pair<GraphicsScene, Pair<double, double>>(drawingWindow.ActiveView, new Pair<double, double>(drawingWindow.Sheet.Width, drawingWindow.Sheet.Height)));
                    }
                }
            }
            else
            {
                GraphicsScene scene = window.ActiveView;
                sheetViewInfos.Add(new Pair<GraphicsScene, Pair<double, double>>(scene, new Pair<double, double>(window.Sheet.Width, window.Sheet.Height)));
            }

            string exportStatus = null;

            try
            {
                if (!GraphicsSceneContext.SaveAsPdf(FilePath, sheetViewInfos))
                {
                    exportStatus = String.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath);
                }
            }
            catch (Exception e)
            {
                // The exception's message is used as the format string, with the path as its
                // argument.
                exportStatus = String.Format(e.Message, this.FilePath);
            }

            // The exception is thrown after the try, so it cannot be caught again by the catch
            // above.
            if (exportStatus != null)
            {
                throw CommandException.Create(exportStatus);
            }
        }

        /// <summary>
        /// Exports assembly mesh data. It finds the mesh modeler and model manager, decides whether
        /// the region mesh config must be rebuilt, gives blockings without mesh a default mesh,
        /// transfers the block mesh, and saves an unstructured mesh for engineering topology. Each
        /// failing stage deletes the temp folder before throwing; after the final write the temp
        /// files are removed whatever the outcome.
        /// </summary>
        void ExportAMM(IInteractionWindow window)
        {
            // The existing target is removed first, so a failure at any later stage leaves no file
            // at the path.
            if (System.IO.File.Exists(FilePath))
            {
                //remove the original file because it might be existed
                System.IO.File.Delete(FilePath);
            }

            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing Melmedex Modeler Mesh");
            }
            Document evalContext = window.Document as Document;

            // Get the appropriate objects for exporting model manager 
            ILorlaLin amMeshModeler = AmiMeshHelper.GetMeshModeler(window);
            ICyroTra amModelManager = AmiMeshHelper.GetModelManager(window);

            // AddUnique puts the current document into the set exactly once, even when it is
            // already listed among the external documents.
            ICollection<Document> externalDocuments = BlockingHelper.GetAllExternalDocuments(evalContext);
            externalDocuments.AddUnique(evalContext);

            // If either object is null, look in external part files until both objects are found
            foreach (Document doc in externalDocuments)
            {
                if (amMeshModeler != null && amModelManager != null)
                {
                    break;
                }

                if (amMeshModeler == null)
                {
                    ILorlaLin tempAmMeshModeler = AmiMeshHelper.GetMeshModeler(doc);
                    if (tempAmMeshModeler != null)
                    {
                        amMeshModeler = tempAmMeshModeler;
                    }
                }

                if (amModelManager == null)
                {
                    ICyroTra tempAmModelManager = AmiMeshHelper.GetModelManager(doc);
                    if (tempAmModelManager != null)
                    {
                        amModelManager = tempAmModelManager;
                    }
                }
            }

            // Only the mesh modeler is mandatory. A missing model manager is allowed and only
            // takes away the fallback for the assembly id below.
            if (amMeshModeler == null)
            {
                throw Error.UnexpectedCaseException("null Melmedex modeler when exporting Mesh Modeling data");
            }

            // try using system temp dir first, with a special dir.
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // A randomly named folder under system temp holds the working files for this export.
            System.IO.Directory.CreateDirectory(directory);

            if (string.IsNullOrEmpty(directory))
            {
                directory = FilePath;
            }

            IRegionMeshConfig rmc = amMeshModeler.RegionMeshConfig;

            // Becomes true when a blocking with a region mesh is out of date, when its mesh is up
            // to date but it is not exported as engineering topology, or when it has no region
            // mesh but is exported as engineering topology. Only the other two combinations leave
            // it unchanged.
            bool regionMeshCfgNeedsUpdate = false;
            ICollection<IBlocking> allBlockings = new List<IBlocking>();
            // Collects every blocking that has no region mesh, whatever its engineering-topology
            // flag.
            ICollection<IBlocking> etBlockings_without_mesh = new List<IBlocking>();

            foreach (Document doc in externalDocuments)
            {
                foreach (IBlocking blocking in BlockingHelper.GetBlockings(doc))
                {
                    allBlockings.Add(blocking);

                    if (BlockingHelper.HasRegionMeshOnBlockings(doc, new IBlocking[] { blocking }))
                    {
                        if (!BlockingHelper.IsRegionMeshUpToDate(blocking))
                        {
                            regionMeshCfgNeedsUpdate = true;
                        }
                        else if (!blocking.ExportAsEngineeringTopology)
                        {
                            // top to not top, but mesh "up to date"
                            regionMeshCfgNeedsUpdate = true;
                        }
                    }
                    else
                    {
                        etBlockings_without_mesh.Add(blocking);

                        // top to not top
                        if (blocking.ExportAsEngineeringTopology)
                        {
                            // clear out cached mesh data for engineering topology blockings that do not have region mesh data.
                            regionMeshCfgNeedsUpdate = true;
                        }
                    }
                }
            }

            string message = null;

            if (regionMeshCfgNeedsUpdate)
            {
                string file = Path.Combine(directory, "mesh.hyd"); // the file name will not be used because we save and load from a string stream

                // Saving and reloading produces a fresh RegionMeshConfig in rmc, so the removal
                // below acts on that copy. If the file does not appear, rmc stays the modeler's
                // own config and the removal acts on it.
                rmc.SaveToFile(file, MeshFileTypeEnum.StringFile);

                if (System.IO.File.Exists(file))
                {
                    rmc = new RegionMeshConfig();
                    rmc.LoadFromFile(file, MeshFileTypeEnum.StringFile);
                    System.IO.File.Delete(file);
                }

                // Mesh belonging to engineering-topology blockings is stripped from the config
                // before the transfer.
                BlockingHelper.RemoveEngineeringTopologyBlockingMeshFromRegionMesh(rmc, allBlockings);
            }

            // this should guarantee that the engineering topology blockings will get a default mesh.
            if (!etBlockings_without_mesh.IsEmpty())
            {
                // Every blocking collected without a region mesh gets one set on the current
                // document.
                BlockingHelper.SetRegionMeshOnBlockings(evalContext, etBlockings_without_mesh, true, false);
            }

            bool transferAssemblyMesh = true; // avoid generating extra mesh in case user does not need the assembly mesh data.

            try
            {
                // A false return keeps the generic failure message, while an exception's message
                // is used as a format string with the path.
                this.success = BlockingHelper.TransferBlockMesh(externalDocuments, rmc, transferAssemblyMesh);

                if (!success)
                {
                    message = string.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath);
                }
            }
            catch (Exception e)
            {
                message = string.Format(e.Message, this.FilePath);
            }

            // On failure the whole temp folder is deleted recursively before the command exception
            // is thrown.
            if (!success)
            {
                if (System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.Delete(directory, true);
                }

                throw CommandException.Create(message);
            }

            // An id of 0 from the active window triggers the fallback to the model manager's root
            // assembly. Without a model manager the id stays 0.
            uint assemblyId = AmiMeshHelper.GetAssemblyIdForExport(InteractionWindow.ActiveWindow);
            
            if (assemblyId == 0 && amModelManager != null)
            {
                assemblyId = amModelManager.RootAssembly.Id;
            }

            string unsFile = System.IO.Path.Combine(directory, "unstruct_mesh.uns"); // the file name will not be used because we save and load from a string stream

            // Filled by reference with the ids of the parts whose unstructured mesh was saved.
            ICollection<uint> partIds = null;
            bool exportInactiveBlockings = true; // the ET blockings need the mesh data as inactive blocking also. it will help to call prepare topology during loading back.

            try
            {
                this.success = BlockingHelper.SaveUnstructMeshForEngineeringTopologyViaExportAMM(externalDocuments, unsFile, ref partIds, exportInactiveBlockings);

                if (!success)
                {
                    message = string.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath);
                }
            }
            catch (Exception e)
            {
                message = string.Format(e.Message, this.FilePath);
            }

            // On failure the part ids and the UNS path are cleared, and the file and the temp
            // folder are deleted before throwing.
            if (!success)
            {
                partIds = null;

                if (System.IO.File.Exists(unsFile))
                {
                    System.IO.File.Delete(unsFile);
                }

                unsFile = null;

                if (System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.Delete(directory, true);
                }

                throw CommandException.Create(message);
            }

            // The options combine the possibly rebuilt region mesh, the modeler's part manager and
            // meshing state engine, the assembly id, the document id, the temp folder, the UNS
            // file and the saved part ids.
            AMMOptions AMMOptions = new AMMOptions
            {
                RegionMesh = rmc,
                PartManager = amMeshModeler.ModelManager.PartManager,
                MeshingStateEngine = amMeshModeler.MeshStateEngine,
                AssemblyId = assemblyId,
                UniqueGuid = evalContext.Id,
                TempDir = directory,
                UNSMeshFileForEngineeringTopology = unsFile,
                PartIdsForEngineeringTopology = partIds
            };

            // The UNS file and the temp folder are removed after writing whatever the result, and
            // only then is success checked.
            this.success = LorlaLinWriter.WriteAMM(this.FilePath, AMMOptions);

            if (System.IO.File.Exists(unsFile))
            {
                System.IO.File.Delete(unsFile);
            }

            if (System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.Delete(directory);
            }

            if (!success)
            {
                throw CommandException.Create(String.Format(Core.Design.Properties.Resources.FailedToExportException, this.FilePath));
            }
        }

        /// <summary>
        /// Writes the document's model manager configuration. The manager must exist for the
        /// window's document, its persistence key is set before export, and the target path is
        /// split into directory and file name for the call.
        /// </summary>
        void ExportMMDOC(IInteractionWindow window)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("Null interaction window when writing Model Manager configuration.");
            }

            ICyroTra amModelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(window.Document);
            if (amModelManager == null)
            {
                throw Error.UnexpectedCaseException("Document does not have an associated Model Manager instance.");
            }

            amModelManager.SetPersistenceKey("SCEXPORT");

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(FilePath);

            amModelManager.ExportToMMDOCFileFormat(fileInfo.DirectoryName, fileInfo.Name);
        }

        /// <summary>
        /// Writes an unstructured mesh of the window's document, compressed only when the output
        /// option is Compressed; the helper's return becomes success.
        /// </summary>
        void ExportUns(IInteractionWindow window)
        {
            if (base.Window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing ICEM (.uns) Mesh");
            }
            Document document = window.Document as Document;
            bool isCompressed = UserSettings.Default.FileSettings.Icemcfd.OutputOption == IcemcfdOutputOption.Compressed;
            this.success = BlockingHelper.SaveIcemMesh(document, FilePath, isCompressed);
        }

        /// <summary>
        /// Saves the window's root part as project or solution files, chosen by the entry name. Any
        /// other entry name aborts with an unexpected-case exception.
        /// </summary>
        void ExportStride(IInteractionWindow window, TranUtil.SuffixAndType entry)
        {
            if (window == null)
            {
                throw Error.UnexpectedCaseException("null interaction window when writing Stride");
            }

            IPart part = CurrentPartHelper.GetRootPart(window);
            if (entry.Name == "strideProjectFiles")
            {
                StrideTranslator.SaveToStrideProject(part, FilePath);
            }
            else if (entry.Name == "strideSolutionFiles")
            {
                StrideTranslator.SaveToStrideSolution(part, FilePath);
            }
            else
            {
                throw Error.UnexpectedCaseException("Todo");
            }

        }

        /// <summary>
        /// Searches the installed image encoders in order and returns the first whose MIME type
        /// matches exactly, or null when none matches.
        /// </summary>
        static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Saves through the JPEG encoder with a single quality parameter; ExportImage passes 100,
        /// the top of the 0 to 100 quality range.
        /// </summary>
        void SaveImageAsJpeg(Image image, String fileName, long compression)
        {
            ImageCodecInfo encoder = GetEncoderInfo("image/jpeg");
            EncoderParameters ep = new EncoderParameters(1);
            ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, compression);
            image.Save(fileName, encoder, ep);
        }
        // This method returns true if the async save is successful, false otherwise 
        public static bool Execute(IInteractionWindow window, String fileName)
        {
            IDocument document = null;
            if (window != null)
            {
                document = window.Document;
            }
            return Execute(window, SaveDesignOptions.CreateSaveOptions(document, fileName, false));
        }

        /// <summary>
        /// A view-only license blocks the command and returns false unless the application runs
        /// embedded; otherwise the result is whatever the session's command execution returns.
        /// </summary>
        public static bool Execute(IInteractionWindow window, SaveDesignOptions options)
        {
            if ((License.Instance.IsViewOnly) && !ApplicationHelper.Instance.IsEmbedded)
            {
                return false;
            }
            else
            {
                return Session.Current.ExecuteCommand(new SaveDesignCommand(window, options));
            }
        }

        /// <summary>
        /// Exports one part with options built from the part's own document and the active window.
        /// partToExport must be non-null because its definition is read first. The view-only check
        /// here has no embedded exception.
        /// </summary>
        public static bool Execute(IPart partToExport, bool deepExport, String fileName, ExportDataType exportDataType)
        {
            if (License.Instance.IsViewOnly)
            {
                return false;
            }

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(partToExport.Definition.Document, fileName, false);
            SaveDesignCommand command = new SaveDesignCommand(window, options, partToExport, deepExport, exportDataType);
            return Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// options must be non-null, because its path is read here to decide whether the command
        /// saves or exports.
        /// </summary>
        public SaveDesignCommand(IInteractionWindow window, SaveDesignOptions options)
            : base(window)
        {
            this.options = options;
            // A path in a format other than the native one is written by an exporter.
            this.exportingDesign = !FileName.IsNativeFile(options.FilePath);
        }

        /// <summary>
        /// Chains to the two-argument constructor, so exportingDesign is still decided by the path
        /// before the part-export settings are stored.
        /// </summary>
        public SaveDesignCommand(IInteractionWindow window, SaveDesignOptions options, IPart partToExport, bool deepExport, ExportDataType exportDataType)
            : this(window, options)
        {
            this.partToExport = partToExport;
            this.deepExport = deepExport;
            this.exportDataType = exportDataType;
        }

        /// <summary>
        /// Read from options on every access, so every writer and the journal see the same path.
        /// </summary>
        string FilePath { get { return options.FilePath; } }

        /// <summary>
        /// Formats the command-name resource with the path; Name uses it for this command's own
        /// path.
        /// </summary>
        public static string GetCommandName(string filePath)
        {
            return string.Format(Properties.Resources.SaveDesignCommandName, filePath);
        }

        public string Name
        {
            get
            {
                return GetCommandName(FilePath);
            }
        }

        /// <summary>
        /// No preparation step; all work happens in Apply.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Exports run inside a Transaction. The native save opens none here, because ApplySave
        /// hands the actual write to SaveDocumentCommand through the session.
        /// </summary>
        public void Apply()
        {
            if (exportingDesign)
            {
                using (new Transaction())
                {
                    ApplyExport();
                }
            }
            else
            {
                ApplySave();
            }
        }

        /// <summary>
        /// No completion step; journaling and validation happen in Finally.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Under legacy behaviour the command registers itself and writes a validation entry to the
        /// journal that names ValidateDesignSaved for replay. Otherwise, when replay validation is
        /// on, it validates at once against the journaled check status and shows an error if
        /// validation fails.
        /// </summary>
        public void Finally(bool succeeded)
        {
            if (LegacyBehavior.IsLegacy(1.152))
            {
                JournalManager.Instance.JournalValidateClass = this;
                string buildHeader = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
                string str = JournalManager.BuildJournalValidateContents(this, buildHeader, "ValidateDesignSaved");
                JournalManager.Instance.WriteToJournal(str);
            }
            else if (JournalManager.Instance.ValidateDuringReplay)
            {
                string message;
                if (!DoValidateDesignSaved(options, out message))
                {
                    JournalManager.ShowValidationError(string.Format("{0} validation failed. {1}", GetType().Name, message));
                }
            }
        }

		/// <summary>
		/// Saves natively in five progress steps. When the active part can be separated into its
		/// own document and the options ask for it, the separation runs before the save. A
		/// save-as-copy separation uses a context that is removed after saving; a normal separation
		/// opens a new window and retargets the save at the new part's context.
		/// </summary>
		void ApplySave()
        {
            IInteractionWindow window = base.Window;
            IEvalContext evalContext = window.EvalContext;
            if (window.RootContext == null || evalContext == null)
            {
                throw Error.UnexpectedCaseException("trying to save from an incomplete window");
            }

            using (ProgressTrackerTask progress = new ProgressTrackerTask(5))
            {
                progress.Step(Properties.Resources.ProgressSavingDesign);

                if (!GraphicsSceneContext.IsException)
                {
                    IDesignContext designContext = window.GetActiveContext<IDesignContext>();
                }

                progress.Step(Properties.Resources.ProgressSavingDesign);

                bool removeContext = false;
                IPart partToSeparate;
                // Separation also requires SeparatePart in the options and a part that is not its
                // parent's root part; otherwise the save targets the window's own eval context.
                if (IsExternalizable(window, options.SaveAsNewVersionForUnfoldPart, out partToSeparate) &&
                    options.SeparatePart && partToSeparate != partToSeparate.Parent.RootPart)
                {
                    // Snapshot of the removable documents before separation, so the finally block
                    // can tell which ones the separation added.
                    HashSet<IDocument> removableDocumentsBeforeSeparation = DocManager.Instance.GetRemovableDocuments(null);
                    try
                    {
                        if (options.SaveAsCopy)
                        {
                            // The copy case saves the separated context and sets removeContext, so
                            // that document is removed right after the save.
                            evalContext = SeparatePartHelper.SeparatePart(partToSeparate, true).Context;
                            removeContext = true;
                        }
                        else
                        {
                            //"all window" case - SeparatePart is not a simple function!!
                            //Function may create call additional windows for the same document 
                            //(CreateWindowIfAllAreClosed option is hardcoded as true inside function body)

                            Matrix worldToScreen = window.SelectedView.Projection;
                            IPart newPart = null;

                            //1) *** Save data in source document (the parent part for external document could be changed).
                            Session.Current.ExecuteCommand(string.Empty, new Task(delegate ()
                                {
                                    newPart = SeparatePartHelper.SeparatePart(partToSeparate, true, true, options.SaveAsNewVersionForUnfoldPart);
                                }));

                            //2) *** Create new external document and optionally initialize on the fly visualization if needed.
                            DesignWindow resDW = MainForm.CreateAutoscaledDesignWindow(new CreateDesignWindowInfo(newPart));

                            //3) *** Update view. We cannot call DesignWindow::UpdateHomeView() because we need custom method
                            //again - transaction flag openning is not allowed here.
                            if (options.SaveAsNewVersionForUnfoldPart)
                            {
                                // Only for an unfold new version does the new window take the old
                                // projection and record it as its home view.
                                resDW.SelectedView.SetProjectionInternal(worldToScreen, true, false, true, true);
                                resDW.CaptureHomeProjection();
                            }

                            partToSeparate = newPart;
                            evalContext = newPart.Context;
                        }
                    }
                    finally
                    {
                        //*** Cleanup redundant documents in case of exception or in case of saving to copy.
                        if (!options.SaveAsCopy)
                        {
                            //in case of exception or saving to copy we need to remove unaccounted documents 
                            //that might be created inside the separate file burocracy (can be implemented using any method 
                            //from SeparatePartHelper possibly)
                            HashSet<IDocument> removableDocumentsAfterSeparation = DocManager.Instance.GetRemovableDocuments(null);
                            removableDocumentsAfterSeparation.ExceptWith(removableDocumentsBeforeSeparation);
                            foreach (IDocument document in removableDocumentsAfterSeparation)
                            {
                                DocManager.Instance.RemoveDocument(document, true);
                            }
                        }
                    }
                }

                progress.Step(Properties.Resources.ProgressSavingDesign);

                // Times only the document save, traced once the step finishes.
                double start = SwissClock.SecondsTick;

                SaveDocumentCommand save = new SaveDocumentCommand(evalContext, options);

                Session.Current.ExecuteCommand(save);
                // The native save's outcome comes from the nested command's IsSuccess.
                this.success = save.IsSuccess;

                // The temporary copy document is removed only after its save has run.
                if (removeContext)
                {
                    IDocument doc = evalContext.Document;
                    DocManager.Instance.RemoveDocument(doc, true);
                }

                progress.Step(Properties.Resources.ProgressSavingDesign);

                double dt = SwissClock.SecondsTick - start;
                System.Diagnostics.Trace.WriteLine(String.Format("SaveDesign: saved design in {0:F3} s.\n", dt));

                // Windows and titles are refreshed for the contexts of all related documents plus
                // the context that was saved.
                MainForm.UpdateWindowsAndTitle(
                    Walk.Over(options.RelatedDocuments.ConvertAll(DocManager.GetEvalContext), evalContext)
                    );
                progress.Step(Properties.Resources.ProgressSavingDesign);
            }
        }

        /// <summary>
        /// Compiled in only for DEBUG builds; calls to it vanish elsewhere. It picks the design
        /// context's root master when a design context exists, and otherwise the design's root
        /// part.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        void CheckModelerBodiesInDesignContext(IDesignContext designContext, IEvalContext evalContext)
        {
            IPart checkPart;
            if (designContext != null)
            {
                checkPart = designContext.RootPart.Master();
            }
            else
            {
                checkPart = Design.GetDesign(evalContext).RootPart;
            }
        }

        /// <summary>
        /// DEBUG-only check of the modeler bodies, run at most once per command. For one modeler
        /// type it returns before checking, which leaves checkBodiesDone false.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        void CheckModelerBodies(IPart checkPart)
        {
            if (checkBodiesDone)
            {
                return;
            }

            // This function is hardly to manual test - due to "Unexpected Case Exception" that is thrown into CmdExecute() function
            // to prevent this behaviour - put this check before the CheckModelerBodies() call.
            // This behaviour is actual for SC.Parasolid as well

            // correct behaviour according to latest SDK
            if (Modeler.DefaultModeler.IsParasolid) return; // OL INF 357304 -- DO NOT COMMENT THIS LINE OUT!!!

            double start = SwissClock.SecondsTick;
            // Checks at unit-test level and stores the pass state in checkBodiesStatus; the
            // returned body count and the elapsed time go to the trace.
            int result = CheckModelerBodyCommand.CheckPart(checkPart, ModelerCheckLevel.UnitTest, out this.checkBodiesStatus);
            double delta = SwissClock.SecondsTick - start;

            System.Diagnostics.Trace.WriteLine(String.Format("SaveDesign: checked {0} bodies in {1:F3} s.\n", result, delta));
            checkBodiesDone = true;
        }

        // This function now encompasses all the logic to first check if its possible to separate an external part. If its possible,
        // it returns the part to be separated, if its not, it returns null.
        // The logic is scattered in many other places but the function can be used to centralize all the logic behind this process.
        // There are other places in the code to be refactored so that this function can be used when these separate parts happen:
        //        Some of the other channels through which this check happens: SaveDesignCommand -> SeparateDesignCommand, UpdateAllCommand, 
        //           PasteUndoProcessor, SelectionManipulationProcessor, PasteStatObjectProcessor, MoveComponentProcessor, MergeComponentProcessor, 
        //           SplitComponentProcessor, DragAndDropCommand, DuplicateSelection, CutAndPasteCommand
        //        There are more functions which could use this logic.
        public static bool IsExternalizable(IInteractionWindow window, bool saveAsNewVersionForUnfoldPart, out IPart partToSeparate)
        {
            if (window == null)
            {
                return TryGetHelper.Failed<IPart>(out partToSeparate);
            }
            IModelSpaceDesignContext context = window.GetActiveContext<IModelSpaceDesignContext>();
            if (context == null)
            {
                return TryGetHelper.Failed<IPart>(out partToSeparate);
            }
            // All model-space contexts of the window are gathered so the loop below can reject the
            // part if any of them has a different root master.
            List<IModelSpaceDesignContext> contexts = new List<IModelSpaceDesignContext>(window.RootContext.WalkContexts<IModelSpaceDesignContext>());
            if (context is IRedlineContext)
            {
                // Redline parts are currently unsupported
                return TryGetHelper.Failed<IPart>(out partToSeparate);
            }
            partToSeparate = context.RootPart.Master();
            if (Part.IsRootPart(partToSeparate))
            {
                return TryGetHelper.Failed<IPart>(out partToSeparate);
            }
            else if (!saveAsNewVersionForUnfoldPart && SheetMetalHelper.IsUnfoldedSheetMetalPart(partToSeparate))
            {
                return TryGetHelper.Failed<IPart>(out partToSeparate);
            }
            if (partToSeparate is IRedlinePart)
            {
                return TryGetHelper.Failed<IPart>(out partToSeparate);
            }
            foreach (IModelSpaceDesignContext otherContext in contexts)
            {
                //can't be the flipped icon state or for the top level.
                if (partToSeparate != otherContext.RootPart.Master())
                {
                    return TryGetHelper.Failed<IPart>(out partToSeparate);
                }
            }
            return true;
        }

        /// <summary>
        /// True when the root has bodies of its own. Otherwise, when the root has a single
        /// component, it looks at that component's source occurrence: first its own bodies, then
        /// any body found by walking. hasComponents starts as count greater than zero and, for a
        /// single component, stays true only if the source occurrence is the root itself.
        /// </summary>
        public static bool RootHasBodiesOrComponents(IPart rootPart, out bool hasComponents)
        {
            if (rootPart == null){
                return TryGetHelper.Failed<bool>(out hasComponents);
            }
            IPart rootDefinition = rootPart;
            hasComponents = rootPart.Components.Count > 0;
            if (rootPart.Bodies.Count > 0)
            {
                return true;
            }
            IComponent singleComponent;
            if (rootPart.Components.TryGetSingleMember(out singleComponent))
            {
                rootDefinition = singleComponent.SourceOccurrence;
                hasComponents = hasComponents && rootDefinition == rootPart; //then its not file
                if (rootDefinition.Bodies.Count > 0)
                {
                    return true;
                }
                // The walk returns true on the first body found, so no full count is built.
                foreach (var _ in rootDefinition.WalkAllBodies)
                { //file
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every part master under the root and returns true at the first nominal body; a
        /// null root or a root with no such body gives false.
        /// </summary>
        public static bool HasBodies(IPart rootPart)
        {
            if (rootPart == null)
            {
                return false;
            }

            foreach (IPart part in rootPart.WalkPartMasters)
            {
                foreach (INominalBody _ in part.WalkChildren<INominalBody>())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same walk as HasBodies, but it looks for blockings; a null root gives false.
        /// </summary>
        public static bool HasBlocking(IPart rootPart)
        {
            if (rootPart == null)
            {
                return false;
            }

            foreach (IPart part in rootPart.WalkPartMasters)
            {
                foreach (IBlocking _ in part.WalkChildren<IBlocking>())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validation with both flags true, so the body-check status joins the result whenever this
        /// run actually performed the check.
        /// </summary>
        public bool ValidateDesignSaved()
        {
            string debugString;
            return DoValidateDesignSaved(true, true, out debugString);
        }

        /// <summary>
        /// A journaled status of null means no check was recorded and only the file is validated.
        /// True includes the body status; false passes a false status flag, so the body result is
        /// ignored.
        /// </summary>
        public bool DoValidateDesignSaved(SaveDesignOptions options, out string debugString)
        {
            bool? journalCheckBodiesStatus = options.CheckBodiesStatus;
            return DoValidateDesignSaved(journalCheckBodiesStatus.HasValue, journalCheckBodiesStatus != false, out debugString);
        }

        /// <summary>
        /// The body status joins the result only when the journal recorded a check, this run also
        /// checked, and the journal status is true. Otherwise the result is success and the file
        /// existing. Building the debug string is wrapped so a failure there only replaces the
        /// message and does not stop the return.
        /// </summary>
        public bool DoValidateDesignSaved(bool journalCheckBodiesDone, bool journalCheckBodiesStatus, out string debugString)
        {
            if (journalCheckBodiesDone && checkBodiesDone && journalCheckBodiesStatus)
            {
                try
                {
                    debugString = string.Format("FilePath=\"{0}\": success={1} && File.Exists(FilePath)={2} && checkBodiesStatus={3}", FilePath, success, File.Exists(FilePath), checkBodiesStatus);
                }
                catch (Exception e)
                {
                    debugString = e.Message;
                }
                return success && File.Exists(FilePath) && checkBodiesStatus;
            }

            try
            {
                debugString = string.Format("FilePath=\"{0}\": success={1} && File.Exists(FilePath)={2}", FilePath, success, File.Exists(FilePath));
            }
            catch (Exception e)
            {
                debugString = e.Message;
            }
            return success && File.Exists(FilePath);
        }

        /// <summary>
        /// Builds the journal argument string. It is empty in one application mode. When chapters
        /// are being written it records a new file name from a resource, built from the directory
        /// and the base name. Otherwise the journal options receive the check status, image size,
        /// transparency and file type, and are serialized with the quoted path.
        /// </summary>
        public string Signature
        {
            get
            {
                if (ApplicationHelper.Instance.IsDisco)
                {
                    return string.Empty;
                }

                if (Session.WritingChapters)
                {
                    string fileName = Path.GetFileNameWithoutExtension(FilePath);
                    string directory = Path.GetDirectoryName(FilePath);
                    // Adds a trailing separator when missing, so "C:\out" becomes "C:\out\" before
                    // the base name is appended.
                    if (!string.IsNullOrEmpty(directory) && !directory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        directory = directory + Path.DirectorySeparatorChar.ToString();
                    }
                    string newFile = string.Format(Properties.Resources.NewDocumentFileAppend, directory + fileName);
                    return JournalHelper.BuildOptionsString(new object[] { newFile });
                }

                JournalSaveDesignOptions journalOptions = options.JournalOptions;
                if (!checkBodiesDone)
                {
                    // A null status is journaled when no check ran, which DoValidateDesignSaved
                    // later reads as no body check to validate.
                    journalOptions.CheckBodiesStatus = null;
                }
                else
                {
                    journalOptions.CheckBodiesStatus = checkBodiesStatus;
                }
                if (imageSize.HasValue)
                {
                    journalOptions.ImageSize = imageSize.Value;
                }
                if (imageBackgroundTransparent.HasValue)
                {
                    journalOptions.ImageBackgroundTransparent = imageBackgroundTransparent.Value;
                }
                if (fileType.HasValue)
                {
                    journalOptions.FileType = fileType.Value;
                }

                string optionsString = journalOptions.ToXmlString();
                string quotedPath = StringHelper.Quote(FilePath);
                // The options XML is left out entirely when it is empty, and only the quoted path
                // is written.
                if (!string.IsNullOrEmpty(optionsString))
                {
                    return JournalHelper.BuildOptionsString(new object[] { quotedPath, optionsString });
                }
                return JournalHelper.BuildOptionsString(new object[] { quotedPath });
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get
            {
                return false;
            }
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            return null;
        }

        /// <summary>
        /// The initializer uses the currently active window rather than this command's window,
        /// along with the command's options and part-export settings.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            return new SaveDesignCommandInitializer(InteractionWindow.ActiveWindow, options, partToExport, deepExport, exportDataType);
        }

        /// <summary>
        /// Only exports can be interrupted; a native save always reports false.
        /// </summary>
        bool ICustomInterruptibleCommand.CanInterrupt
        {
            get
            {
                return exportingDesign;
            }
        }
    }
}
