/*
 * Reads product manufacturing information that a translator wrote beside its temporary output
 * files. It turns that information into annotations, patterns, custom properties, material and
 * named views on the imported part. ProcessPMI decides from the file type and user settings
 * whether to read anything. It then calls ImportPMI for the whole part and for each component or
 * mapped root part whose XML file exists, and finally strips the naming prefix from face, edge and
 * sketch curve names. ImportPMI finds entities by those prefixed names through GetPmiEntities, so
 * the prefix removal has to come after every ImportPMI call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Pmi;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    internal static class ImportPmiHelper
    {
        /// <summary>
        /// There will be several scenarios from which ProcessPMI method will be called.
        /// 1. ImportDesign (Standard UI Import)
        /// 2. Translator Demo (TranslatorHandler)
        /// 3. In Melmedex
        /// </summary>
        /// <param name="importedPart">Part in which PMI attributes are imported</param>
        /// <param name="translator">Translator object used in TM for import</param>
        internal static void ProcessPMI(IInteractionWindow window, TranUtil.SuffixAndType entry, string fileName,
                                        IPresentation presentation,
                                        IPart importedPart,
                                        DocumentImportType documentImportType,
                                        IList<TranUtil.DataArray> data,
                                        TranslatorBase translator)
        {
            // Graphics mod files are read regardless of settings. Every other listed type is read
            // only when its own import setting is on, and a type not listed here is never read.
            bool readPmi = (entry.Type == FileTypes.Jt && UserSettings.Default.FileSettings.JT.ImportPmiData)
                        || ((entry.Type == FileTypes.CatiaV4 || entry.Type == FileTypes.CatiaV5) && UserSettings.Default.FileSettings.Catia.ImportPmiData)
                        || (entry.Type == FileTypes.Pdf2D && UserSettings.Default.FileSettings.Pdf.ImportPmiData)
                        || (entry.Type == FileTypes.ACIS && UserSettings.Default.FileSettings.Acis.ImportPmiData)
                        || (entry.Type == FileTypes.GraphicsMod) //Always Read PMI for graphics mod files
                        || (entry.Type == FileTypes.STEP && UserSettings.Default.FileSettings.Step.ImportPmiData)
                        || (entry.Type == FileTypes.PlmXml && UserSettings.Default.FileSettings.PlmXml.ImportPmiData);
            // Only plain imports with at least one translated data entry go further. Any other
            // case skips both reading and prefix removal.
            if (readPmi && documentImportType == DocumentImportType.Import && data.Count > 0)
            {
                //Whole part instead of components
                if (!TranUtil.CanImportIopPmi(entry.Type))
                {
                    // The translator output is looked for in its temp folder, under the source
                    // file name without its directory. ImportPMI derives the XML name from the
                    // same path again.
                    string outputBodyFile = Path.Combine(translator.TempFilesFolder, Path.GetFileName(fileName));
                    string xmlFile = PmiImporter.MakePmiXmlFileName(outputBodyFile);
                    if (File.Exists(xmlFile))
                    {
                        // Annotations go onto the active window's layer when there is a window,
                        // otherwise onto the presentation's default layer. isRootPart is true
                        // here, so custom properties land on the document.
                        ImportPMI(presentation, importedPart, true, outputBodyFile, (window == null) ? presentation.DefaultLayer : ((IHasRootContext)window).RootContext.GetLayer());
                    }
                }

                //Components or part created due to mapping
                for (int i = 0; i < data.Count; i++)
                {
                    // Entries without a part or without a component list are skipped entirely.
                    if ((data[i].Part != null) && (data[i].Part.Components != null))
                    {
                        // Each entry's name is made into a valid file name, so every component
                        // reads its own XML file.
                        string outputBodyFile = Path.Combine(translator.TempFilesFolder, data[i].Name.GetValidFileName());
                        string xmlFile = PmiImporter.MakePmiXmlFileName(outputBodyFile);

                        // A part with components gets its own PMI. A part without components gets
                        // PMI only when it is a root entry (ParentId -1), a leaf, and has no
                        // bodies, and that PMI is attached to importedPart rather than to the
                        // entry's part.
                        if (!data[i].Part.Components.IsEmpty())
                        {
                            if (File.Exists(xmlFile))
                            {
                                ImportPMI(presentation, data[i].Part, false, outputBodyFile, (window == null) ? presentation.DefaultLayer : ((IHasRootContext)window).RootContext.GetLayer());
                            }
                        }
                        else if (data[i].ParentId == -1 && data[i].LeafNode && data[i].PartGeometryContainer.Bodies.IsEmpty() && File.Exists(xmlFile))
                        {
                            ImportPMI(presentation, importedPart, false, outputBodyFile, (window == null) ? presentation.DefaultLayer : ((IHasRootContext)window).RootContext.GetLayer());
                        }
                    }
                }
                // This must run after the ImportPMI calls above, because they resolve references
                // by the prefixed names that this step removes.
                RemovePMIAttribute(importedPart, entry.Type);
            }
        }

        /// <summary>
        /// Restores plain names on faces, edges and sketch curves by dropping everything up to and
        /// including the first suffix marker.
        /// </summary>
        private static void RemovePMIAttribute(IPart part, FileTypes fileType)
        {
            foreach (var scBody in part.WalkAllBodies)
            {
                foreach (var nFace in scBody.Faces)
                {
                    IFace face = nFace.ModelerFace;
                    string attribute = face.GetAttribute(AttributeType.Name);
                    if (!string.IsNullOrEmpty(attribute) && attribute.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                    {
                        // If the suffix is absent, IndexOf gives -1, so the +1 makes the start 0
                        // and the whole attribute is written back unchanged. A name that ends in
                        // the suffix yields an empty string, which the next check leaves alone.
                        string nameWithoutPMIPrefix = attribute.Substring(attribute.IndexOf(PmiImporter.PmiAttributeValueSuffix()) + 1);
                        if (!string.IsNullOrEmpty(nameWithoutPMIPrefix))
                        {
                            face.SetAttribute(AttributeType.Name, nameWithoutPMIPrefix);
                        }
                    }
                }

                foreach (var nEdge in scBody.Edges)
                {
                    IEdge edge = nEdge.ModelerEdge;
                    string attribute = edge.GetAttribute(AttributeType.Name);
                    if (!string.IsNullOrEmpty(attribute) && attribute.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                    {
                        string nameWithoutPMIPrefix = attribute.Substring(attribute.IndexOf(PmiImporter.PmiAttributeValueSuffix()) + 1);
                        if (!string.IsNullOrEmpty(nameWithoutPMIPrefix))
                        {
                            edge.SetAttribute(AttributeType.Name, nameWithoutPMIPrefix);
                        }
                    }
                }
            }

            foreach (var container in part.GetChildren<ISketchCurveContainer>())
            {
                foreach (var curve in container.SketchCurves)
                {
                    string curveName = curve.GetName(true);
                    if (!string.IsNullOrEmpty(curveName))
                    {
                        string nameWithoutPMIPrefix = curveName;
                        // Unlike faces and edges, a curve without the prefix is still processed,
                        // so it can be reshaped for the file types below.
                        if (curveName.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                        {
                            nameWithoutPMIPrefix = curveName.Substring(curveName.IndexOf(PmiImporter.PmiAttributeValueSuffix()) + 1);
                        }

                        if (!string.IsNullOrEmpty(nameWithoutPMIPrefix))
                        {
                            string validName = nameWithoutPMIPrefix;
                            // Two file types have their names reshaped further through string
                            // extensions; every other type keeps the stripped name.
                            if (fileType == FileTypes.Inventor)
                            {
                                validName = nameWithoutPMIPrefix.GetLastNodeName();
                            }
                            else if (fileType == FileTypes.CatiaV5)
                            {
                                validName = nameWithoutPMIPrefix.GetCatiaV5NameWithPath();
                            }
                            // If the result is whitespace only, the curve keeps its existing name.
                            if (!string.IsNullOrWhiteSpace(validName))
                                CaptionHelper.SetName(curve, validName, false, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one pattern per distinct PMI pattern, so annotations that share a PMI pattern map
        /// to the same result. A PMI pattern whose members resolve to no faces is left out of the
        /// map.
        /// </summary>
        private static Dictionary<Pmi.Pattern, object> CreatePatterns(PmiImporter pmiImporter)
        {
            Dictionary<Pmi.Pattern, object> patternMap = new Dictionary<Pmi.Pattern, object>();
            foreach (KeyValuePair<int, PmiAnnotation> pair in pmiImporter.Annotations)
            {
                PmiAnnotation annotation = pair.Value;
                Pmi.Pattern pmiPattern = annotation.Pattern;
                // A pattern that produced null is never recorded, so it is tried again each time a
                // later annotation refers to it.
                if (pmiPattern != null && !patternMap.ContainsKey(pmiPattern))
                {
                    IPattern pattern = CreatePattern(pmiPattern, pmiImporter);
                    if (pattern != null)
                    {
                        patternMap.Add(pmiPattern, pattern);
                    }
                }
            }
            return patternMap;
        }

        private static IPattern CreatePattern(Pmi.Pattern pmiPattern, PmiImporter pmiImporter)
        {
            IList<Matrix> patternList = new List<Matrix>();
            IList<IList<INominalFace>> facesList = new List<IList<INominalFace>>();
            INominalBody nBody = null;
            // Each member adds one transform and a list of the faces its attribute names resolve
            // to. patternList and facesList stay index-aligned, even when a member resolves to no
            // faces.
            foreach (Pmi.PatternMember member in pmiPattern)
            {
                Matrix transform = Matrix.Create(member.Transform);
                patternList.Add(transform);
                IList<INominalFace> faces = new List<INominalFace>();
                foreach (string attribute in member)
                {
                    if (pmiImporter.Entities.ContainsKey(attribute))
                    {
                        INominalFace nFace = pmiImporter.Entities[attribute] as INominalFace;
                        if (nFace != null)
                        {
                            // Faces are taken as their masters, and the first resolved face fixes
                            // the body on which the pattern is built.
                            INominalFace face = Occurrence.GetMaster(nFace);
                            if (nBody == null)
                            {
                                nBody = face.Parent;
                            }
                            faces.Add(face);
                        }
                    }
                }
                facesList.Add(faces);
            }
            IPatternGenerator patternGenerator = new TransformCommand.JumbledPatternGenerator(patternList);
            // If no face matched at all, nBody is still null here and no pattern is created.
            if (nBody == null)
            {
                return null;
            }
            // The pattern is created under the owner of that body. Each member's faces are then
            // attached together with the transform at the same index.
            IPattern pattern = Pattern.Create(nBody.Parent, patternGenerator);
            for (int i = 0; i < facesList.Count; i++)
            {
                PatternMember.Create(pattern, facesList[i]).Transform = patternList[i];
            }
            return pattern;
        }

        /// <summary>
        /// Reads the XML file that sits beside bodyFileName, then adds annotations, custom
        /// properties, material and, from a separate file, model views. Any exception ends the
        /// import and is only written to the trace and the status queue.
        /// </summary>
        internal static void ImportPMI(IPresentation rootPres, IPart part, bool isRootPart, string bodyFileName, ILayer layer)
        {
            try
            {
                // load the pmi file
                string xmlFile = PmiImporter.MakePmiXmlFileName(bodyFileName);

                PmiImporter pmiImporter = PmiImporter.Load(xmlFile);
                // Unless temporary files are kept, the XML is deleted right after loading, so a
                // second call for the same file finds nothing.
                if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
                {
                    TranslatorHelper.DeleteFile(xmlFile);
                }

                // Entities are mapped before patterns because CreatePattern resolves member names
                // through pmiImporter.Entities.
                if (pmiImporter.Count > 0)
                {
                    // map entities
                    pmiImporter.Entities = GetPmiEntities(part);
                    pmiImporter.Patterns = CreatePatterns(pmiImporter);

                    // The annotation plane layer is always demanded and hidden. The hidden and
                    // polyline layers are created only when such annotations exist, and null is
                    // passed otherwise.
                    ILayer annotationLayer = LayerHelper.DemandLayer(rootPres, Resources.ImportedAnnotationPlanes, System.Drawing.Color.Empty);
                    annotationLayer.IsVisible = false;

                    ILayer hiddenLayer = null;
                    if (pmiImporter.HasHiddenAnnotations)
                    {
                        hiddenLayer = LayerHelper.DemandLayer(rootPres, Resources.ImportedHiddenAnnotations, System.Drawing.Color.Empty);
                        hiddenLayer.IsVisible = false;
                    }

                    ILayer polylineLayer = null;
                    if (pmiImporter.HasPolylineAnnotations)
                    {
                        polylineLayer = LayerHelper.DemandLayer(rootPres, Resources.ImportedPolylineAnnotations, System.Drawing.Color.Empty);
                    }
                    PmiAnnotationsHelper.InsertPMIAnnotations(part, pmiImporter, annotationLayer, hiddenLayer, polylineLayer, layer, Annotations.AnnotationHelper.AnnotationPlaneDefaultName);

                }

                // Properties of the root part go to the document and those of other parts go to
                // the component; material is imported in both cases.
                if (pmiImporter.CustomUserProperties.Count > 0)
                {
                    if (isRootPart)
                    {
                        // import custom document properties
                        PmiAnnotationsHelper.ImportCustomDocumentProperties(part, pmiImporter);
                    }
                    else
                    {
                        // import custom document properties
                        PmiAnnotationsHelper.ImportCustomComponentProperties(part, pmiImporter);
                    }

                    // import custom material
                    PmiAnnotationsHelper.ImportCustomMaterial(part, pmiImporter);
                }

                #region import model views

                // load the model view file
                string modelViewFile = PmiImporter.MakePmiModelViewFileName(bodyFileName);
                // A missing model view file is a normal case: annotations and properties are
                // already in place when this returns.
                if (!File.Exists(modelViewFile))
                {
                    // no model views
                    return;
                }

                OblaLioTranslatorOptionsFile options = new OblaLioTranslatorOptionsFile();
                if (!options.Read(modelViewFile))
                {
                    Trace.WriteLine(string.Format("Cannot read pmi model view file: {0}", modelViewFile));
                    return;
                }

                int modelViewCount = 0;
                // Without a view count option, no views are created and the existing ones are not
                // reordered.
                if (options.TryGetIntOption(OblaLioTranslatorOptionsFile.ViewCount, out modelViewCount))
                {
                    // first make sure unique names
                    IList<INamedView> existingNamedViews = NamedViewHelper.GetOrCreateViews(part, false);

                    bool isometric = true;
                    bool visiblePmisFlag = false;
                    RestoreVisibilityBehavior restoreVisibility = default(RestoreVisibilityBehavior);
                    IList<IHasVisibility> visibilityObjects = NamedProjectionView.GetVisibilityObjects(part);
                    IList<INamedView> createdNamedViews = new List<INamedView>();

                    // Each key is the view key followed by the index, so index 2 reads the view
                    // key with 2 appended. An unreadable entry is skipped rather than ending the
                    // loop.
                    for (int i = 0; i < modelViewCount; i++)
                    {
                        ModelView modelView;
                        string key = string.Format("{0}{1}", OblaLioTranslatorOptionsFile.View, i);
                        if (!options.TryGetModelViewOption(key, out modelView))
                        {
                            continue;
                        }

                        bool exists = false;
                        foreach (INamedView existingView in existingNamedViews)
                        {
                            // The name is compared exactly and before trimming, so a name that
                            // differs only by surrounding spaces counts as new.
                            if (string.Compare(modelView.Name, existingView.InvariantName) == 0)
                            {
                                exists = true;
                                break;
                            }
                        }

                        if (!exists)
                        {
                            string newName = modelView.Name.Trim();

                            // make sure that the generated matrix is valid
                            Matrix matrix = CreateViewMatrixFromJTCamera(modelView);
                            // A null matrix marks camera data that cannot be turned into a view,
                            // and that view is dropped.
                            if (matrix != null)
                            {
                                INamedView namedView = NamedView.Create(part, newName, matrix, true, false, isometric, visiblePmisFlag, restoreVisibility, visibilityObjects);
                                createdNamedViews.Add(namedView);
                            }
                        }
                    }

                    // Existing views keep their order, and new views follow in file order.
                    IList<INamedView> orderedNamedViews = new List<INamedView>(existingNamedViews);
                    foreach (INamedView namedView in createdNamedViews)
                    {
                        orderedNamedViews.Add(namedView);
                    }
                    part.ReorderChildren<INamedView>(orderedNamedViews);
                }

                #endregion

            }
            catch (Exception)
            {
                string message = string.Format(Resources.FailedToImportPMI);
                Trace.WriteLine(message);
                Session.Current.StatusQueue.ReportStatus(message);
            }
        }

        /// <summary>
        /// Converts ten stored camera numbers into a view matrix. Entries 0-2 give the up
        /// direction, 3 a twist in degrees, 4-6 a point in the focus plane, and 7-9 a point along
        /// the view axis. It returns null when the two points coincide, or when the up direction is
        /// zero and the twist is neither 0 nor π.
        /// </summary>
        private static Matrix CreateViewMatrixFromJTCamera(ModelView modelView)
        {
            Direction uDir = new Direction(modelView.Matrix[0], modelView.Matrix[1], modelView.Matrix[2]);
            double twist = AngleHelper.ToRadians(modelView.Matrix[3]);
            Point3D focusPnt = new Point3D(modelView.Matrix[4], modelView.Matrix[5], modelView.Matrix[6]); //Point in focus plane
            Point3D zPnt = new Point3D(modelView.Matrix[7], modelView.Matrix[8], modelView.Matrix[9]); //Point from eye along (-)zDir

            // Reads the world scale of the active view, so this needs an active window even when
            // ProcessPMI was given none.
            double scale = InteractionWindow.ActiveWindow.ActiveView.WorldScale;
            Direction vDir = uDir;
            Vector zVec = new Vector(focusPnt, zPnt);
            if (zVec.Direction.IsZero)
            {
                return null;
            }

            // height is chosen so that the eye, placed at 3 * height * 2.2 * scale, sits at the
            // focus-to-axis distance. For example, a distance of 66 with scale 1 gives height 10,
            // an eye at z = 66, and a final scale factor of 1 / 30.
            double height = 1 / scale * zVec.Magnitude / (3 * 2.2);

            //for some reason, viewport is swapping split explode detail, focusPnt, and zPnt, zVec, 
            //while uDir and vDir remains same order.
            //this is a correction for PMI reading, so that the viewport is corrected as it supposes to
            Point3D eyePnt = new Point3D(0, 0, 3 * height * 2.2 * scale);

            Direction vAxis;
            // When the view axis lies within angle accuracy of +Y or -Y, X becomes the reference
            // axis; otherwise Y is used.
            double vAxisRef = Vector.Dot(zVec.Direction, Direction.DirY);
            if (vAxisRef < Accuracy.AngleAccuracy - 1.0)
            {
                vAxis = new Direction(1, 0, 0);
            }
            else if (vAxisRef > 1.0 - Accuracy.AngleAccuracy)
            {
                vAxis = new Direction(1, 0, 0);
            }
            else
            {
                vAxis = new Direction(0, 1, 0);
            }

            Direction wAxis = new Direction(0.0, 0.0, -1.0);
            var frame = new Frame(eyePnt, vAxis, wAxis);

            Direction vDot;
            // With no up direction the twist alone decides: 0 keeps the reference axis, π flips
            // it, and any other angle gives null.
            if (vDir.IsZero)
            {
                if (twist.AngleIsZero())
                {
                    vDot = vAxis;
                }
                else if (twist.EqualAngles(Math.PI))
                {
                    vDot = -vAxis;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Otherwise RotateVector combines the up direction and the reference axis with an
                // angle of 2π minus the twist.
                vDot = vDir.RotateVector(vAxis.UnitVector, 2.0 * Math.PI - twist).Direction;
            }

            // Any component along the view axis is removed, so the up direction used for the
            // source frame is perpendicular to it.
            if (!Vector.Dot(vDot, zVec.Direction).LengthIsZero())
            {
                vDot = vDot.RemoveComponent(zVec.Direction);
            }

            // Maps the camera frame at the focus point onto the fixed eye frame. The result is
            // then scaled down by 3 * height * scale.
            Matrix m = Matrix.CreateTransformFromFrameToFrame(new Frame(focusPnt, vDot, zVec.Direction), frame);

            Matrix scaleMatrix = Matrix.CreateScale(1.0 / (3 * height * scale));
            return scaleMatrix * m;
        }

        /// <summary>
        /// Collects every face, edge and sketch curve whose name carries the PMI prefix, keyed by
        /// the full prefixed name; when a name repeats, the last one walked wins. Faces are stored
        /// as their nominal wrappers, which CreatePattern relies on when it casts to INominalFace.
        /// </summary>
        private static Dictionary<string, object> GetPmiEntities(IPart part)
        {
            Dictionary<string, object> map = new Dictionary<string, object>();
            foreach (var scBody in part.WalkAllBodies)
            {
                foreach (var face in scBody.Faces)
                {
                    string attribute = face.ModelerFace.GetAttribute(AttributeType.Name);
                    if (!string.IsNullOrEmpty(attribute) && attribute.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                    {
                        map[attribute] = face;
                    }
                }

                foreach (var nEdge in scBody.Edges)
                {
                    IEdge edge = nEdge.ModelerEdge;
                    string attribute = edge.GetAttribute(AttributeType.Name);
                    if (!string.IsNullOrEmpty(attribute) && attribute.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                    {
                        map[attribute] = nEdge;
                    }
                }
            }

            foreach (var container in part.GetChildren<ISketchCurveContainer>())
            {
                foreach (var curve in container.SketchCurves)
                {
                    string name = curve.GetName(true);
                    if (!string.IsNullOrEmpty(name) && name.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                    {
                        map[name] = curve;
                    }
                }
            }
            return map;
        }
    }
}
