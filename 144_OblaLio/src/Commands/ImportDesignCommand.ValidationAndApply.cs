/*
 * Turns imported wire bodies into sketch curves and, where a profile part is mapped to a body,
 * into beams, and for CATIA imports can also gather those curves into named selections. Alongside
 * this sit the pieces that set up validation mode, check the imported bodies and write validation
 * data, plus the settings-driven switches for importing free curves and points. Apply guards
 * against a length-unit mismatch and then runs DoImport, logging modeler memory before and after
 * when tracking is on. The remaining helpers choose the document import type, enforce import
 * licensing and handle IDF files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OblaLio.Validation;

using Color = System.Drawing.Color;

namespace OblaLio.Commands
{
    public partial class ImportDesignCommand : Disposable, ICommand
    {
        #region Load helpers

        /// <summary>
        /// For each wire body, builds a map from trimmed curve to name, visibility and color. It
        /// then turns each entry into a sketch curve on the curve's own plane when it has one, adds
        /// a beam when entityProfilePartMap holds the body, and records the curves for CATIA group
        /// mapping. Each body is disposed once it is processed, and the collection is cleared
        /// afterwards.
        /// </summary>
        void LoadWireBodies
        (
            IPart part,
            ICollection<ISolidBody> wireBodies,
            IList<RhinoLayer> rhinoLayerInfo,
            Dictionary<ITopology, IPart> entityProfilePartMap,
            IList<ImportedProfileOrientData> importedProfileOrientDataList
        )
        {
            // The collection is cleared at the end of the body, so the loop runs at most one pass;
            // an empty collection skips everything, including group creation.
            while (wireBodies.Count != 0)
            {
                // grouping import profile orient data by edges
                var importedProfileOrientDataDictionary = new Dictionary<ITopology, ImportedProfileOrientData>();

                foreach (ImportedProfileOrientData importedProfileOrientData in importedProfileOrientDataList)
                {
                    // Only the first orient record for a given edge is kept. If two records share
                    // an edge, the later one is ignored rather than causing Add to throw.
                    if (!importedProfileOrientDataDictionary.TryGetValue(importedProfileOrientData.TopoEdge, out _))
                    {
                        importedProfileOrientDataDictionary.Add(importedProfileOrientData.TopoEdge, importedProfileOrientData);
                    }
                }

                bool colorOblaLio = UserSettings.Default.OblaLioColorScheme;
                Dictionary<IEvalContext, ILayer> contextToLayerMap = new Dictionary<IEvalContext, ILayer>();
                MultiValueDictionary<string, ILayer> aliasToLayerMap = new MultiValueDictionary<string, ILayer>();
                // Stays null unless the import is CATIA and the group-mapping setting is on; both
                // later uses sit behind that same condition, so the three checks have to stay in
                // step.
                MultiValueDictionary<string, IEvaluation> specialModelSetMap = null;
                if (entry.Type == FileTypes.Catia && UserSettings.Default.FileSettings.Catia.MapCATIAGeometricSetsToOblaLioGroups)
                    specialModelSetMap = new MultiValueDictionary<string, IEvaluation>();

                foreach (ISolidBody wireBody in wireBodies)
                {
                    // Determine the layer this set of curves should be added to
                    ILayer layer = GetImportCurvesLayer(contextToLayerMap, aliasToLayerMap, part, wireBody, rhinoLayerInfo);
                    string bodyName = GetBodyName(wireBody);
                    bool isBodyVisible = IsBodyVisible(wireBody);
                    // Starts from a plane-less generic sketch, which non-planar curves use until a
                    // planar curve switches the sketch below.
                    ISketchCurveContainer sketch = SketchHelper.DemandSketch(part, null, SketchCurveContainerType.Generic);
                    // Edge curves in the order they were read; this is the input for the polygon
                    // join attempted after the edge loop.
                    List<ITrimmedCurve> loopingCurves = new List<ITrimmedCurve>();

                    // Add a curve for the edge, plus any name/visibility/color that's specified
                    Dictionary<ITrimmedCurve, Triple<string, bool, int>> trimmedCurveToCurveData = new Dictionary<ITrimmedCurve, Triple<string, bool, int>>();

                    int bodyRGB;
                    int defaultCurveRGB; // color to use if curve does not have one in the file
                    // Only defaultCurveRGB is used afterwards: it colors edges with no color of
                    // their own, the joined polygon and the point curves.
                    GraphicsHelper.ObtainBodyColor(wireBody, colorOblaLio, Color.Empty, out bodyRGB, out defaultCurveRGB);

                    // map of translated trimmed curve to import profile orient data
                    // this info is used for setting up beam creation
                    Dictionary<ITrimmedCurve, ImportedProfileOrientData> importedProfileOrientDataMap = new Dictionary<ITrimmedCurve, ImportedProfileOrientData>();

                    IPart profileSourcePart;
                    // Receives every sketch curve made for this body, beam or not, so the CATIA
                    // grouping below can add them to selections.
                    IList<IEvaluation> evaluationsCreated;
                    // When free curves are off, no edge curves are made and only isolated points
                    // (if enabled) reach the sketch.
                    if (ProcessFreeCurves)
                    {
                        string wireBodyAttribute = wireBody.GetAttribute(AttributeType.Name);

                        foreach (IEdge edge in ((IBodyWithEdgesInternal)wireBody).Edges)
                        {
                            // A failure on one edge, such as a copy that throws, drops just that
                            // edge and the loop carries on with the next.
                            try
                            {
                                // Edges without curve geometry produce nothing.
                                if (!edge.HasCurve) continue;

                                ITrimmedCurve trimmedCurve = TrimmedCurve.Copy(edge);

                                if (trimmedCurve != null)
                                {
                                    // The name comes from GetEdgeName, given the body's name
                                    // attribute, the edge's name attribute and the file type.
                                    string name = GetEdgeName(wireBodyAttribute, edge.GetAttribute(AttributeType.Name), entry.Type);
                                    bool isEdgeVisible = IsEdgeVisible(edge);

                                    // if body is visible, then look for edge visibility
                                    // otherwise, force edge visibility to false
                                    if (!isBodyVisible)
                                    {
                                        // A hidden body hides all its edge curves, whatever the
                                        // edge's own visibility says.
                                        isEdgeVisible = false;
                                    }

                                    int edgeRGB = edge.RGB;

                                    // An edge RGB of -1 means the file gave the edge no color; the
                                    // else branch then uses the body-derived default.
                                    if (edgeRGB != -1)
                                    {
                                        // With the OblaLio color scheme on, the file color is
                                        // mapped through ColorHsv.TransformColor, and the
                                        // resulting ARGB value is what gets stored.
                                        if (colorOblaLio) edgeRGB = ColorHsv.TransformColor(Color.FromArgb(edgeRGB)).ToArgb();
                                        trimmedCurveToCurveData.Add(trimmedCurve, new Triple<string, bool, int>(name, isEdgeVisible, edgeRGB));
                                    }
                                    else
                                        trimmedCurveToCurveData.Add(trimmedCurve, new Triple<string, bool, int>(name, isEdgeVisible, defaultCurveRGB));

                                    loopingCurves.Add(trimmedCurve);

                                    // The edge itself is the lookup key, so an orient record
                                    // attaches only when its TopoEdge is this same topology
                                    // object.
                                    if (importedProfileOrientDataDictionary.TryGetValue(edge, out var orientData))
                                    {
                                        importedProfileOrientDataMap.Add(trimmedCurve, orientData);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                        }

                        // if all edges can join into a polygon, replace the curves with the polygon
                        // (not for beam bodies, whose beams need one segment per edge)
                        if (!entityProfilePartMap.ContainsKey(wireBody) && TryCreatePolygon(loopingCurves, out ITrimmedCurve polygon))
                        {
                            // The polygon replaces every edge entry, discarding per-edge names and
                            // colors: it gets no name, the body's visibility and the default
                            // color. Point entries are added after this, so they are not lost.
                            trimmedCurveToCurveData.Clear();
                            trimmedCurveToCurveData.Add(polygon, new Triple<string, bool, int>(null, isBodyVisible, defaultCurveRGB));
                        }
                    }

                    // Only vertices with no edges become points; vertices at the ends of edges are
                    // already covered by the curves.
                    if (ProcessPoints)
                    {
                        foreach (IVertex vertex in ((IBodyWithVerticesInternal)wireBody).Vertices)
                        {
                            if (vertex.Edges.Count <= 0) // only make point if there are no edges
                            {
                                // create sketch curve to stand in for point
                                // PointGeometryCurve will create a tiny curve when evaluated
                                ITrimmedCurve trimmedCurve = TrimmedCurve.Create(new PointGeometryCurve(vertex.Position));
                                if (trimmedCurve != null)
                                {
                                    // Point curves take the body's name, whereas edge curves were
                                    // named through GetEdgeName.
                                    trimmedCurveToCurveData.Add(trimmedCurve, new Triple<string, bool, int>(bodyName, isBodyVisible, defaultCurveRGB));
                                }
                            }
                        }
                    }

                    profileSourcePart = null;
                    if (entityProfilePartMap.ContainsKey(wireBody))
                    {
                        // Bodies in the profile map get beams; an occurrence is swapped for its
                        // master so the beam's section source is the master part.
                        profileSourcePart = entityProfilePartMap[wireBody];
                        if (profileSourcePart is IPartOcc partOcc)
                        {
                            profileSourcePart = partOcc.Master;
                        }
                    }

                    evaluationsCreated = new List<IEvaluation>();
                    foreach (var item in trimmedCurveToCurveData.Keys)
                    {
                        // try to add the curves to a Sketch of the object plane if any
                        IPlane planeOfCurve;
                        // A planar curve goes into a sketch on its own plane. The variable keeps
                        // that sketch for later curves until another planar curve replaces it.
                        if (TrimmedCurve.IsPlanarTrimmedCurve(item, out planeOfCurve))
                        {
                            sketch = SketchHelper.DemandSketch(part, planeOfCurve, SketchCurveContainerType.Generic);
                        }

                        // The sketch curve goes into the chosen sketch on the layer picked for the
                        // body; name, visibility and color are then applied from the map.
                        var scurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, layer), item);
                        Triple<string, bool, int> additionalCurveData = trimmedCurveToCurveData[item];
                        string curveName = additionalCurveData.First;
                        bool curveVisibility = additionalCurveData.Second;
                        int curveRGB = additionalCurveData.Third;

                        // Null or empty names leave the sketch curve with its default name.
                        if (!string.IsNullOrEmpty(curveName))
                        {
                            CaptionHelper.SetName(scurve, curveName, false, true);
                        }

                        if (!curveVisibility)
                        {
                            // Visibility is only touched to hide; visible curves get no call.
                            AppearanceHelper.SetVisible(scurve, false, null);
                        }

                        if (curveRGB != -1)
                        {
                            // ORing with 0xff000000 forces the alpha byte to 255. For example,
                            // 0x00336699 becomes 0xFF336699, an opaque color. unchecked is needed
                            // because that constant exceeds int.MaxValue.
                            AppearanceHelper.SetColor(scurve, Color.FromArgb(curveRGB | unchecked((int)0xff000000)),
                                null);
                        }

                        // create beam
                        if (profileSourcePart != null)
                        {
                            // Only the curve-of-segment output is used. If the sketch curve yields
                            // none, no beam is made and the curve stays a plain sketch curve.
                            BeamHelper.TryGetPointGeometryOrCurveOfSegmentFromEvaluation
                                (scurve, out CurveOfSegment curveOfSegment, out _, out _);

                            ICollection<IDerivedTrimmedCurveGeometry> segments =
                                new Collection<IDerivedTrimmedCurveGeometry>();
                            IBeam beam = null;

                            if (curveOfSegment != null)
                            {
                                segments.Add(curveOfSegment);
                                beam = Beam.Create(part, curveOfSegment);
                            }

                            if (beam != null)
                            {
                                // The section source is assigned before CompleteBeamCreation,
                                // which also receives the profile part.
                                beam.SectionSource = profileSourcePart;
                                CreateBeamsCommand.CompleteBeamCreation(beam, profileSourcePart);
                            }

                            // Check if beam is set from Macro

                            if (beam != null && importedProfileOrientDataMap.ContainsKey(item))
                            {
                                // Orient data exists only for curves copied from edges that had a
                                // record; polygons and point curves never match.
                                var importedProfileOrientData = importedProfileOrientDataMap[item];

                                // Set beam anchor

                                switch (importedProfileOrientData.OffsetType)
                                {
                                    // OffsetType is matched exactly and case-sensitively; any
                                    // other value, including null, falls to the default Centroid
                                    // anchor.
                                    case "CENTROID":
                                        beam.SectionAnchor = SectionAnchor.Centroid;
                                        break;
                                    case "SHEARCENTER":
                                        beam.SectionAnchor = SectionAnchor.ShearCenter;
                                        break;
                                    case "ORIGIN":
                                        // The (0,0) anchor set here is overwritten a few lines
                                        // below by the OffsetData values, which are applied for
                                        // every offset type.
                                        beam.SectionAnchor = SectionAnchor.UserDefined;
                                        beam.AnchorLocation = new ParamUV(0.0, 0.0);
                                        break;
                                    case "USERDEFINED":
                                        beam.SectionAnchor = SectionAnchor.UserDefined;
                                        break;
                                    default:
                                        beam.SectionAnchor = SectionAnchor.Centroid;
                                        break;
                                }

                                // if line start point set from Macro != beam start point, set beam reversed to true
                                if (scurve.StartPoint != importedProfileOrientData.Origin)
                                {
                                    // The sketch curve's start is compared with the recorded
                                    // origin using the point type's != operator; any difference
                                    // marks the beam path as reversed.
                                    beam.IsPathReversed = true;
                                }

                                // Set Offset Data
                                beam.AnchorLocation = new ParamUV(importedProfileOrientData.OffsetData[0],
                                    importedProfileOrientData.OffsetData[1]);

                                // Set beam section orientation angle by comparing the section y axis angle between actual and recorded
                                    var sectionFrame = beam.SectionFrame;
                                    // Stays 0 and is applied only if the angle can be measured;
                                    // otherwise the beam keeps the orientation it already had.
                                    double beamOrientAngle = 0;
                                // The viewing direction is the section frame's -Z, flipped back to
                                // +Z for a reversed path so that the angle sense matches the
                                // recorded frame.
                                Direction negDirZ = -sectionFrame.DirZ;

                                if (beam.IsPathReversed)
                                    negDirZ = -negDirZ;

                                // Measures the clockwise angle from the recorded Y vector to the
                                // beam's current section Y, viewed along negDirZ, and uses it as
                                // the beam orientation.
                                if (Vector.TryGetAngleClockwiseViewedInDir(
                                    importedProfileOrientData.YVector, sectionFrame.DirY.UnitVector,
                                    negDirZ, out beamOrientAngle))
                                    {
                                        beam.Orientation = beamOrientAngle;
                                    }

                            }
                        }

                        // Every sketch curve is recorded here, whether or not a beam was built on
                        // it.
                        evaluationsCreated.Add(scurve);
                    }

                    // Special case for Catia GSMA where the user wants to convert the sets to Oblalio groups
                    if (entry.Type == FileTypes.Catia &&
                        UserSettings.Default.FileSettings.Catia.MapCATIAGeometricSetsToOblaLioGroups)
                    {
                        //Add the body to the set alias, excluding the first node, which is the part name
                        if (!UserSettings.Default.FileSettings.Catia.MapPublicationsOnlyToOblaLioGroups)
                        {
                            // The body's name attribute serves as the set path; RemovePartName
                            // strips it according to the file type, and an empty result adds
                            // nothing.
                            string setAlias = ((ISolidBodyInternal)wireBody).GetAttribute(AttributeType.Name);
                            setAlias =
                                RemovePartName(setAlias, entry.Type);
                            if (!string.IsNullOrEmpty(setAlias))
                                specialModelSetMap.AddRange(setAlias, evaluationsCreated);
                        }

                        // Map visible type features to groups based on the path, including the feature name
                        string featurePath = ((ISolidBodyInternal)wireBody).GetAttribute(AttributeType.Publication);
                        // The publication path is used as a second grouping key, so the same
                        // curves can end up in both a set group and a publication group.
                        if (!string.IsNullOrEmpty(featurePath))
                        {
                            specialModelSetMap.AddRange(
                                ImportDesignHelper.GetLastNodeAlias(featurePath),
                                evaluationsCreated);
                        }
                    }

                    // Disposal happens per body inside the loop; the collection itself is only
                    // cleared after every body has been processed.
                    wireBody.Dispose();
                }

                // Done with all wire bodies
                wireBodies.Clear();

                // Special case for Catia GSMA where the user wants to convert the sets to Oblalio groups
                if (entry.Type == FileTypes.Catia &&
                    UserSettings.Default.FileSettings.Catia.MapCATIAGeometricSetsToOblaLioGroups)
                {
                    // Named selections for the groups go into the part's stored selection table,
                    // which is created if absent.
                    IStoredSelectionTable rootTable = StoredSelectionHelper.DemandStoredSelectionTable(part);
                    foreach (var pair in specialModelSetMap)
                    {
                        // Index into data for each group node/leaf
                        string pathKey = pair.Key;

                        // Current data
                        ICollection<IEvaluation> evaluations = pair.Value;
                        // Keys with no collected curves produce no selection.
                        if (evaluations.Count > 0)
                        {
                            // A unique default name is computed first but is replaced whenever the
                            // key is non-empty. The key-derived name is not made unique, so two
                            // keys ending in the same node give selections with the same name.
                            string aliasName = CaptionHelper.GetUniqueName(rootTable.GetChildren<INamedSelection>(),
                                ObjectNameFactory.Instance.GetName(ObjectNameType.Selection), false);
                            if (!string.IsNullOrEmpty(pathKey))
                            {
                                aliasName = ImportDesignHelper.GetLastNodeName(pathKey);
                            }

                            // For example, a last node name of "Frame" gives a selection called
                            // "Frame Curves".
                            string nameToUse = string.Format("{0} Curves", aliasName);
                            NamedSelection.Create(rootTable, evaluations, nameToUse);
                        }
                    }
                }
            }
        }

        #endregion Load helpers

        #region Validation

        /// <summary>
        /// The journal's validate op takes precedence, matched case-insensitively under the current
        /// culture. With no op, the GenerateGoldXML command-line flag selects Generate. Any other
        /// op text yields None.
        /// </summary>
        internal static ValidateMode GetValidationMode()
        {
            string journalValidateOp = JournalManager.Instance.JournalValidateOp;
            if (string.IsNullOrEmpty(journalValidateOp))
            {
                if (CommandLine.Instance.GenerateGoldXML)
                {
                    return ValidateMode.Generate;
                }

                return ValidateMode.None;
            }

            if (journalValidateOp.Equals("Generate", StringComparison.CurrentCultureIgnoreCase))
            {
                return ValidateMode.Generate;
            }

            if (journalValidateOp.Equals("Validate", StringComparison.CurrentCultureIgnoreCase))
            {
                return ValidateMode.Validate;
            }

            return ValidateMode.None;
        }

        /// <summary>
        /// Returns the validation mode and, unless it is None, fixes the output file name and
        /// deletes any existing file there. This has to run before
        /// CheckBodyAndGenerateValidationDataFile, which writes to that name.
        /// </summary>
        private ValidateMode InitImportValidation()
        {
            ValidateMode validateMode = GetValidationMode();
            if (validateMode == ValidateMode.None) return validateMode;
            if (string.IsNullOrEmpty(validationDataFileName))
            {
                if (string.IsNullOrEmpty(CommandLine.Instance.GoldXMLFile))
                {
                    // Falls back to the input's base name with .xml, with no directory; for
                    // example "C:\parts\bracket.stp" gives "bracket.xml", resolved against the
                    // working directory.
                    validationDataFileName = Path.GetFileNameWithoutExtension(fileName) + ".xml";
                }
                else
                {
                    validationDataFileName = CommandLine.Instance.GoldXMLFile;
                }
            }
            // Removing the old file first means a failed run cannot leave stale data that looks
            // current.
            ImportDesignHelper.DeleteFile(validationDataFileName);

            return validateMode;
        }

        /// <summary>
        /// With no validation and CheckGeometryOnImport on, only a quick geometry check of the root
        /// part runs and no timings are recorded. Otherwise the import and check times are stored,
        /// bodies are checked at Uvs level when validating, and the data file is written only in
        /// Generate or Validate mode.
        /// </summary>
        private void CheckBodyAndGenerateValidationDataFile(IDesign design, ValidateMode validateMode, ImportFileInformation importFileInformation, double importStartTime, IDictionary<ISolidBody, INominalBody> solidToNominal)
        {
            if (validateMode == ValidateMode.None && UserSettings.Default.CheckGeometryOnImport)
            {
                CheckGeometryHelper.CheckGeometry(CollectionHelper.Collection<IEvaluation>(design.RootPart), ModelerCheckLevel.QuickUvs, false);
                return;
            }

            // Done importing.  It is likely that bodies are not transformed yet.
            double importTime = SwissClock.SecondsTick - importStartTime;
            importFileInformation.ImportTime = importTime;
            int numBodies = importFileInformation.NumFileBodies;
            Trace.WriteLine(string.Format("ImportDesign: imported {0} bodies in {1:F3} s.\n", numBodies, importTime));

            // check modeler bodies
            double checkStartTime = SwissClock.SecondsTick;
            // With validation off, the level stays None, so CheckModelerBodies returns at once and
            // only the timing traces are produced.
            ModelerCheckLevel checkBodiesLevel = ModelerCheckLevel.None;
            if (validateMode != ValidateMode.None)
            {
                checkBodiesLevel = ModelerCheckLevel.Uvs;
            }
            CheckModelerBodies(importFileInformation, checkBodiesLevel, solidToNominal);
            double checkTime = SwissClock.SecondsTick - checkStartTime;
            importFileInformation.CheckTime = checkTime;
            Trace.WriteLine(string.Format("ImportDesign: checked {0} bodies in {1:F3} s.\n", numBodies, checkTime));

            // write data file to validation data
            if (validateMode == ValidateMode.None)
            {
                return;
            }

            importFileInformation.WriteValidationData(validationDataFileName, checkBodiesLevel, entry.Type);
        }

        /// <summary>
        /// Runs at most once per command instance: the flag is set before the loop, so a later
        /// call, or a retry after an exception part way through, does nothing.
        /// </summary>
        private void CheckModelerBodies(ImportFileInformation importFileInformation, ModelerCheckLevel checkBodiesLevel, IDictionary<ISolidBody, INominalBody> solidToNominal)
        {
            if (checkBodiesLevel == ModelerCheckLevel.None)
            {
                return;
            }

            if (checkBodiesDone)
            {
                return;
            }

            checkBodiesDone = true;
            foreach (ImportPartInformation importPartInfo in importFileInformation.FileParts)
            {
                foreach (ImportBodyInformation importBodyInfo in importPartInfo.PartBodies)
                {
                    var messages = new List<CheckMessage>();
                    ISolidBody solidBody = importBodyInfo.SolidBody;
                    // Deleted bodies are skipped and keep whatever check status and messages they
                    // already had.
                    if (solidBody.IsDeleted)
                    {
                        continue;
                    }

                    const bool quickCheck = false; // to encourage tests to use default production level real geometry check
                    // The result and the modeler's message texts are stored on the body record,
                    // where WriteValidationData can read them.
                    bool result = ((ISolidBodyInternal)solidBody).Check(checkBodiesLevel, quickCheck, messages);
                    importBodyInfo.CheckStatus = result;
                    List<string> errorMessages = new List<string>();
                    foreach (CheckMessage checkMessage in messages)
                    {
                        errorMessages.Add(checkMessage.ModelerMessage);

                    }

                    importBodyInfo.CheckMessages = errorMessages;

                    // Failures are also reported against the nominal body, but only when the solid
                    // has an entry in solidToNominal.
                    if (!result && solidToNominal.ContainsKey(solidBody))
                    {
                        NominalHelper.ReportBodyErrors(solidToNominal[solidBody], messages);
                    }
                }
            }
        }

        #endregion Validation



        #region Public properties

        /// <summary>
        /// Get the IPart that this ImportDesignCommand imports into, or null if this command has not
        /// yet been completed by calling to Apply().
        /// </summary>
        public IPart ImportedPart
        {
            get { return importedPart; }
        }

        /// <summary>
        /// True only under a Melmedex license for the two Ideas Universal file types; a null entry
        /// gives false.
        /// </summary>
        private bool IsWYSWYGImport
        {
            get
            {
                return License.Instance.IsMelmedex && entry != null && (entry.Type == FileTypes.IdeasUnivInterchange || entry.Type == FileTypes.IdeasUnivDataset);
            }
        }

        /// <summary>
        /// For a Melmedex reader, WYSWYG imports always take free curves and other types follow the
        /// Workbench line-body setting; every other case uses the general ImportFreeCurves setting.
        /// </summary>
        private bool ProcessFreeCurves
        {
            get
            {
                if (License.Instance.IsMelmedex  && entry != null && entry.ExeType == ExeType.Reader)
                {
                    // following are the Workbench user interface defaults for Line Bodies and Work Points options
                    // when they store these preferences, they set properties of the ImportDesignCommand
                    // only steal the free curves for right data types
                    return IsWYSWYGImport || UserSettings.Default.FileSettings.WorkbenchSettings.LineBodies;
                }
                else
                {
                    return UserSettings.Default.FileSettings.ImportProcessing.ImportFreeCurves;
                }
            }
        }

        /// <summary>
        /// Mirrors ProcessFreeCurves, but reads the Workbench work-point setting and the general
        /// ImportPoints setting.
        /// </summary>
        private bool ProcessPoints
        {
            get
            {
                if (License.Instance.IsMelmedex && entry != null && entry.ExeType == ExeType.Reader)
                {
                    // following are the Workbench user interface defaults for Line Bodies and Work Points options
                    // when they store these preferences, they set properties of the ImportDesignCommand
                    // only steal the free curves for right data types
                    return IsWYSWYGImport || UserSettings.Default.FileSettings.WorkbenchSettings.WorkPoints;
                }
                else
                {
                    return UserSettings.Default.FileSettings.ImportProcessing.ImportPoints;
                }
            }
        }

        #endregion Public properties

        #region ICommand Members

        /// <summary>
        /// Get a localized name for this command.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.ImportDesignCommandName; }
        }

        /// <summary>
        /// Perform pre-command validation and set up, such as precondition checks, and user interactions.
        /// </summary>
        public void Prepare()
        {
        }


        /// <summary>
        /// Applies the command.
        /// </summary>
        /// <exception cref="CommandCanceledException">is thrown if the command is canceled.</exception>
        /// <exception cref="CommandUIException">is thrown if there are problems with user interaction.</exception>
        public void Apply()
        {
            // Prevent the user from importing files with different units by default.
            if (!isInserting)
            {


                // The unit check is skipped when inserting; otherwise the default unit is compared
                // against the open document's unit.
                LengthScale newUnit = UserSettings.Default.DefaultUnits.LengthProperties.LengthScale;
                LengthScale oldUnit = LengthScale.None;

               var windows = MainForm.InteractionWindowsByTab.ToArray();
                bool willPromptForLengthUnitSizeChange = false;

                IInteractionWindow singleWindow;
                // TryGetSingleMember fails both when no window is open and when several are, so
                // the else branches also cover the multi-window case.
                if (CollectionHelper.TryGetSingleMember(windows, out singleWindow))
                {
                    IDocument document = singleWindow.Object.Context.Document;

                    // Empty documents don't matter for the unit mismatch exception
                    if (!singleWindow.IsDisposed
                        && (singleWindow.Id != 1
                            || document.IsModified
                            || DocManager.Instance.GetDocumentPath(document).Length > 0))
                    {
                        oldUnit = DocumentUnitHelper.GetDocumentLengthScale(DocManager.Instance.GetContext(document));

                        if (newUnit != oldUnit)
                        {
                            // New import is of different unit size from existing document
                            willPromptForLengthUnitSizeChange = true;
                        }
                    }
                }
                else if (ApplicationHelper.Instance.IsDisco && IncubatorOptions.ExtremeUnitsModeling)
                {
                    // No other windows open
                    if (!IncubatorOptions.DiscoSkipUnitMixedDocumentCheck)
                    {
                        // With no single document to compare against, the prompt depends only on
                        // whether the new unit is supported; the Disco skip option turns the check
                        // off entirely.
                        willPromptForLengthUnitSizeChange = !DocumentUnitHelper.IsLengthScaleSupported(newUnit);
                    }
                }
                else
                {
                    // No other windows open
                    willPromptForLengthUnitSizeChange = !DocumentUnitHelper.IsLengthScaleSupported(newUnit);
                }

               // When no document was compared, oldUnit is still LengthScale.None, and that value
               // is what goes into the message.
               if (!IncubatorOptions.SupportMixedUnitTypeDesigns && willPromptForLengthUnitSizeChange)
                {
                    string oldUnitsString = Units.LengthScaleToString(oldUnit);
                    string newUnitsString = Units.LengthScaleToString(newUnit);

                    throw CommandException.Create(StringHelper.ProcessEscapes(
                        String.Format(Resources.SmallUnitsOpenDesignWithDifferentUnitType, oldUnitsString,
                            newUnitsString,
                            Path.GetFileName(fileName))));
                }
            }

            // The track imports counter gets reset to 0 for each import. For debugging stability
            // issues it's important to track individual imports instead of incrementing parts,
            // e.g. memory use will swing up and down as TMP and TMP2 parts get created and unloaded.

            if (CommandLine.Instance.IsTrackModelerMemoryUseSet && CommandLine.Instance.TrackModelerMemoryUse != TrackMemoryUse.None)
            {
                // This import didn't close the TMP part from the previous import,
                // so it still has undeleted bodies.

                if (DefaultModeler.Modeler is IModelerDebug modeler)
                {
                    // A report is written before the import and again after it, so the difference
                    // shows what this import added.
                    modeler.DebugWriteMemoryUseReport();
                }
            }

            if (ThreadHelper.IsMainThread)
            {
                // The interruptible cursor is disposed when DoImport returns or throws; off the
                // main thread, DoImport runs without it.
                using (new SetInterruptibleCursor(Session.Current))
                {
                    DoImport();
                }
            }
            else
            {
                DoImport(); // not in main thread
            }

            if (CommandLine.Instance.IsTrackModelerMemoryUseSet && CommandLine.Instance.TrackModelerMemoryUse != TrackMemoryUse.None)
            {
                // The import process doesn't delete its TMP part, so track the added memory use.

                if (DefaultModeler.Modeler is IModelerDebug modeler)
                {
                    modeler.DebugWriteMemoryUseReport();
                }
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Only the first suffix is examined, compared exactly with ".cgr"; a .cgr entry cannot be
        /// heavyweight while lightweight-assembly import is on.
        /// </summary>
        private static bool CanImportHeavyWeight(TranslatorUtilities.TranUtil.SuffixAndType entry)
        {
            if (entry.Suffixes != null && entry.Suffixes[0] == ".cgr")
            {
                if (UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The rules are checked in order and the first match wins. For example, a .cgr file with
        /// lightweight assemblies on returns ImportLightWeight before the re-import check is
        /// reached; a non-.cgr file re-imported as heavyweight returns ImportNormal whatever the
        /// lightweight settings say.
        /// </summary>
        private static DocumentImportType DecideDocumentImportType(TranslatorUtilities.TranUtil.SuffixAndType entry, string componentName)
        {
            if (!CanImportHeavyWeight(entry))
                return DocumentImportType.ImportLightWeight;

            if (ImportHelper.ReImportingComponentAsHeavyWeight(componentName))
                return DocumentImportType.ImportNormal;

            if (!UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssemblies)
                return DocumentImportType.ImportNormal;

            if (UserSettings.Default.FileSettings.LightWeight.ImportSaveHeavyLoadLight)
                return DocumentImportType.LightWeightShowByDefault;

            if (UserSettings.Default.FileSettings.LightWeight.ImportLightWeightAssembliesAndGeometry)
            {
                return ImportDesignHelper.CanImportLightweight(entry)
                    ? DocumentImportType.ImportLightWeight
                    : DocumentImportType.ImportDefLightWeight;
            }

            if (UserSettings.Default.FileSettings.FeatherWeight.ImportFeatherWeight)
            {
                if (ImportDesignHelper.CanImportFeatherweight(entry))
                {
                    return DocumentImportType.ImportFeatherWeight;
                }

                // If featherweight is on but the entry cannot be featherweight, the choice drops
                // to the same lightweight-or-default-lightweight rule used just above.
                return ImportDesignHelper.CanImportLightweight(entry)
                    ? DocumentImportType.ImportLightWeight
                    : DocumentImportType.ImportDefLightWeight;
            }
            return DocumentImportType.ImportNormal;
        }

        /// <summary>
        /// Returns normally only for a CATIA reader or a licensed file type; every other path
        /// throws a CommandException. Exhausted dynamic licenses get their own message, and the
        /// Torbe Fen case also shows a status message before throwing.
        /// </summary>
        private void CheckImportLicense()
        {
            if ((entry.Type == FileTypes.Catia && entry.ExeType == ExeType.Reader) ||
                (License.Instance.IsLicensedForImport(entry.Type)))
            {
                return;
            }

            if (License.Instance.IsDynamicLicense(entry.Type))
            {
                throw CommandException.Create($"{Resources.DynamicLicensesExhausted}: {fileName}");
            }

            if (!License.Instance.IsTorbeFen)
            {
                throw CommandException.Create($"{Resources.NotLicensedImport}: {fileName}");
            }
            // display prompt with Learn More link
            Task messageBoxFetchTask =
                new Task(() => { System.Diagnostics.Process.Start(Resources.RsNotLicensedImportUrl); });
            // The Task is created but not started here; it is handed to ShowStatusMessage together
            // with the error message.
            MainForm.ShowStatusMessage(Resources.RsNotLicensedImport, StatusMessageType.Error, messageBoxFetchTask);

            throw CommandException.Create(Resources.RsNotLicensedImport);
        }

        /// <summary>
        /// Returns false for non-IDF entries so that other import paths can handle them. For IDF it
        /// returns true even when the reader produced no part; the save step only runs when a part
        /// was returned.
        /// </summary>
        private bool TryImportIdfFile()
        {
            if (entry.Type != FileTypes.IDF)
                return false;

            if (importOntoThisPart == null)
            {
                string name = PathHelper.GetFileNameWithoutExtension(fileName);
                // When no target part is given, the part is created either as an external part or
                // as a new part in the design, depending on NeedToCreateExternalPart for a normal
                // import.
                if (ImportHelper.NeedToCreateExternalPart(DocumentImportType.ImportNormal, componentName))
                    importOntoThisPart = TranUtil.CreateExternalPart(name, fileName);
                else
                    importOntoThisPart = ImportHelper.CreateNewPart(design, true, name);
            }

            var useACIS = RuntimeHelper.IsAcisOblaLio;
            var reader = new Idf.Reader.IdfReader(fileName, importOntoThisPart, useACIS);
            importedPart = reader.ReadIt();

            if (importedPart != null && UserSettings.Default.SaveAfterImport)
                SavePart(importedPart);

            return true;
        }

        #endregion
    }
}
