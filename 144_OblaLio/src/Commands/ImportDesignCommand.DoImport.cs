/*
 * Imports a design file into the current design. DoImport checks the licence and tries the IDF and
 * Stride importers first. Only when both decline does it pick a translator from the file type
 * entry, fill a list of DataArray records and hand them to ProcessImportedData.
 * ProcessImportedData creates or reuses the target part, scales the data, builds the assembly and
 * writes validation data. TryImportAcadFile, TranslateFiles and CheckDocumentImportType work on
 * the instance fields entry, fileName, componentName, importOntoThisPart, importedPart and window,
 * which these methods both read and change. Wire bodies left in the records' geometry containers
 * are disposed once processing ends.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using static OblaLio.MainForm;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.QIF;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OblaLio.Validation;

namespace OblaLio.Commands
{
    public partial class ImportDesignCommand : Disposable, ICommand, ICommandBase
    {
        /// <summary>
        /// Imports an AutoCAD-type drawing onto the current part of a design window, creating the
        /// window when needed. If no solid data results, or the reduced ELMEVIK licence discards
        /// it, bodies already on that part are registered for validation and importedPart is
        /// cleared. Otherwise one DataArray pointing at the first solid result's translated file is
        /// queued, and importOntoThisPart is set so ProcessImportedData adds to that part.
        /// </summary>
        void TryImportAcadFile(IList<TranUtil.DataArray> data, IList<TranUtil.DataArray> autoCadSatData, IDictionary<ISolidBody, OblaLio.INominalBody> solidToNominal, 
            OblaLio.Validation.ImportFileInformation importFileInformation, OblaLio.Validation.ValidateMode validateMode, double importStartTime)
        {
            // The loop body runs once; each path leaves by break or by an exception.
            while (true)
            {
                // A window is created when there is none or when its evaluation context differs
                // from the design's, so the drawing goes into a window bound to this design.
                if (window == null || ((IHostWindow) window).EvalContext != design.Context)
                {
                    if (ApplicationHelper.Instance.IsDisco)
                        window = MainFormManager.CreateDesignWindow(new CreateDesignWindowInfo(design.RootPart), true);
                    else
                        window = Application.Instance.ApplicationForm.CreateEmptyDesignWindow(design, true);
                }
                // Window creation can return null; that is reported as a failed import of fileName
                // rather than going on without a window.
                if (window == null)
                    throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, fileName));
                // The current part is captured before the drawing import and passed into it. The
                // same part is then used below for validation and as the target part.
                var evaluation = DesignContext.CurrentPart;
                var plane = Plane.PlaneXY;
                // autoCadSatData arrives empty from DoImport, so any entries it holds after this
                // call come from the drawing import. A null result means the drawing itself
                // failed.
                var evaluation1 = ImportDrawingCommand.Import(Window, fileName, layoutName, evaluation, plane, isInserting, 
                    autoCadSatData);
                if (evaluation1 == null)
                    throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException,
                        fileName));
                Annotations.AnnotationHelper.UpdateAnotationsWithDefaultScale(evaluation1);
                // Clearing the solid data under the reduced ELMEVIK licence routes the code into
                // the drawing-only branch below.
                if (License.Instance.IsReducedELMEVIK)
                {
                    autoCadSatData.Clear();
                }

                // Drawing-only result: nothing is queued for ProcessImportedData, but bodies
                // already on the current part are still mapped body-to-nominal and validated under
                // the file name without extension.
                if (autoCadSatData.Count == 0)
                {
                    importedPart = null;
                    if (evaluation != null && evaluation.Bodies.Count > 0)
                    {
                        string fileNameWithoutExtension = PathHelper.GetFileNameWithoutExtension(fileName);
                        foreach (var body in evaluation.Bodies)
                        {
                            // Dictionary.Add throws on a duplicate key, so each body's form must
                            // yield a distinct solid body.
                            solidToNominal.Add(((IBodyForm) body.Form).Body, body);
                        }
                        importFileInformation.AddPartInfo(fileNameWithoutExtension, true, solidToNominal.Keys);
                        CheckBodyAndGenerateValidationDataFile(design, validateMode, importFileInformation, importStartTime, 
                            solidToNominal);
                    }
                    break;
                }
                // Only the first entry's TranslatedFile is carried forward. DoImport then sets
                // changeDocumentName false and dataArrayNeedsSurgery true for this record.
                TranUtil.DataArray dataArray = new TranUtil.DataArray();
                dataArray.TranslatedFile = autoCadSatData[0].TranslatedFile;
                data.Add(dataArray);
                // With importOntoThisPart set, ProcessImportedData reuses this part instead of
                // creating a new one.
                importOntoThisPart = evaluation;
                break;
            }
        }

        /// <summary>
        /// Entry point of the import. After the licence check it tries the IDF importer, then the
        /// Stride importer, and runs the translator pipeline only when both decline. The pipeline
        /// ends in ProcessImportedData, either directly or, for ExeType.Parasolid entries under a
        /// Parasolid default modeler, after a second translator pass over the first translated
        /// file.
        /// </summary>
        void DoImport()
        {
            while (true)
            {
                CheckImportLicense();
                // A successful IDF import completes the work; only the final break runs then.
                bool importedIdf = TryImportIdfFile();
                if (!importedIdf)
                {
                    // The Stride import is not offered under the TorbeFen or Vallalia licences.
                    // When it succeeds it has already created the part, so the general pipeline is
                    // skipped.
                    if (!License.Instance.IsTorbeFen && !License.Instance.IsVallalia && 
                        ImportHelper.TryImportStrideFile(fileName, entry, componentName, importOntoThisPart, melmedexIdToObjectId, 
                        design, strictImport, part => SavePart(part), out importedPart))
                        break;
                    
                    // Validation mode, start time, body-to-nominal map and file information are
                    // created once and shared by every ProcessImportedData call below, including
                    // the second pass. Validation therefore sees the bodies of both passes.
                    ValidateMode validateMode = InitImportValidation();
                    double importStartTime = SwissClock.SecondsTick;
                    Dictionary<ISolidBody, OblaLio.INominalBody> solidConversions = new Dictionary<ISolidBody, OblaLio.INominalBody>();
                    OblaLio.Validation.ImportFileInformation importFileInformation = new OblaLio.Validation.ImportFileInformation(fileName, entry.Type);

                    // The entry is rewritten before the translator is created. CATIAV6 files,
                    // unless the translator type is V19, go through the Exchange executable, with
                    // two phases for V21 and unchanged phases otherwise. Parasolid files under a
                    // Parasolid modeler go through the Parasolid translator executable in one
                    // phase.
                    if (entry.Type == FileTypes.CATIAV6 && TranUtil.GetSwTranslatorType() != SwTranslatorType.V19)
                    {
                        entry.ExeType = ExeType.Exchange;
                        entry.ExeName = "HoopsExchangeTranslator.exe";
                        if (TranUtil.GetSwTranslatorType() == SwTranslatorType.V21)
                            entry.ImportPhases = 2;
                    }
                    else if (DefaultModeler.IsParasolid && entry.Type == FileTypes.Parasolid)
                    {
                        entry.ExeType = ExeType.Exchange;
                        entry.ExeName = "ParasolidTranslator.exe";
                        entry.ImportPhases = 1;
                    }

                    // newAcisFile and translatedFileName mark that the first translation produced
                    // an intermediate file needing a second pass. changeDocumentName and
                    // dataArrayNeedsSurgery are changed only by the AutoCAD branch.
                    bool newAcisFile = false;
                    string translatedFileName = string.Empty;
                    bool changeDocumentName = true;
                    bool dataArrayNeedsSurgery = false;
                    // documentImportType can later be changed by TranslateFiles through ref and by
                    // the direct-load branch.
                    DocumentImportType documentImportType = DecideDocumentImportType(entry, componentName);

                    // The translator is disposed at the end of this block, after the second pass
                    // and the wire-body cleanup.
                    using (Translator.Translator translator = TranslatorHelper.CreateTranslator(entry, modeler, translatorDirectory))
                    {
                        SpatialIopTranslator spatialIopTranslator = translator as SpatialIopTranslator;
                        // For a SpatialIopTranslator under a Parasolid modeler in a large-scale
                        // document, the import units are set to KM. ProcessImportedData then uses
                        // a scale of 1.0 instead of the document's scale factor.
                        if (spatialIopTranslator != null && translator.IsModelerParasolid() && DocumentUnitHelper.GetDocumentLengthScale(design.RootPart.Context) == LengthScale.Large)
                        {
                            spatialIopTranslator.SpatialTranslatorImportUnits = "KM";
                        }

                        // When the id map has no labeler yet, this translator creates one and it
                        // is stored on the map. Otherwise the stored one is handed to this
                        // translator, so translators working with the same map share one labeler.
                        if (melmedexIdToObjectId != null && melmedexIdToObjectId.TranslatorLabeler == null)
                            melmedexIdToObjectId.TranslatorLabeler = translator.CreateAndSetTranslatorLabeler();
                        else if (melmedexIdToObjectId != null)
                            translator.SetTranslatorLabeler(melmedexIdToObjectId.TranslatorLabeler);

                        // data collects the translated records. autoCadSatData receives the solid
                        // data of the AutoCAD drawing import.
                        List<TranUtil.DataArray> data = new List<TranUtil.DataArray>();
                        List<TranUtil.DataArray> autoCadSatData = new List<TranUtil.DataArray>();
                        IDictionary<string, IList<UdaData>> userDefinedAttributes = new Dictionary<string, IList<UdaData>>();

                        // Non-zero ImportPhases means the file must first be read or translated
                        // into records. Zero means the file is loaded as it is in the else branch.
                        if (entry.ImportPhases != 0)
                        {
                            if(entry.Type == FileTypes.AutoCAD && entry.ExeType != ExeType.Parasolid)
                            {
                                TryImportAcadFile(data, autoCadSatData, solidConversions, importFileInformation, 
                                    validateMode, importStartTime);
                                // Returning here skips ProcessImportedData and the wire-body loop
                                // when the import is drawing-only or the reduced ELMEVIK licence
                                // applies; the using block still disposes the translator.
                                if (autoCadSatData.Count == 0 || License.Instance.IsReducedELMEVIK)
                                    return;
                                // The import goes onto an existing part, so its caption and
                                // document name are left as they are. dataArrayNeedsSurgery is
                                // passed on to the reimport processing and to assembly creation.
                                changeDocumentName = false;
                                dataArrayNeedsSurgery = true;
                            } 
                            else if(entry.Type == FileTypes.QIF)
                            {
                                // QIF and OblaLio XML files are read into data without calling the
                                // translator.
                                QIFReader qifReader = new QIFReader(fileName, true);
                                qifReader.Run(data);
                            }
                            else if (entry.Type == FileTypes.OblaLioXml)
                            {
                                TranUtil.TranslatorXml translatorXml = new TranUtil.TranslatorXml();
                                translatorXml.GetXmlAssembly(data, fileName, false, 1.0);
                            }
                            else
                            {
                                // TranslateFiles returns an adjusted copy of the entry, whose
                                // Class may have changed, and may update documentImportType. The
                                // returned copy replaces entry for the rest of the import.
                                entry = TranslateFiles(new TranUtil.SuffixAndType(entry), translator, data, ref documentImportType, out userDefinedAttributes);
                                FixMissingOriginalFiles(data, fileName);
                            }
                        }
                        else
                        {
                            // An AutoCADGroup entry with no import phases cannot be loaded
                            // directly, so the import fails.
                            if (entry.Type == FileTypes.AutoCADGroup)
                            {
                                throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, fileName));
                            }
                            // The source file serves as both body file and translated file of the
                            // single record.
                            TranUtil.DataArray dataArray = new TranUtil.DataArray();
                            dataArray.BodyFile = fileName;
                            dataArray.TranslatedFile = fileName;
                            data.Add(dataArray);
                            // Group import types become Internal for a directly loaded file; other
                            // types are kept.
                            if (documentImportType == DocumentImportType.ExternalRuntimeGroup || documentImportType == DocumentImportType.ExternalCachedGroup)
                            {
                                documentImportType = DocumentImportType.Internal;
                            }
                        }

                        // ExeType.Parasolid output under a Parasolid modeler is not processed yet;
                        // only the first record's translated file is kept for the second pass.
                        // Every other case is processed at once.
                        if (data.Count > 0 && entry.ExeType == ExeType.Parasolid && DefaultModeler.IsParasolid)
                        {
                            newAcisFile = true;
                            translatedFileName = data[0].TranslatedFile;
                        }
                        else
                        {
                            ProcessImportedData(data, changeDocumentName, dataArrayNeedsSurgery, autoCadSatData, solidConversions, 
                                importFileInformation, translator, validateMode, importStartTime, documentImportType);
                        }

                        if (newAcisFile)
                        {
                            // The second pass builds a fresh entry from the translated file's
                            // suffix. It forces that entry through the Parasolid translator
                            // executable in one phase as a CAD-class file.
                            TranUtil.SuffixAndType suffixAndType;
                            TranUtil.SuffixAndType.FindType(translatedFileName, TranUtil.TranslationType.Import, out suffixAndType);
                            suffixAndType.ExeType = ExeType.Exchange;
                            suffixAndType.ExeName = "ParasolidTranslator.exe";
                            suffixAndType.ImportPhases = 1;
                            suffixAndType.Class = TranUtil.FileClass.CAD;

                            using (Translator.Translator translator1 = TranslatorHelper.CreateTranslator(suffixAndType, modeler, this.translatorDirectory))
                            {
                                List<TranUtil.DataArray> dataArrayList = new List<TranUtil.DataArray>();
                                List<TranUtil.DataArray> autoCadSatData1 = new List<TranUtil.DataArray>();

                                // This import runs without cache, facet loading or configuration
                                // name. Its userDefinedAttributes result overwrites the one from
                                // the first pass.
                                TranslatorHelper.Import(translator1, dataArrayList, translatedFileName, componentName, suffixAndType, false, false, false, null, false, out userDefinedAttributes);
                                FixMissingOriginalFiles(dataArrayList, translatedFileName);

                                // Uses the first pass's changeDocumentName and
                                // dataArrayNeedsSurgery values with a fresh, empty solid-data
                                // list. The intermediate file is then deleted and the second-pass
                                // records are appended to data, so the cleanup loop below covers
                                // them too.
                                ProcessImportedData(dataArrayList, changeDocumentName, dataArrayNeedsSurgery, autoCadSatData1, solidConversions, 
                                    importFileInformation, translator1, validateMode, importStartTime, documentImportType);

                                ImportDesignHelper.DeleteFile(translatedFileName);
                                data.AddRange(dataArrayList);
                            }

                        }

                        // Wire and axis-wire bodies left in each record's geometry container are
                        // disposed; bodies already deleted are skipped.
                        foreach (TranUtil.DataArray dataArray in data)
                        {
                            GeometryContainer partGeometryContainer = dataArray.PartGeometryContainer;
                            if (partGeometryContainer != null)
                            {
                                foreach (ISolidBody solidBody in partGeometryContainer.WireBodies)
                                {
                                    if (!solidBody.IsDeleted)
                                    {
                                        solidBody.Dispose();
                                    }
                                }
                                foreach (ISolidBody solidBody2 in partGeometryContainer.AxisWireBodies)
                                {
                                    if (!solidBody2.IsDeleted)
                                    {
                                        solidBody2.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Turns translated records into a part. The target is a new external part, a new part in
        /// the design, or importOntoThisPart given import data and units. Inside an undo target
        /// guard for that part's document, it scales the data, runs reimport processing when an id
        /// map exists, and creates the assembly with a progress tracker. It then handles
        /// light-weight and PMI data, removes temporary files, writes validation data and releases
        /// dynamic licences.
        /// </summary>
        void ProcessImportedData(IList<TranUtil.DataArray> data, bool changeDocumentName, bool dataArrayNeedsSurgery, List<TranUtil.DataArray> autoCadSatData, 
            Dictionary<ISolidBody, OblaLio.INominalBody> solidToNominal, OblaLio.Validation.ImportFileInformation importFileInformation, 
            TranslatorBase translator, ValidateMode validateMode, double importStartTime, DocumentImportType documentImportType)
        {
            while (true)
            {
                // The local fileName shadows the field. For files needing part-manager import
                // through the Parasolid executable, it becomes the first record's translated file,
                // and part names, import data and the progress title use it. In that case data
                // must not be empty.
                string fileName = this.fileName;
                if (FileName.DoesFileRequiresPartManagerImport(fileName) && entry.ExeType == ExeType.Parasolid && !string.IsNullOrEmpty(data[0].TranslatedFile))
                {
                    fileName = data[0].TranslatedFile;
                }
                string fileNameWithoutExtension = PathHelper.GetFileNameWithoutExtension(fileName);
                // A non-empty componentName is the part name; otherwise the file name without
                // extension is used.
                string partName = (!string.IsNullOrEmpty(componentName)) ? componentName : fileNameWithoutExtension;

                if (importOntoThisPart == null)
                {
                    if (ImportHelper.NeedToCreateExternalPart(documentImportType, componentName))
                    {
                        this.importedPart = TranUtil.CreateExternalPart(partName, fileName, componentName ?? string.Empty);
                    }
                    else
                    {
                        this.importedPart = ImportHelper.CreateNewPart(this.design, true, partName);
                    }
                }
                else
                {
                    // When a part is reused, its caption and document name are set only if
                    // changeDocumentName is true. Its ImportData and document units are reset from
                    // this file in every case.
                    this.importedPart = this.importOntoThisPart;
                    if (changeDocumentName)
                    {
                        CaptionHelper.SetName(this.importedPart, partName, false, true);
                    }
                    IDocument document = this.importedPart.Context.Document;
                    document.ImportData = new ImportData(fileName, componentName ?? string.Empty);
                    if (changeDocumentName)
                    {
                        DocManager.Instance.SetDocumentName(document, partName);
                    }
                    SetDocumentUnits(translator, data, fileNameWithoutExtension);
                }
                IDocument document2 = importedPart.Context.Document;

                IDictionary<string, IList<UdaData>> userDefinedAttributes = new Dictionary<string, IList<UdaData>>();

                using (new UndoManager.TargetGuard((int)document2.RuntimeKey))
                {
                    IPresentation presentation = Presentation.GetPresentation((IEvaluation)this.importedPart);
                    if (userDefinedAttributes.Count > 0)
                    {
                        IList<UdaData> attributes;
                        if (userDefinedAttributes.TryGetValue(fileName, out attributes))
                        {
                            foreach (UdaData udaData in attributes)
                            {
                                CreateCustomUserAttribute(this.importedPart, udaData);
                            }
                            userDefinedAttributes.Remove(fileName);
                        }
                    }

                    SpatialIopTranslator spatialIopTranslator = translator as SpatialIopTranslator;
                    // Scale is 1.0 when DoImport set the translator to KM units, else the factor
                    // from the root part's context. The same value goes to small-unit processing,
                    // reimport processing and assembly creation.
                    double importScale = (spatialIopTranslator != null && spatialIopTranslator.SpatialTranslatorImportUnits == "KM") ? 1.0 : GetScaleFactor(design.RootPart.Context);
                    TranslatorHelper.ProcessAssemblyDataForSmallUnits(data, importScale);
                    if (melmedexIdToObjectId != null)
                    {
                        try
                        {
                            ProcessAssemblyDataForReimport(documentImportType, fileNameWithoutExtension, data, importScale, dataArrayNeedsSurgery);
                        }
                        catch (OblaLio.NotPossibleException ex)
                        {
                            // A "Could not scale body" failure in a small-scale document, with a
                            // SpatialIopTranslator under a Parasolid modeler, is reported as
                            // geometry outside the modeler's range, worded for Disco or not. Any
                            // other NotPossibleException is rethrown unchanged.
                            if (ex.Message == "Could not scale body" && spatialIopTranslator != null && spatialIopTranslator.IsModelerParasolid() && DocumentUnitHelper.GetDocumentLengthScale(design.RootPart.Context) == LengthScale.Small)
                            {
                                throw CommandException.Create(string.Format(
                                    (ApplicationHelper.Instance.IsDisco) ? Properties.Resources.SomeGeometryIsLyingOutsideParasolidRangeInSmallScaleDisco : Properties.Resources.SomeGeometryIsLyingOutsideParasolidRangeInSmallScale, this.fileName));
                            }
                            throw;
                        }
                        
                    }
                    string taskName = string.Format(Translator.Translator.ProgressTitle, Path.GetFileName(fileName));
                    // A progress tracker with one step per record exists only for translated
                    // imports. For direct loads the variable is null, the using statement accepts
                    // that, and CreateAssembly receives null.
                    using (ProgressTrackerTask progressTrackerTask = (entry.ImportPhases != 0) ? new ProgressTrackerTask(taskName, data.Count, false) : null)
                    {
                        CreateAssembly(presentation, progressTrackerTask, translator, fileNameWithoutExtension, documentImportType, data, autoCadSatData, userDefinedAttributes, dataArrayNeedsSurgery, importScale, solidToNominal, importFileInformation);
                        ImportLightWeightHelper.ProcessLightWeight(this.importedPart, documentImportType, data);
                        ImportPmiHelper.ProcessPMI(this.window, this.entry, fileName, presentation, this.importedPart, documentImportType, data, translator);
                        if (this.entry.Type != FileTypes.OblaLioXml)
                        {
                            // OblaLio XML data points at the user's own files, so they are not
                            // removed as temporary files.
                            this.RemoveTempFiles(translator, data, autoCadSatData);
                        }
                        // Validation and the release of dynamic licences for the file type run
                        // after the assembly exists, while the tracker is still open.
                        CheckBodyAndGenerateValidationDataFile(design, validateMode, importFileInformation, importStartTime, solidToNominal);
                        License.Instance.ReleaseDynamicLicenses(entry.Type);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Runs the general translator on fileName into data and returns the possibly changed
        /// localEntry. Decisions read the entry field while class changes go to localEntry.
        /// Mesh-class entries outside a short list are first tried as CAD and retried as Facet on a
        /// -1 result. A cached fast import is redone without cache in some cases. A non-zero final
        /// result or out-of-range geometry releases dynamic licences and throws.
        /// </summary>
        TranUtil.SuffixAndType TranslateFiles(TranUtil.SuffixAndType localEntry, Translator.Translator translator, IList<TranUtil.DataArray> data, 
            ref DocumentImportType documentImportType, out IDictionary<string, IList<UdaData>> userDefinedAttributes)
        {
            while (true)
            {
                // Mesh-class entries of the five listed types keep their Mesh class; every other
                // Mesh-class type is tried as CAD first.
                bool meshTriedAsCad = false;
                if (entry.Class == TranUtil.FileClass.Mesh)
                {
                    switch (entry.Type)
                    {
                    case FileTypes.STEP:
                    case FileTypes.Rhino:
                    case FileTypes.STEPMelmedexLightWeight:
                    case FileTypes.GLTF:
                    case FileTypes.SketchUp:
                        break;
                    default:
                        meshTriedAsCad = true;
                        break;
                    }
                }

                if (meshTriedAsCad)
                    localEntry.Class = TranUtil.FileClass.CAD;
                // With EBOMTransfer enabled, ExeType.Parasolid entries are also translated as CAD.
                if (entry.ExeType == ExeType.Parasolid && IncubatorOptions.EBOMTransfer)
                    localEntry.Class = TranUtil.FileClass.CAD;
                bool fileExists = false;
                if (UserSettings.Default.FastImport)
                    fileExists = ImportDesignHelper.FolderContainsScDocs(fileName);
                // The cache is used if fast import found OblaLio documents beside the file, or
                // if the import type is cached external.
                bool useCache = fileExists || documentImportType == DocumentImportType.ExternalCachedPart;
                // Facet body loading starts on for runtime external parts, then the file type can
                // override it: SolidWorks assemblies turn it on, SketchUp follows its
                // import-as-mesh setting, and GLTF turns it on.
                bool tryFacetBodyLoad = documentImportType == DocumentImportType.ExternalRuntimePart;
                switch (entry.Type)
                {
                case FileTypes.SolidWorks:
                    if (entry.Class == TranUtil.FileClass.SolidWorksAssm)
                        tryFacetBodyLoad = true;
                    break;
                case FileTypes.SketchUp:
                    tryFacetBodyLoad = UserSettings.Default.FileSettings.SketchUp.ImportAsMesh;
                    break;
                case FileTypes.GLTF:
                    tryFacetBodyLoad = true;
                    break;
                }

                // Files that need part-manager import can only go through the Parasolid
                // executable. Any other executable fails here, with the file name shown as the
                // user gave it.
                if (FileName.DoesFileRequiresPartManagerImport(fileName) && entry.ExeType != ExeType.Parasolid)
                {
                    throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, FileName.GetCadFilenameAsGivenByUser(fileName)));
                }

                // A result of 0 is success. The code retries -1 only for mesh-as-CAD imports and
                // treats every other non-zero value as failure.
                int importResult = TranslatorHelper.Import(translator, data, fileName, componentName, localEntry, useCache, tryFacetBodyLoad, false, configName, false, out userDefinedAttributes);

                // With several records from a cached fast import, the cached result is dropped and
                // the file is translated again without cache and configName. This happens if all
                // records share the first record's OriginalFile, or if there are assembly cut
                // features or free parts. Example: three records from one original file trigger
                // it; a second distinct file among them does not, unless cut features or free
                // parts exist.
                if (importResult == 0 && data.Count > 1 && UserSettings.Default.FastImport && useCache)
                {
                    bool singleSourceFile = true;
                    for (int index = 1; index < data.Count; index++)
                    {
                        if (data[index].OriginalFile != data[0].OriginalFile)
                        {
                            singleSourceFile = false;
                            break;
                        }
                    }
                    if (singleSourceFile || TranslatorHelper.ContainsAssemblyCutFeatureOrFreeParts(data))
                    {
                        data.Clear();
                        // Clearing fileExists also keeps LoadScdocsForFastImportOrTranslateParts
                        // from running later.
                        useCache = false;
                        fileExists = false;
                        importResult = TranslatorHelper.Import(translator, data, fileName, componentName, localEntry, useCache, tryFacetBodyLoad, false, null, false, out userDefinedAttributes);
                    }
                }

                if (entry.Type == FileTypes.SketchUp)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        // XmlConvert.DecodeName turns escapes such as _x0020_ in names and
                        // reference links back into characters.
                        data[i].Name = XmlConvert.DecodeName(data[i].Name);
                        data[i].RefLink = XmlConvert.DecodeName(data[i].RefLink);
                    }
                }

                // With light-weight assembly import enabled for STEP types, the import becomes a
                // runtime external part when every record with a translated file ends in .xaml or
                // .facetBody, compared case-insensitively. Records without a translated file do
                // not count against it, but at least one record must exist.
                if ((entry.Type == FileTypes.STEPMelmedexLightWeight && UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies) ||
                    (entry.Type == FileTypes.STEP && UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies))
                {
                    if (data.Count > 0)
                    {
                        bool allLightweight = true;
                        foreach (TranUtil.DataArray dataArray2 in data)
                        {
                            if (!string.IsNullOrEmpty(dataArray2.TranslatedFile))
                            {
                                string extension = Path.GetExtension(dataArray2.TranslatedFile);
                                if (!extension.Equals(".xaml", StringComparison.CurrentCultureIgnoreCase) && !extension.Equals(".facetBody", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    allLightweight = false;
                                    break;
                                }
                            }
                        }
                        if (allLightweight)
                        {
                            documentImportType = DocumentImportType.ExternalRuntimePart;
                        }
                    }
                }
                ImportMissing(translator, data, localEntry);

                // Mesh-as-CAD retry: on -1 the entry switches to Facet class and is imported
                // again. If data is then empty, dynamic licences are released and the import fails
                // at once.
                if (meshTriedAsCad && importResult == -1)
                {
                    localEntry.Class = TranUtil.FileClass.Facet;
                    importResult = TranslatorHelper.Import(translator, data, fileName, componentName, localEntry, useCache, tryFacetBodyLoad, false, null, false, out userDefinedAttributes);
                    if (data.Count == 0)
                    {
                        License.Instance.ReleaseDynamicLicenses(entry.Type);
                        throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, fileName));
                    }
                }

                // On success, existing documents are loaded when fileExists is still true, and
                // assembly cut features are then applied using the entry field.
                if (importResult == 0)
                {
                    if (fileExists)
                    {
                        // Fast import loads the existing OblaLio documents rather than
                        // translating those parts.
                        LoadScdocsForFastImportOrTranslateParts(translator, data);
                    }
                    ApplyAssemblyCutFeatures(data, entry);
                }

                if (importResult != 0)
                {
                    License.Instance.ReleaseDynamicLicenses(entry.Type);
                    throw CommandException.Create(string.Format(Properties.Resources.FailedToImportException, fileName));
                }

                SpatialIopTranslator spatialIopTranslator = translator as SpatialIopTranslator;
                // Even a successful translation fails when the translator reports geometry outside
                // the modeler's range; the message differs for Disco.
                if (spatialIopTranslator != null && spatialIopTranslator.SomeGeometryIsLyingOutsideParasolidRange)
                {
                    License.Instance.ReleaseDynamicLicenses(entry.Type);
                    throw CommandException.Create(string.Format(
                        (ApplicationHelper.Instance.IsDisco) ? Properties.Resources.SomeGeometryIsLyingOutsideParasolidRangeDisco : Properties.Resources.SomeGeometryIsLyingOutsideParasolidRange, fileName));
                }

                // The import type gets a final check against the translated records, which may
                // also clear data and importedPart.
                documentImportType = CheckDocumentImportType(data, documentImportType);
                break;
            }
            return localEntry;
        }

        /// <summary>
        /// Applies only to Internal imports with records, for types other than Rhino, RhinoString,
        /// STEP, STEPMelmedexLightWeight, GLTF, SketchUp and SolidWorks .cgr. It checks whether
        /// every translated file is .xaml or .facetBody. If so and the design document is complete,
        /// a warning is traced and reported and the type becomes ExternalRuntimePart. If the
        /// document is not complete, data is cleared and importedPart set to null. Otherwise the
        /// type comes back unchanged.
        /// </summary>
        DocumentImportType CheckDocumentImportType(IList<TranUtil.DataArray> data, DocumentImportType documentImportType)
        {
            while (true)
            {
                if (entry.Type != FileTypes.Rhino && entry.Type != FileTypes.STEP && entry.Type != FileTypes.STEPMelmedexLightWeight && entry.Type != FileTypes.GLTF && entry.Type != FileTypes.SketchUp)
                {
                    // Only the first suffix is compared, case-sensitively, so a SolidWorks entry
                    // counts as .cgr only when that is its first suffix.
                    if (entry.Type != FileTypes.SolidWorks || entry.Suffixes == null || !(entry.Suffixes[0] == ".cgr"))
                    {
                        if (entry.Type != FileTypes.RhinoString && documentImportType == DocumentImportType.Internal && data.Count > 0)
                        {
                            // This loop keeps scanning after a non-facet extension, with the same
                            // outcome as stopping. Records with no translated file are ignored.
                            bool allFacetFiles = true;
                            foreach (TranUtil.DataArray dataArray3 in data)
                            {
                                if (!string.IsNullOrEmpty(dataArray3.TranslatedFile))
                                {
                                    string extension2 = Path.GetExtension(dataArray3.TranslatedFile);
                                    if (!extension2.Equals(".xaml", StringComparison.CurrentCultureIgnoreCase) && !extension2.Equals(".facetBody", StringComparison.CurrentCultureIgnoreCase))
                                        allFacetFiles = false;
                                }
                            }
                            if (allFacetFiles)
                            {
                                if (design.Context.Document.IsComplete)
                                {
                                    string message = Properties.Resources.ImportingAsLightWeightInsteadOfHeavyWeight;
                                    Trace.WriteLine(message);
                                    Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Warning);
                                    documentImportType = DocumentImportType.ExternalRuntimePart;
                                    // This break leaves the while loop, so the clearing of data
                                    // and importedPart below is skipped.
                                    break;
                                }
                                data.Clear();
                                this.importedPart = null;
                            }
                        }
                        break;
                    }
                }
                break;
            }
            return documentImportType;
        }

        /// <summary>
        /// For Rhino entries only, reads layers and materials from the translator's metadata file.
        /// It maps each material to existing materials of the same name, then deletes the metadata
        /// file. Other types leave all three collections untouched.
        /// </summary>
        void ReadRhinoLayerAndMaterialsFile(IList<RhinoLayer> rhinoLayers, IList<RhinoMaterial> rhinoMaterials, IDictionary<RhinoMaterial, IList<IMaterial>> rhinoMatToExistMat, TranslatorBase translator)
        {
            while (true)
            {
                if (entry.Type == FileTypes.Rhino)
                {
                    string fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
                    // The path is built by plain concatenation, so TempFilesFolder must end with a
                    // directory separator; the file name is fileName without extension plus
                    // "_metadata.xml".
                    string ourMetadataFile = translator.TempFilesFolder + fileNameWithoutExt + "_metadata.xml";

                    RhinoMetaDataReader reader = RhinoMetaDataReader.Create(ourMetadataFile);

                    reader.ReadLayerAndMaterial(rhinoLayers, rhinoMaterials);

                    // Materials with empty names get generated names so they are not stored under one name later
                    int remIndex = 0;
                    // Example: three unnamed materials become RhinoMaterial_0, RhinoMaterial_1 and
                    // RhinoMaterial_2, since the counter advances only for unnamed ones.
                    // Dictionary.Add throws if the same material object appears twice.
                    foreach (var mat in rhinoMaterials)
                    {
                        if (string.IsNullOrEmpty(mat.materialName))
                        {
                            mat.materialName = ("RhinoMaterial_" + remIndex.ToString());
                            remIndex++;
                        }
                        IList<IMaterial> exMat = BodyMaterial.FindExistMaterialsByName(mat.materialName);
                        rhinoMatToExistMat.Add(mat, exMat);
                    }
                    ImportDesignHelper.DeleteFile(ourMetadataFile);
                }
                break;
            }
        }

        /// <summary>
        /// Treats data as a depth-first list in which a record's sub-components follow it with
        /// greater Depth. Scanning forward from curIndex, it returns true at the first visible
        /// descendant and false when a record at the same or lower depth ends the subtree or the
        /// list ends. Example: depths 1,2,3,2,1 with curIndex 0 check indices 1 to 3 and stop at 4.
        /// </summary>
        bool AnySubComponentVisible(IList<TranUtil.DataArray> data, int curIndex)
        {
            int depth = data[curIndex].Depth;
            for (int i = curIndex + 1; i < data.Count; i++)
            {
                if (data[i].Depth <= depth)
                {
                    return false;
                }
                if (data[i].Visibility)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
