/*
 * Writes scaled and mirrored copies of body files for a flat, depth-ordered list of assembly
 * elements and points the elements at the new files. ScaleBodies walks the list. For each element
 * whose combined scale is not identity, or which is left-handed, TraverseChildren gathers the
 * bodies of that element and all its descendants, and FlattenAndScaleBodies saves them in a format
 * chosen by the file extension. At each level, FlattenAndScaleElementBodies and DoScaling mirror
 * and scale the bodies before the parent's placement is applied. A shared reference-count map is
 * decremented for each absorbed element, and original files left unreferenced are deleted at the
 * end. Solid and facet bodies follow twin overloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    public class BodyScaleHelper
    {
        private readonly bool binaryFile;
        private readonly string fileDir;
        /// <summary>
        /// Extension of every output file; it also picks the writer in FlattenAndScaleBodies and
        /// forms the fallback body file name in GetBodyFileName.
        /// </summary>
        private readonly string fileExt;
        /// <summary>
        /// Positions in the data list of the elements to mirror; GetElementInfo looks up each
        /// element by its index.
        /// </summary>
        private readonly IList<int> leftHandedInstances;
        /// <summary>
        /// Extra scale per element, keyed by position in the data list; GetElementInfo multiplies
        /// it by the scale of the element's placement.
        /// </summary>
        private readonly IDictionary<int, NonUniformScale> scaledInstances;
        /// <summary>
        /// Factor applied to each child placement's translation when subtrees are flattened into
        /// one file.
        /// </summary>
        private readonly double unitsScaleFactorToMeters;

        public BodyScaleHelper(string fileDir, string fileExt, bool binaryFile,
            IDictionary<int, NonUniformScale> scaledInstances, IList<int> leftHandedInstances,
            double unitsScaleFactorToMeters)
        {
            this.fileDir = fileDir;
            this.fileExt = fileExt;
            this.binaryFile = binaryFile;
            this.scaledInstances = scaledInstances;
            this.leftHandedInstances = leftHandedInstances;
            this.unitsScaleFactorToMeters = unitsScaleFactorToMeters;
        }

        /// <summary>
        /// Returns the elements that remain once each flattened element's descendants are dropped,
        /// in their original order. These are the same DataArray instances as in data, with
        /// BodyFile and Name changed in place. Indices into data are the keys of the instance maps,
        /// so they must match the order those maps were built for.
        /// </summary>
        public List<TranUtil.DataArray> ScaleBodies(FileTypes fileType, bool improveImportedData,
            List<TranUtil.DataArray> data)
        {
            List<TranUtil.DataArray> updatedList = new List<TranUtil.DataArray>();

            // For each output-file key, the distinct scales seen so far; a scale's 1-based
            // position becomes its '_N' suffix, so equal scales of the same source file share one
            // file name.
            IDictionary<string, IList<NonUniformScale>> fileToScales =
                new Dictionary<string, IList<NonUniformScale>>();
            // Counts how many elements reference each body file; flattening decrements these
            // counts, and files left at zero are deleted at the end.
            IDictionary<string, int> oldBodyFiles = CountFileReferences(data);

            IList<string> fileSuffixes = new List<string>();
            // Maps each source file to every suffix it was given; the rename pass uses this to
            // decide whether an element keeps its name.
            MultiValueDictionary<string, string> unitScaleBodyFileToModifiedFileNames =
                new MultiValueDictionary<string, string>();
            // This list and fileSuffixes run parallel to updatedList, so the second pass can index
            // all three with the same i.
            IList<string> originalFileNames = new List<string>();

            for (int i = 0; i < data.Count; ++i)
            {
                bool isLeftHanded;
                NonUniformScale nScale;
                string unitScaleBodyFileName;
                GetElementInfo(data, i, out nScale, out isLeftHanded, out unitScaleBodyFileName);

                string newFileNameSuffix = GetFileNameSuffix(fileToScales, unitScaleBodyFileName, nScale,
                    isLeftHanded);

                if (!string.IsNullOrEmpty(unitScaleBodyFileName) &&
                    !string.IsNullOrEmpty(newFileNameSuffix))
                {
                    unitScaleBodyFileToModifiedFileNames.Add(unitScaleBodyFileName, newFileNameSuffix);
                }

                // Number of descendants folded into the new file; adding it to i, on top of the
                // loop's increment, skips them so they are not emitted as separate elements.
                int nElementsConsumed = 0;
                // Only mirrored or non-identity-scaled elements that have a body file name get a
                // new flattened file.
                if ((!nScale.IsIdentity || isLeftHanded) && !string.IsNullOrEmpty(unitScaleBodyFileName) &&
                    !string.IsNullOrEmpty(newFileNameSuffix))
                {
                    string newFileName = PathHelper.StripExtension(unitScaleBodyFileName)
                                         + newFileNameSuffix + fileExt;
                    nElementsConsumed = FlattenAndScaleBodies(fileType, improveImportedData, data, i,
                        newFileName, oldBodyFiles);

                    data[i].BodyFile = newFileName;
                }

                updatedList.Add(data[i]);
                originalFileNames.Add(unitScaleBodyFileName);
                fileSuffixes.Add(newFileNameSuffix);
                // Example: an element at index 3 that absorbed two children gives 2, so the next
                // index visited is 6.
                i += nElementsConsumed;
            }

            // This pass runs after all reference counts are final, so it can tell which original
            // files are no longer used.
            for (int i = 0; i < updatedList.Count; ++i)
            {
                bool isNameOk = false;
                string origFileName = originalFileNames[i];
                // The name stays unchanged only when every element using the original file was
                // absorbed and that file got exactly one variant. Otherwise the suffix is
                // appended, for example '_1' and '_2' for two different scales, so the names stay
                // distinct. An empty suffix leaves the name unchanged either way.
                if (oldBodyFiles.ContainsKey(origFileName)
                    && oldBodyFiles[origFileName] == 0
                    && unitScaleBodyFileToModifiedFileNames.GetValues(origFileName).Count == 1)
                {
                    isNameOk = true;
                }

                if (!isNameOk)
                    updatedList[i].Name = updatedList[i].Name + fileSuffixes[i];
            }

            // Deletion runs only after all new files have been written.
            DeleteUnreferencedFiles(oldBodyFiles);
            return updatedList;
        }

        /// <summary>
        /// Keys come from GetBodyFileName, so an element without a BodyFile is counted under its
        /// fallback name; each repeat increments the count.
        /// </summary>
        private IDictionary<string, int> CountFileReferences(IList<TranUtil.DataArray> data)
        {
            IDictionary<string, int> usageCounts = new Dictionary<string, int>();
            for (int i = 0; i < data.Count; ++i)
            {
                string referencedFile = GetBodyFileName(data[i]);
                if (!usageCounts.ContainsKey(referencedFile))
                    usageCounts.Add(referencedFile, 1);
                else
                    usageCounts[referencedFile]++;
            }
            return usageCounts;
        }

        private void DeleteUnreferencedFiles(IDictionary<string, int> oldBodyFiles)
        {
            foreach (KeyValuePair<string, int> kvp in oldBodyFiles)
            {
                // A count can only drop this low through the decrements in
                // FlattenAndScaleElementBodies, which means every element using the file was
                // folded into a new file.
                if (kvp.Value < 1)
                {
                    string unReferencedFile = kvp.Key;
                    if (File.Exists(unReferencedFile))
                        File.Delete(unReferencedFile);
                }
            }
        }

        /// <summary>
        /// Builds the suffix added to the original name. It is empty for no file name or for an
        /// unmirrored identity scale, '_Mirror' for a mirrored identity scale, and otherwise an
        /// optional '_Mirror' plus '_N'. Example: the first mirrored (2,1,1) scale of a file gives
        /// '_Mirror_1', the same scale again gives '_Mirror_1', and a new scale gives '_Mirror_2'.
        /// New scales are recorded in the shared map.
        /// </summary>
        private string GetFileNameSuffix(
            IDictionary<string, IList<NonUniformScale>> unitScaleBodyFileToScales,
            string unitScaleFileName,
            NonUniformScale nScale,
            bool isLeftHanded)
        {
            if (string.IsNullOrEmpty(unitScaleFileName))
                return string.Empty;

            string newFileNameSuffix = string.Empty;

            // Holds whether the scale is identity; the tests below read it that way.
            bool bodyScaled = nScale.IsIdentity;

            if (!isLeftHanded && bodyScaled)
                return string.Empty;

            if (isLeftHanded)
                newFileNameSuffix += "_Mirror";

            if (bodyScaled)
                return newFileNameSuffix; //we just need the mirror suffix therefore return now

            // Mirrored and unmirrored variants produce different keys, so each has its own '_N'
            // numbering.
            string fileNameWithNewExt = PathHelper.StripExtension(unitScaleFileName)
                                        + newFileNameSuffix + fileExt;

            IList<NonUniformScale> combinedScales;

            // See if this file already has the identical scale applied that we desire. If so, reference
            // it that instead. If not add this scale and reference that.
            int indexOfScale = -1;
            if (unitScaleBodyFileToScales.TryGetValue(fileNameWithNewExt, out combinedScales))
            {
                for (int i = 0; i < combinedScales.Count; ++i)
                {
                    // Uses NonUniformScale equality so that a repeated scale reuses its earlier
                    // number.
                    if (nScale == combinedScales[i])
                    {
                        indexOfScale = i;
                        break;
                    }
                }
                if (indexOfScale < 0)
                    unitScaleBodyFileToScales[fileNameWithNewExt].Add(nScale);
            }
            else
            {
                combinedScales = new List<NonUniformScale> { nScale };
                unitScaleBodyFileToScales.Add(fileNameWithNewExt, combinedScales);
            }

            // A newly added scale sits last in the list, so its index is Count - 1.
            if (indexOfScale < 0)
                indexOfScale = unitScaleBodyFileToScales[fileNameWithNewExt].Count - 1;

            // Suffix numbers start at 1, not 0.
            newFileNameSuffix += "_" + (indexOfScale + 1);

            return newFileNameSuffix;
        }

        /// <summary>
        /// Falls back to fileDir/Name plus fileExt when the element has no BodyFile.
        /// </summary>
        private string GetBodyFileName(TranUtil.DataArray element)
        {
            if (string.IsNullOrEmpty(element.BodyFile))
                return Path.Combine(fileDir, element.Name) + fileExt;
            return element.BodyFile;
        }

        /// <summary>
        /// Combines the element's per-instance scale, if any, with its placement's scale; when none
        /// is recorded, the placement scale alone is used.
        /// </summary>
        private void GetElementInfo(List<TranUtil.DataArray> data, int index, out NonUniformScale nScale,
            out bool isLeftHanded, out string unitScaleBodyFileName)
        {
            TranUtil.DataArray elem = data[index];
            Matrix m = elem.Placement;
            isLeftHanded = leftHandedInstances.Contains(index);
            if (scaledInstances.TryGetValue(index, out nScale))
                nScale = nScale * m.Scale;
            else
                nScale = new NonUniformScale(m.Scale);
            //get the original body filename
            unitScaleBodyFileName = GetBodyFileName(elem);
        }

        /// <summary>
        /// Returns how many descendant elements were folded in. For '.xaml' the writer gets the
        /// name without its extension. '.facetBody' keeps only the bodies and drops each entry's
        /// matrix and color. Any other extension saves solid bodies through the modeler, honouring
        /// binaryFile, and then disposes them.
        /// </summary>
        private int FlattenAndScaleBodies(FileTypes fileType, bool improveImportedData,
            List<TranUtil.DataArray> data, int curNodeIndex, string newFileName,
            IDictionary<string, int> oldBodyFileRefs)
        {
            if (fileExt == ".xaml")
            {
                IList<Triple<FacetBody, Matrix, System.Drawing.Color>> facetBodies;
                int nElementsProcessed = TraverseChildren(fileType, improveImportedData, data, curNodeIndex,
                    oldBodyFileRefs, out facetBodies);

                XamlWriter writer = new XamlWriter(Path.ChangeExtension(newFileName, null));
                writer.Save(facetBodies);
                return nElementsProcessed;
            }
            if (fileExt == ".facetBody")
            {
                IList<Triple<FacetBody, Matrix, System.Drawing.Color>> facetBodies;
                int nElementsProcessed = TraverseChildren(fileType, improveImportedData, data, curNodeIndex,
                    oldBodyFileRefs, out facetBodies);
                IList<FacetBody> flattenedFacetBodies = new List<FacetBody>();
                foreach (var body in facetBodies)
                    flattenedFacetBodies.Add(body.First);
                FacetBody.Save(newFileName, flattenedFacetBodies);
                return nElementsProcessed;
            }
            else
            {
                IList<ISolidBody> bodies;
                int nElementsProcessed = TraverseChildren(fileType, improveImportedData, data, curNodeIndex,
                    oldBodyFileRefs, out bodies);

                DefaultModeler.Modeler.CreateModel()
                    .SaveBody(newFileName, bodies, new ModelerFileSaveOptions(binaryFile));
                foreach (var body in bodies)
                    body.Dispose();
                return nElementsProcessed;
            }
        }

        /// <summary>
        /// Children are the following elements with a greater Depth, up to the first element at the
        /// same or lower depth. Each child's subtree is gathered and scaled at its own level, then
        /// moved by the child's placement; this element's own bodies are then added and the whole
        /// set is scaled. The return value counts descendants: children A (with two grandchildren)
        /// and leaf B give 3 + 1 = 4.
        /// </summary>
        private int TraverseChildren(FileTypes fileType, bool improveImportedData, List<TranUtil.DataArray> data,
            int curNodeIndex, IDictionary<string, int> oldBodyFileRefs, out IList<ISolidBody> bodies)
        {
            TranUtil.DataArray currentElement = data[curNodeIndex];
            int nElementsProcessed = 0;
            bodies = new List<ISolidBody>();

            for (int j = curNodeIndex + 1; j < data.Count; ++j)
            {
                if (data[j].Depth <= currentElement.Depth)
                    break;

                IList<ISolidBody> childBodies;

                int nChildElementsProcessed = TraverseChildren(fileType, improveImportedData, data, j,
                    oldBodyFileRefs, out childBodies);

                Matrix placement = data[j].Placement;
                // Composes a translation by the child's translation times unitsScaleFactorToMeters
                // with the inverse of the placement's translation element and the full placement.
                // The child's placement scale is also applied separately, through GetElementInfo,
                // during the recursive call.
                Matrix scaleLessPlacement = Matrix.CreateTranslation(unitsScaleFactorToMeters *
                                                                     placement.Translation)
                                            *
                                            placement.TranslationElement
                                                .Inverse
                                            *
                                            placement;

                foreach (ISolidBody body in childBodies)
                {
                    body.Transform(scaleLessPlacement);
                    bodies.Add(body);
                }
                // Skips the grandchildren that the recursive call has already consumed.
                j += nChildElementsProcessed;
                nElementsProcessed += nChildElementsProcessed + 1;
            }

            // Runs after the children so that this element's scale and mirroring also apply to all
            // of its descendants' bodies.
            FlattenAndScaleElementBodies(fileType, improveImportedData, data, curNodeIndex, oldBodyFileRefs,
                bodies);

            return nElementsProcessed;
        }

        /// <summary>
        /// Loads the element's own BodyFile as IGES or STEP according to fileType, including wire
        /// bodies and points, and appends the loaded solid and wire bodies. It then decrements the
        /// reference count for the element's file name and mirrors and scales every body in the
        /// list. An element with an empty BodyFile loads nothing but is still counted down under
        /// its fallback name. Always returns true.
        /// </summary>
        private bool FlattenAndScaleElementBodies(FileTypes fileType, bool improveImportedData,
            List<TranUtil.DataArray> data, int i,
            IDictionary<string, int> oldBodyFileRefs, IList<ISolidBody> bodies)
        {
            bool isLeftHanded;
            NonUniformScale nScale;
            string unitScaleBodyFileName;
            GetElementInfo(data, i, out nScale, out isLeftHanded, out unitScaleBodyFileName);

            IModel modeler = DefaultModeler.Modeler.CreateModel();

            string bodyFile = data[i].BodyFile;

            if (!string.IsNullOrEmpty(bodyFile))
            {
                bool containsIges = fileType == FileTypes.IGES || fileType == FileTypes.IgesS;
                bool containsStep = fileType == FileTypes.STEP || fileType == FileTypes.StepS;

                LoadPartOptions opt = new LoadPartOptions(containsIges, containsStep, improveImportedData,
                    false);
                opt.LoadWireBodies = true;
                opt.LoadPoints = true;
                GeometryContainer gc;
                if (modeler.LoadPart(bodyFile, binaryFile, opt, out gc))
                {
                    foreach (ISolidBody b in gc.Bodies)
                        bodies.Add(b);
                    foreach (ISolidBody b in gc.WireBodies)
                        bodies.Add(b);
                    gc.Bodies.Clear(); // to prevent possible crash
                }
            }

            if (oldBodyFileRefs.ContainsKey(unitScaleBodyFileName))
                oldBodyFileRefs[unitScaleBodyFileName]--;

            DoScaling(bodies, nScale, isLeftHanded);
            return true;
        }

        /// <summary>
        /// Mirrors across the plane through the origin spanned by X and Y, disposing each original,
        /// then scales unless the scale is unity. The results replace the list's contents in place,
        /// so the caller's list carries them.
        /// </summary>
        private void DoScaling(IList<ISolidBody> solidBodies, NonUniformScale nScale, bool isLeftHanded)
        {
            IList<ISolidBody> scaled = new List<ISolidBody>();
            IPlane mirrorPlane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);

            foreach (ISolidBody s in solidBodies)
            {
                ISolidBody b;
                if (isLeftHanded)
                {
                    b = s.Mirror(mirrorPlane, null);
                    s.Dispose();
                }
                else
                    b = s;
                if (!nScale.IsUnity)
                {
                    b.Scale(nScale, null);
                }
                scaled.Add(b);
            }
            solidBodies.Clear();
            foreach (ISolidBody s in scaled)
                solidBodies.Add(s);
        }

        /// <summary>
        /// Same subtree walk as the solid overload, but for facet bodies; only each entry's body is
        /// transformed, while its matrix and color pass through unchanged.
        /// </summary>
        private int TraverseChildren(FileTypes fileType, bool improveImportedData, List<TranUtil.DataArray> data,
            int curNodeIndex, IDictionary<string, int> oldBodyFileRefs,
            out IList<Triple<FacetBody, Matrix, System.Drawing.Color>> facetbodies)
        {
            TranUtil.DataArray currentElement = data[curNodeIndex];
            int nElementsProcessed = 0;

            facetbodies = new List<Triple<FacetBody, Matrix, System.Drawing.Color>>();

            for (int j = curNodeIndex + 1; j < data.Count; ++j)
            {
                if (data[j].Depth <= currentElement.Depth)
                    break;
                IList<Triple<FacetBody, Matrix, System.Drawing.Color>> childFacetBodies = null;
                int nChildElementsProcessed = TraverseChildren(fileType, improveImportedData, data, j,
                    oldBodyFileRefs, out childFacetBodies);
                Matrix placement = data[j].Placement;
                Matrix scaleLessPlacement = Matrix.CreateTranslation(unitsScaleFactorToMeters *
                                                                     placement.Translation)
                                            *
                                            placement.TranslationElement
                                                .Inverse
                                            *
                                            placement;

                foreach (var facetBody in childFacetBodies)
                {
                    facetBody.First.Transform(scaleLessPlacement);
                    facetbodies.Add(facetBody);
                }
                j += nChildElementsProcessed;
                nElementsProcessed += nChildElementsProcessed + 1;
            }
            FlattenAndScaleElementBodies(fileType, improveImportedData, data, curNodeIndex, oldBodyFileRefs,
                facetbodies);
            return nElementsProcessed;
        }

        /// <summary>
        /// Facet counterpart: loads only an existing file ending in '.xaml' or '.facetBody', and
        /// '.facetBody' entries get an identity matrix and the body's own color. Any other file
        /// loads nothing but is still counted down.
        /// </summary>
        private bool FlattenAndScaleElementBodies(FileTypes fileType, bool improveImportedData,
            List<TranUtil.DataArray> data, int i,
            IDictionary<string, int> oldBodyFileRefs,
            IList<Triple<FacetBody, Matrix, System.Drawing.Color>> facetBodies)
        {
            bool isLeftHanded;
            NonUniformScale nScale;
            string unitScaleBodyFileName;
            GetElementInfo(data, i, out nScale, out isLeftHanded, out unitScaleBodyFileName);

            string bodyFile = data[i].BodyFile;

            if (!string.IsNullOrEmpty(bodyFile) && File.Exists(bodyFile))
            {
                if (bodyFile.EndsWith(".xaml"))
                {
                    IList<Triple<FacetBody, Matrix, System.Drawing.Color>> bodies = null;
                    XamlReader reader = new XamlReader(bodyFile);
                    reader.Load(out bodies);
                    foreach (var body in bodies)
                        facetBodies.Add(body);
                }
                else if (bodyFile.EndsWith(".facetBody"))
                {
                    var bodies = FacetBody.Load(bodyFile);
                    foreach (var body in bodies)
                        facetBodies.Add(new Triple<FacetBody, Matrix, System.Drawing.Color>(body,
                            Matrix.Identity, body.BodyColor));
                }
            }

            if (oldBodyFileRefs.ContainsKey(unitScaleBodyFileName))
                oldBodyFileRefs[unitScaleBodyFileName]--;

            DoScaling(facetBodies, nScale, isLeftHanded);
            return true;
        }

        /// <summary>
        /// Mirroring returns a new body and leaves the old one undisposed; each entry is rebuilt
        /// with its original matrix and color.
        /// </summary>
        private void DoScaling(IList<Triple<FacetBody, Matrix, System.Drawing.Color>> facetBodies,
            NonUniformScale nScale, bool isLeftHanded)
        {
            IList<Triple<FacetBody, Matrix, System.Drawing.Color>> scaled =
                new List<Triple<FacetBody, Matrix, System.Drawing.Color>>();
            IPlane mirrorPlane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);

            foreach (var s in facetBodies)
            {
                FacetBody b = s.First;
                if (isLeftHanded)
                {
                    b = b.Mirror(mirrorPlane);
                }
                if (!nScale.IsUnity)
                {
                    b.Scale(nScale);
                }
                scaled.Add(new Triple<FacetBody, Matrix, System.Drawing.Color>(b, s.Second, s.Third));
            }
            facetBodies.Clear();
            foreach (var s in scaled)
                facetBodies.Add(s);
        }
    }
}
