/*
 * Imports a Stride solution into an existing part and writes parts back out as Stride recipes,
 * projects or solutions. It also wraps StrideUtils for refaceting and for converting bodies
 * between Stride and heavy form, with progress trackers and user interruption checks. An import
 * walks the loaded node tree twice. UnpackBodies first records one TranUtil.DataArray per package,
 * part and body in a map keyed by node. UnpackNodes then builds parts, components, curves and
 * datums and fills in those same entries. Finally each body entry becomes a design body and each
 * group a named selection. On save, PackNodes walks components recursively, writing text records
 * to a stream and collecting bodies per master part.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OM = System.Collections.Generic.Dictionary<OblaLio.Modeler.ISolidBody, OblaLio.Modeler.ISolidBody>;
using FaceMap = System.Collections.Generic.Dictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace>;
using EdgeMap = System.Collections.Generic.Dictionary<OblaLio.Modeler.IEdge, OblaLio.Modeler.IEdge>;
using Color = System.Drawing.Color;

namespace OblaLio
{
    public class StrideTranslator
    {
        /// <summary>
        /// Compares Stride nodes for the partDictionary and partSet of an import, so that a node
        /// and its partners in the same solution count as one part. The second pass then creates a
        /// part once and reuses it for every partner occurrence.
        /// </summary>
        private class NodeComparer : IEqualityComparer<IStrideNode>
        {
            /// <summary>
            /// Nodes from different solutions never match. Within one solution, equal keys match
            /// directly, and different keys match when StrideUtils.ArePartners says they are
            /// partners.
            /// </summary>
            public bool Equals(IStrideNode x, IStrideNode y)
            {
                if (x.SolutionKey != y.SolutionKey)
                    return false;
                
                if (x.Key == y.Key)
                    return true;
                else
                    return StrideUtils.ArePartners(x.SolutionKey, x.Key, y.Key);
            }

            /// <summary>
            /// Key is left out of the hash because Equals can match nodes with different keys, so
            /// partners must land in the same bucket. For example, SolutionKey 5 with 2 children
            /// and a type whose numeric value is 3 hashes to 5 ^ 2 ^ 3 = 4.
            /// </summary>
            public int GetHashCode(IStrideNode obj)
            {
                return (int)(obj.SolutionKey ^ obj.Children.Count ^ (int)obj.Type);
            }
        }

        /// <summary>
        /// Counts calls to LoadStrideSolution across the process and goes into each report file
        /// name, so that successive imports in one process write separate reports. LoadStructure
        /// reads it without incrementing it.
        /// </summary>
        private static int transCounter = 0;

        /// <summary>
        /// Argument check before delegating to StrideUtils. A null body raises ArgumentException
        /// rather than reaching the utility call.
        /// </summary>
        public static bool IsFullStride(IStrideBody strideBody)
        {
            if (strideBody == null)
            {
                throw new ArgumentException("strideBody cannot be null");
            }
            return StrideUtils.IsFullStride(strideBody);
        }

        /// <summary>
        /// Refacets one body by wrapping it and its tessellation settings as the only pair in the
        /// batch list that StrideUtils.Refacet takes. The progress popup stays open for the whole
        /// call.
        /// </summary>
        public static IStrideBody Refacet(IStrideBody strideBody, TessellationInfo tessellationInfo)
        {
            using (var progressBarTracker = new ProgressTrackerTask(Modeler.Properties.Resources.RefacetStrideProgress, 100, ProgressTrackerTask.Options.PopupNoDelay))
            {
                IList<Pair<IStrideBody, TessellationInfo>> strideBodyTessToRefacet = new List<Pair<IStrideBody, TessellationInfo>>();
                Pair<IStrideBody, TessellationInfo> tessInfoPair = new Pair<IStrideBody, TessellationInfo>(strideBody, tessellationInfo);
                strideBodyTessToRefacet.Add(tessInfoPair);

                IList<IStrideBody> refacetedStrideBodies = StrideUtils.Refacet(strideBodyTessToRefacet, progressBarTracker);

                // The interruption check comes after the refacet, so a user cancel becomes
                // CommandInterruptedException instead of returning a partial result.
                if (UserInterface.Session.Current.Interrupted)
                {
                    throw new CommandInterruptedException(Modeler.Properties.Resources.OperationTerminatedByUser);
                }

                // The batch held one body, so the first result is the refaceted body. An empty
                // result list gives null.
                return refacetedStrideBodies.FirstOrDefault();
            }
        }

        /// <summary>
        /// Converts light Stride bodies into heavy modeler bodies, heals each result and returns
        /// them. The three maps are filled by StrideUtils through ref and handed back through out,
        /// even when conversion fails. On failure the method returns null, or throws when the user
        /// interrupted.
        /// </summary>
        public static ICollection<ISolidBody> ConvertFromFullStride(IList<ISolidBody> lightBodies, out OM iBodyMap, out FaceMap iFaceMap, out EdgeMap iEdgeMap)
        {
            // Out parameters must be assigned before they can be passed by ref, so they start as
            // null and the converter fills them.
            iBodyMap = null;
            iFaceMap = null;
            iEdgeMap = null;

            // The modeler import-context flag stays set while conversion and healing run, and
            // SetFlag restores it when the using block ends.
            using (new SetFlag(UndoManagerBase.Instance.ModelerImportContext, true, true))
            {
                using (var progressBarTracker = new ProgressTrackerTask(Modeler.Properties.Resources.ConvertToHeavyProgress, 100, ProgressTrackerTask.Options.PopupNoDelay))

                {
                    ICollection<ISolidBody> heavyBodies = StrideUtils.ConvertStrideToHeavy(lightBodies, progressBarTracker, ref iBodyMap, ref iFaceMap, ref iEdgeMap, false);

                    if (heavyBodies != null)
                    {
                        // Healing runs inside one transaction that is committed after every body
                        // has been healed, so all repairs are recorded together.
                        using (Transaction replacementTransaction = new Transaction())
                        {
                            foreach (ISolidBody body in heavyBodies)
                            {
                                HealParasolidBody(body);
                            }
                            replacementTransaction.Commit();
                        }
                        return heavyBodies;
                    }
                    //we need to know iBodyMap if failure occurs, caller will handle
                    if (UserInterface.Session.Current.Interrupted)
                    {
                        // Reached only when conversion returned null. A user cancel turns into an
                        // exception here, while any other failure falls through to return null
                        // with the maps as the converter left them.
                        throw new CommandInterruptedException(Modeler.Properties.Resources.OperationTerminatedByUser);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of ConvertFromFullStride for heavy to Stride, without healing or the
        /// import-context flag. A null result with no interruption returns null, and the maps still
        /// carry whatever the converter wrote.
        /// </summary>
        public static ICollection<ISolidBody> ConvertToStride(IList<ISolidBody> heavyBodies, out OM iBodyMap, out FaceMap iFaceMap, out EdgeMap iEdgeMap)
        {
            iBodyMap = null;
            iFaceMap = null;
            iEdgeMap = null;

            using (var progressBarTracker = new ProgressTrackerTask(Modeler.Properties.Resources.ConvertToLightProgress, 100, ProgressTrackerTask.Options.PopupNoDelay))
            {
                ICollection<ISolidBody> lightBodies = StrideUtils.ConvertHeavyToStride(heavyBodies, progressBarTracker, ref iBodyMap, ref iFaceMap, ref iEdgeMap);

                if (lightBodies != null)
                {
                    return lightBodies;
                }
                //Note- we need to know the iBodyMap if failure occurs, caller will handle
                if (UserInterface.Session.Current.Interrupted)
                {
                    throw new CommandInterruptedException(Modeler.Properties.Resources.OperationTerminatedByUser);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs only when both the improve-imported-bodies and clean-and-simplify settings are on,
        /// and the body has more than one face. A single-face body has no interior edges to merge
        /// away.
        /// </summary>
        private static void SimplifyParasolidBody(ISolidBody solidBody)
        {
            //make sure that the ImportedBody check box and Healing options are set.
            if (UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies &&
                 UserSettings.Default.FileSettings.ImportProcessing.CleanAndSimplifyGeometry &&
                 solidBody.Faces.Count > 1)
            {
                //delete bad edges

                LazyList<IEdge> lz = new LazyList<IEdge>();

                // Gathers the edges that EdgeHelper judges interior, then asks the body to delete
                // the mergeable ones in one call. The call is skipped when none were found.
                foreach (IEdge edge in solidBody.Edges)
                {
                    if (EdgeHelper.EdgeIsInterior(edge))
                    {
                        lz.Add(edge);
                    }
                }
                if (lz.Count > 0)
                {
                    solidBody.DeleteMergeableEdges(lz.List, null);
                }
                //simplify faces

                ICollection<IFace> unmerged = new List<IFace>();
                // Face simplification runs after the edge deletion, so it works on the merged
                // faces. Its tolerance is one tenth of the fit tolerance; for example, a fit
                // tolerance of 0.01 gives 0.001.
                DefaultModeler.Modeler.SimplifyFaces(solidBody.Faces, ref unmerged, 0.1 * Accuracy.FitTolerance);
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the condition reads (improve bodies and
        /// healing level above zero) or the incubator force-heal flag. The force flag alone is
        /// enough to heal, whatever the user settings say.
        /// </summary>
        private static void HealParasolidBody(ISolidBody solidBody)
        {
            //make sure that the ImportedBody check box and Healing options are set.
            if (UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies &&
                 UserSettings.Default.FileSettings.ImportProcessing.BodyHealingLevel > 0 ||
                 IncubatorOptions.EnableStrideForceHealOn)
            {
                // A unit-test level check collects its findings into messages. Only the presence
                // of findings matters here, because repair is driven by the single message added
                // below.
                IList<CheckMessage> messages = new List<CheckMessage>();
                solidBody.Check(ModelerCheckLevel.UnitTest, false, messages);
                // With no findings the body is left untouched. Otherwise the specific findings are
                // dropped before the one body-wide RepairRequired warning is added, so the repair
                // sees only that warning.
                if (messages.Count > 0)
                {
                    messages.Clear();
                    //The "generic message" tell the Check/Repair code to just use the maximum Healing level to Heal
                    messages.Add(new CheckMessage(new List<ITopology>() { solidBody }, CheckMessageType.Warning, CheckMessageID.RepairRequired, ""));

                    // Default repair options are passed, and the modeler repairs the body named in
                    // the message list in place.
                    RepairOptions options = new RepairOptions();
                    DefaultModeler.Modeler.RepairBody(messages, options, null);
                }
            }
        }

        /// <summary>
        /// Simplifying comes before healing, so repair checks the geometry that simplification
        /// leaves behind. Each step decides from its own settings whether to act.
        /// </summary>
        private static void DoHealOperations(ISolidBody solidBody)
        {
            SimplifyParasolidBody(solidBody);
            HealParasolidBody(solidBody);
        }

        /// <summary>
        /// Builds the same report file path as LoadStrideSolution and loads only the solution
        /// structure. Because transCounter is not incremented here, this call shares a report name
        /// with the most recent import in this process.
        /// </summary>
        public static IStructureNode LoadStructure(string fileName)
        {
            // The report folder is StrideJournals under the user's application data folder, in a
            // subfolder named after the executable, and the path ends with a separator so the file
            // name can be appended.
            string applicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string logPath = Path.Combine(applicationDataPath + Path.DirectorySeparatorChar + ApplicationHelper.Instance.ExeNameWithoutExtension, "StrideJournals") + Path.DirectorySeparatorChar;
            string reportFile = logPath + "SCTranslationReport" + DateTime.Now.ToShortDateString().Replace("/", "_") + "_" + Process.GetCurrentProcess().Id + "_" + transCounter + ".log";
            return StrideUtils.LoadSolutionStructure(fileName, reportFile);
        }

        /// <summary>
        /// Imports the Stride solution file into importOntoThisPart: the first pass gathers an entry
        /// per package, part and body, the second builds the parts, components, curves, points,
        /// datums and groups, and then each body entry becomes a design body of its part (with the
        /// ids persistenceData keeps when enableIdPersistence, its name, layer, materials and
        /// visibility), and each group a named selection of the target part. A solution the kernel
        /// cannot read gives null, or throws when strictImport. Bodies are read as Parasolid bodies
        /// directly when the modeler is Parasolid.
        /// </summary>
        public static IPart LoadStrideSolution(string fileName, IPart importOntoThisPart, Commands.ImportFilePersistenceData persistenceData,
            bool strictImport, bool enableIdPersistence, TranUtil.SuffixAndType entry, bool smallUnits, bool largeUnits)
        {
            // The counter is bumped before the report name is built, so the first import in a
            // process writes a report ending in _1.
            transCounter++;
            string applicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string logPath = Path.Combine(applicationDataPath + Path.DirectorySeparatorChar + ApplicationHelper.Instance.ExeNameWithoutExtension, "StrideJournals") + Path.DirectorySeparatorChar;
            // The name is SCTranslationReport followed by the short date with slashes turned into
            // underscores, the process id and the counter. For example, process 4120 on its second
            // import gives a name ending in _4120_2.log.
            string reportFile = logPath + "SCTranslationReport" + DateTime.Now.ToShortDateString().Replace("/", "_") + "_" + Process.GetCurrentProcess().Id + "_" + transCounter + ".log";

            IStrideNode root = StrideUtils.LoadSolution(fileName, reportFile);
            if (root == null)
            {
                if (strictImport)
                {
                    throw CommandException.Create("Unable to read the Stride solution " + fileName);
                }
                return null;
            }

            // With a Parasolid modeler, bodies are fetched as modeler bodies and healed after
            // import. Otherwise StrideUtils is asked for light bodies, and healing is skipped.
            bool directToPS = DefaultModeler.IsParasolid;
            // Flatten decides once for the whole tree whether parts and components are created. A
            // flattened import puts every body straight into the target part.
            bool flatten = Flatten(root);
            var datas = new List<TranUtil.DataArray>();
            var dataMap = new Dictionary<IStrideNode, TranUtil.DataArray>();
            // First pass. dataMap gets one entry per package, part and body node, and is later
            // updated by UnpackNodes and read by the body loop below. The NodeComparer set stops
            // the first pass from descending twice into partner parts.
            UnpackBodies(root, -1, datas, flatten, directToPS, fileName, null, dataMap, new HashSet<IStrideNode>(new NodeComparer()));

            // Keyed with NodeComparer, so partner part nodes map to one created part. Later
            // occurrences get only a new component pointing at the shared part.
            var partDictionary = new Dictionary<IStrideNode, IPart>(new NodeComparer());
            // Group key to group name and member list. UnpackNodes fills it with curves and
            // datums, and the loop below adds the design bodies tagged with that key.
            var groupDictionary = new Dictionary<uint, Pair<string, IList<IEvaluation>>>();
            UnpackNodes(root, importOntoThisPart, ref partDictionary, flatten, directToPS, fileName, ref groupDictionary, null, dataMap);

            GetBodyObjectId bodyObjectId = null;
            GetFaceObjectId faceObjectId = null;
            GetEdgeObjectId edgeObjectId = null;
            // Persisted object ids are used only when persistence is enabled and data is supplied.
            // Otherwise the null delegates let NominalBody.Create assign its own ids.
            if (enableIdPersistence && persistenceData != null)
            {
                bodyObjectId = persistenceData.GetBodyObjectId;
                faceObjectId = persistenceData.GetFaceObjectId;
                edgeObjectId = persistenceData.GetEdgeObjectId;
            }

            using (new SetFlag(UndoManagerBase.Instance.ModelerImportContext, true, true))
            {
                // Entries that are not bodies, whose first stored body is null, or that
                // UnpackNodes never gave a part are skipped. Bodies under a partner part that was
                // not descended into have no Part set, so they are skipped here.
                foreach (KeyValuePair<IStrideNode, TranUtil.DataArray> pair in dataMap)
                {
                    TranUtil.DataArray data = pair.Value;
                    ISolidBody masterBody = data.PartGeometryContainer?.Bodies.FirstOrDefault();
                    if (pair.Key.Type != StrideNodeType.Body || masterBody == null || data.Part == null)
                    {
                        continue;
                    }

                    // Modeler bodies from a Parasolid import are simplified and healed before the
                    // design body wraps them.
                    if (directToPS)
                    {
                        DoHealOperations(masterBody);
                    }

                    // data.Part may be an occurrence, and CreateNominalBody then returns the
                    // body's equivalent in that occurrence. The caption, layer and group
                    // membership below therefore apply at that occurrence.
                    INominalBody nomBody = CreateNominalBody(data.Part, masterBody, bodyObjectId, faceObjectId, edgeObjectId, data.Visibility,
                        data.PartGeometryContainer.ImportedMaterials, entry);
                    CreateNominalBodyCaption(data.Part, nomBody, false, data.Name);
                    if (data.Layer != null)
                    {
                        AppearanceHelper.SetLayer(nomBody, data.Layer);
                    }

                    // Each body's SetKey was saved as a named-selection tag during unpacking. The
                    // body joins the group with that key, and tags with no matching group are
                    // ignored.
                    foreach (NamedSelectionData selection in data.PartGeometryContainer.NamedSelectionAttributeData)
                    {
                        Pair<string, IList<IEvaluation>> group;
                        if (selection.Tag.HasValue && groupDictionary.TryGetValue(selection.Tag.Value, out group))
                        {
                            group.Second.Add(nomBody);
                        }
                    }
                }

                // Only groups that gained at least one member become named selections, each
                // created under the target part's stored selection table with the group's name.
                IStoredSelectionTable selectionTable = StoredSelectionHelper.DemandStoredSelectionTable(importOntoThisPart);
                foreach (Pair<string, IList<IEvaluation>> group in groupDictionary.Values)
                {
                    if (group.Second.Count > 0)
                    {
                        NamedSelection.Create(selectionTable, group.Second, group.First);
                    }
                }
            }

            return importOntoThisPart;
        }

        /// <summary>
        /// For each top-level component, writes a recipe of records to path and a bundle of bodies
        /// grouped by master part to path with its extension replaced by .bundle. Each component
        /// gets a fresh part dictionary and counter, while the root node is shared.
        /// </summary>
        public static void SaveToStrideRecipes(IPart rootPart, string path)
        {
            string rootPath = PathHelper.StripExtension(path);

            StrideNode rootNode = new StrideNode("solution", 0, 0, null, null, StrideNodeType.Solution, Matrix.Identity, true, null, null);
            foreach (IComponent component in rootPart.Components)
            {
                IMultiValueDictionary<IPart, IStrideBody> partDictionary = new MultiValueDictionary<IPart, IStrideBody>();
                uint masterCounter = 0;

                // PackNodes writes records straight to the file and fills partDictionary. The
                // stream is closed before the bundle is saved.
                using (Stream recipe = new FileStream(path, FileMode.Create))
                {
                    PackNodes(rootNode, component.SourceOccurrence.Master, recipe, ref masterCounter, ref partDictionary);
                }

                // One pair per master part, holding its display name and the Stride bodies
                // collected from it, in the order the dictionary yields them.
                IList<Pair<string, IList<IStrideBody>>> partBodies = new List<Pair<string, IList<IStrideBody>>>();
                foreach (KeyValuePair<IPart, ICollection<IStrideBody>> entry in partDictionary)
                {
                    partBodies.Add(new Pair<string, IList<IStrideBody>>(CaptionHelper.GetName(entry.Key, true), CollectionHelper.ToList(entry.Value)));
                }

                StrideUtils.SaveStrideBundle(partBodies, rootPath + ".bundle");
            }
        }

        /// <summary>
        /// Saves the rootPart's one top-level component as a project. The recipe is built in memory
        /// and handed, with the collected bodies, to StrideUtils.SaveStrideProject for the target
        /// path. Any other component count throws.
        /// </summary>
        public static void SaveToStrideProject(IPart rootPart, string path)
        {
            StrideNode rootNode = new StrideNode("solution", 0, 0, null, null, StrideNodeType.Solution, Matrix.Identity, true, null, null);
            if (rootPart.Components.Count == 1)
            {
                IComponent component = rootPart.Components.First();

                IMultiValueDictionary<IPart, IStrideBody> partDictionary = new MultiValueDictionary<IPart, IStrideBody>();
                uint masterCounter = 0;
                // The recipe stream is still open, and holds every record PackNodes wrote, when
                // SaveStrideProject receives it.
                using (Stream recipe = new MemoryStream())
                {
                    PackNodes(rootNode, component.SourceOccurrence.Master, recipe, ref masterCounter, ref partDictionary);
                    IList<Pair<string, IList<IStrideBody>>> partBodies = new List<Pair<string, IList<IStrideBody>>>();
                    foreach (KeyValuePair<IPart, ICollection<IStrideBody>> entry in partDictionary)
                    {
                        partBodies.Add(new Pair<string, IList<IStrideBody>>(CaptionHelper.GetName(entry.Key, true), CollectionHelper.ToList(entry.Value)));
                    }

                    StrideUtils.SaveStrideProject(partBodies, recipe, path);
                }
            }
            else
            {
                throw CommandException.Create("Unable to find single project level component to save. Save files with multiple projects as a .solution");
            }
        }

        /// <summary>
        /// Writes a solution file that lists one line per top-level component. Each component is
        /// then saved as a project in a folder named after the solution file, beside it.
        /// </summary>
        public static void SaveToStrideSolution(IPart rootPart, string path)
        {
            string rootPath = PathHelper.StripExtension(path);
            // Splits at the last backslash. For dir\assy.solution, rootPath is dir\assy, dirPath
            // is dir\ and specialName is assy. With no backslash, lastSlash is -1, dirPath is
            // empty and specialName is the whole root path.
            int lastSlash = rootPath.LastIndexOf("\\");
            string dirPath = rootPath.Substring(0, lastSlash + 1);

            string specialName = rootPath.Substring(lastSlash + 1);

            using (Stream solution = new FileStream(path, FileMode.Create))
            {
                foreach (IComponent project in rootPart.Components)
                {
                    string projStr = "." + CaptionHelper.GetName(project.SourceOccurrence.Master, true) + "\n";
                    // Each line is a dot, the project's name and a newline. ASCII encoding gives
                    // one byte per character, so the string length is also the byte count written.
                    solution.Write(Encoding.ASCII.GetBytes(projStr), 0, projStr.Length);
                }
            }

            StrideNode rootNode = new StrideNode("solution", 0, 0, null, null, StrideNodeType.Solution, Matrix.Identity, true, null, null);

            // Create directory if not exists
            Directory.CreateDirectory(dirPath + specialName);

            foreach (IComponent project in rootPart.Components)
            {

                // Projects go to dir\assy\<project name>. CreateDirectory leaves an existing
                // folder as it is.
                string projectPath = dirPath + specialName + "\\" + CaptionHelper.GetName(project.SourceOccurrence.Master, true);
                IMultiValueDictionary<IPart, IStrideBody> partDictionary = new MultiValueDictionary<IPart, IStrideBody>();

                uint masterCounter = 0;

                using (Stream recipe = new MemoryStream())
                {
                    PackNodes(rootNode, project.SourceOccurrence.Master, recipe, ref masterCounter, ref partDictionary);

                    IList<Pair<string, IList<IStrideBody>>> partBodies = new List<Pair<string, IList<IStrideBody>>>();
                    foreach (KeyValuePair<IPart, ICollection<IStrideBody>> entry in partDictionary)
                    {
                        partBodies.Add(new Pair<string, IList<IStrideBody>>(CaptionHelper.GetName(entry.Key, true), CollectionHelper.ToList(entry.Value)));
                    }

                    StrideUtils.SaveStrideProject(partBodies, recipe, projectPath);
                }
            }
        }

        /// <summary>
        /// First import pass, recursive over the node tree. It appends a DataArray to datas for
        /// each nested package, each part and each body, and records it in dataMap. ParentId is the
        /// index in datas of the enclosing entry, or -1 at the top. For Solution, Project, Part and
        /// Body in that order, the part gets index 0 with ParentId -1, and the body gets index 1
        /// with ParentId 0. The returned structure nodes are built but the caller does not keep
        /// them.
        /// </summary>
        private static IStructureNode UnpackBodies(IStrideNode node, int parentId, IList<TranUtil.DataArray> datas, bool flatten, bool directToPS, string importPath, IStructureNode parent, Dictionary<IStrideNode, TranUtil.DataArray> dataMap, ISet<IStrideNode> partSet)
        {
            IStructureNode structureNode = null;

            switch (node.Type)
            {
                case StrideNodeType.Solution:
                    structureNode = new SolutionStructureNode(node.Name);
                    foreach (IStrideNode child in node.Children)
                    {
                        UnpackBodies(child, parentId, datas, flatten, directToPS, importPath, structureNode, dataMap, partSet);
                    }
                    break;
                case StrideNodeType.Project:
                    structureNode = new ProjectStructureNode(parent, node.Name, node.Transform);
                    foreach (IStrideNode child in node.Children)
                    {
                        UnpackBodies(child, parentId, datas, flatten, directToPS, importPath, structureNode, dataMap, partSet);
                    }
                    break;
                case StrideNodeType.Package:
                    {
                        structureNode = new PackageStructureNode(node.Name, parent, node.Transform);

                        // A package gets its own entry only when its parent is a package. A
                        // top-level package passes the incoming parentId on to its children
                        // unchanged.
                        int childParentId = parentId;
                        if (node.Parent.Type == StrideNodeType.Package)
                        {
                            StrideNode stNode = node as StrideNode;
                            TranUtil.DataArray tempData = new TranUtil.DataArray();
                            if (!stNode.Visibility)
                                tempData.Visibility = false;
                            tempData.ParentId = parentId;
                            tempData.PartGeometryContainer = new GeometryContainer();
                            tempData.Name = node.Name;
                            datas.Add(tempData);
                            dataMap[node] = tempData;

                            // The entry just appended is last in datas, so its index becomes the
                            // ParentId of everything beneath this package.
                            childParentId = datas.Count - 1;
                        }
                        foreach (IStrideNode child in node.Children)
                        {
                            UnpackBodies(child, childParentId, datas, flatten, directToPS, importPath, structureNode, dataMap, partSet);
                        }
                    }
                    break;
                case StrideNodeType.Part:
                    {
                        TranUtil.DataArray newData = new TranUtil.DataArray();
                        structureNode = new PartStructureNode(node.Name, parent, node.Transform);

                        //only get bodies from nodes with valid masters for flattening checks
                        bool passingCondition = false;

                        // Without flattening, a part is descended into only the first time it or a
                        // partner is seen, because partSet.Add returns false for a NodeComparer
                        // match. Its entry is still recorded either way. Flattening descends into
                        // every part.
                        if (!flatten)
                        {
                            if (partSet.Add(node))
                            {
                                passingCondition = true;
                            }
                        }
                        else
                        {
                            passingCondition = true;
                        }

                        StrideNode stNode1 = node as StrideNode;
                        newData.ParentId = parentId;
                        if (!stNode1.Visibility)
                            newData.Visibility = false;

                        newData.ParentId = parentId;
                        newData.PartGeometryContainer = new GeometryContainer();
                        newData.Name = node.Name;
                        datas.Add(newData);
                        dataMap[node] = newData;

                        // Children link back to this part's entry by its index in datas.
                        int childParentId = datas.Count - 1;

                        if (passingCondition)
                        {
                            foreach (IStrideNode child in node.Children)
                            {
                                UnpackBodies(child, childParentId, datas, flatten, directToPS, importPath, structureNode, dataMap, partSet);
                            }
                        }
                    }
                    break;
                case StrideNodeType.Body:
                    {
                        // The master body comes from the solution and node keys. The third
                        // argument is true when the modeler is not Parasolid, which is the same
                        // test that decides healing later.
                        IStrideBody lightBody = StrideUtils.GetMasterBody(node.SolutionKey, node.Key, !directToPS);
                        StrideNode stNode = node as StrideNode;
                        TranUtil.DataArray newDataBody = new TranUtil.DataArray();
                        var namedSelections = new List<ISolidBody>();
                        var leastBody1 = new List<ISolidBody>();
                        var lightSolidPortions = new List<ISolidBody>();
                        var csysData = new List<KeyValuePair<IFrame, string>>();
                        var dimensionData = new List<Point3D>();
                        var userData = new List<UdaData>();
                        var namedSelectionData = new List<NamedSelectionData>();
                        var parameterData = new List<ParametersData>();
                        var weldData = new List<Modeler.IWeldData>();
                        var importedBeamProfileData = new List<ImportedBeamProfileData>();
                        var importedProfileOrientData = new List<ImportedProfileOrientData>();
                        var facetedData = new List<FacetData>();
                        var latticeDensityData = new Dictionary<ISolidBody, LatticeDensityData>();
                        var subbodyMaterialData = new List<IList<Triple<string, string, string>>>();

                        // The container holds one body plus empty lists for all other imported
                        // data. UnpackNodes may replace this container later, reusing its body
                        // when that body is a Stride body.
                        IList<ISolidBody> bodyList = new List<ISolidBody>();
                        bodyList.Add(lightBody);
                        newDataBody.PartGeometryContainer = new GeometryContainer(bodyList, namedSelections, leastBody1, lightSolidPortions, csysData, dimensionData, userData, namedSelectionData, parameterData, weldData, importedBeamProfileData, importedProfileOrientData, facetedData, latticeDensityData, subbodyMaterialData);

                        newDataBody.ParentId = parentId;
                        newDataBody.Name = node.Name;

                        // The node's set key is kept as an empty named-selection tag.
                        // LoadStrideSolution later matches it to a group once the design body
                        // exists.
                        if (node.SetKey.HasValue)
                        {
                            // The Instance isn't defined yet- creating design bodies with Instances causes problems due to relative transforms
                            // We save the information separately and reassign it when we create the part instance later
                            newDataBody.PartGeometryContainer.NamedSelectionAttributeData.Add(new NamedSelectionData("", new List<ITopology>(), node.SetKey));
                        }
                        newDataBody.Name = node.Name;

                        if (node.MaterialData != null)
                        {
                            // We save the material definitions and reassign it when we create the nominalbody later
                            newDataBody.PartGeometryContainer.ImportedMaterials.Add(node.MaterialData);
                        }
                        if (!stNode.Visibility)
                            newDataBody.Visibility = false;
                        // Visibility on the entry is only ever lowered to false here, never
                        // raised, and the entry is now reachable by node in dataMap for the second
                        // pass.
                        datas.Add(newDataBody);
                        dataMap[node] = newDataBody;
                    }
                    break;

                default:
                    break;
            }
            return structureNode;
        }

        /// <summary>
        /// Second import pass over the same tree. It creates parts and components, applies the
        /// solution name to the target part, and builds groups, point sets, curves, coordinate
        /// systems, planes and axes. It also fills in path, part, body, layer and visibility on the
        /// dataMap entries from the first pass. currentPart is a plain parameter, so moving into a
        /// new component affects only that node's own descendants.
        /// </summary>
        private static IStructureNode UnpackNodes(IStrideNode node, IPart currentPart,
			ref Dictionary<IStrideNode, IPart> partDictionary, bool flatten, bool directToPS, string importPath,
			ref Dictionary<uint, Pair<string, IList<IEvaluation>>> groupDictionary, IStructureNode parent,
			Dictionary<IStrideNode, TranUtil.DataArray> dataMap)
        {
            IStructureNode structureNode = null;

            switch (node.Type)
            {
                case StrideNodeType.Solution:
                    // The target part takes the solution's name, either by renaming its existing
                    // caption or by creating one.
                    ICaption caption = CaptionHelper.GetCaption(currentPart);
                    if (caption != null)
                    {
                        caption.Name = node.Name;
                    }
                    else
                    {
                        Caption.Demand(Presentation.GetPresentation(currentPart), currentPart, node.Name);
                    }

                    structureNode = new SolutionStructureNode(node.Name);
                    foreach (IStrideNode child in node.Children)
                    {
                        UnpackNodes(child, currentPart, ref partDictionary, flatten, directToPS, importPath, ref groupDictionary, structureNode, dataMap);
                    }
                    break;
                case StrideNodeType.Project:
                    structureNode = new ProjectStructureNode(parent, node.Name, node.Transform);
                    foreach (IStrideNode child in node.Children)
                    {
                        UnpackNodes(child, currentPart, ref partDictionary, flatten, directToPS, importPath, ref groupDictionary, structureNode, dataMap);
                    }
                    break;
                case StrideNodeType.Package:
                    structureNode = new PackageStructureNode(node.Name, parent, node.Transform);
                    //only the multi-level case will create their component in the Package node
                    if (node.Parent.Type == StrideNodeType.Package)
                    {
                        // A missing entry gets a fresh DataArray that is not added to dataMap, so
                        // the values set on it below do not reach the body loop in
                        // LoadStrideSolution.
                        IPart part;

                        //potential problem with the globally stored partDictionary (push/pop structure used by refresh functionality)
                        TranUtil.DataArray data;
                        if (!dataMap.TryGetValue(node, out data))
                        {
                            data = new TranUtil.DataArray();
                        }

                        // Top level.
                        if (UserSettings.Default.ImportCreatesExternalAssembly)
                        {
                            // Using separate path for case when the creation of external assembly is requested.
                            part = TranUtil.CreateExternalPart(node.Name, importPath, "");
                        }
                        else
                        {
                            // The new part is created in the document that owns the current master
                            // part, unless the user setting asks for an external part file
                            // instead.
                            part = Part.Create(Occurrence.GetMaster(currentPart).Parent, node.Name, PartType.Regular);
                            // Assigning moniker to Structure Node which will be assigned to externally created Component
                        }
                        structureNode.Moniker = part.Moniker;

                        // Create new Component Object in existing
                        IComponent component;

                        // In case of refreshing existing Archive import which contains bundle data, we will recreate the Component with same ObjectId
                        if (data != null && data.ComponenetObjectId != ObjectId.Empty)
                        {
                            // A stored component id from an earlier import is reused, so
                            // refreshing that import rebuilds the component with the same
                            // identity.
                            component = Component.Create(currentPart, part, data.ComponenetObjectId);
                        }
                        else
                        {
                            component = Component.Create(currentPart, part, null);
                        }

                        // Inside an occurrence, the node's transform is premultiplied by the
                        // inverse of that occurrence's transform from master, making the
                        // component's placement relative to it. When currentPart is not an
                        // occurrence, the ?? gives node.Transform.
                        Occurrence.GetMaster(component).Transform = (currentPart as IPartOcc)?.TransformFromMaster.Inverse * node.Transform ?? node.Transform;
                        // Everything below this package is built inside the new component's
                        // occurrence.
                        currentPart = component.SourceOccurrence;
                        structureNode.CompMoniker = Occurrence.GetMaster(component).Moniker;

                        StrideNode stNode = node as StrideNode;

                        data.Path = component.SourceOccurrence.PathToMaster;

                        if (!stNode.Visibility)
                            data.Visibility = false;

                        data.PartGeometryContainer = new GeometryContainer();
                        data.Name = node.Name;
                    }


                    // All children are visited whether or not a component was made here, so
                    // top-level packages just pass through to their contents.
                    foreach (IStrideNode child in node.Children)
                    {
                        UnpackNodes(child, currentPart, ref partDictionary, flatten, directToPS, importPath, ref groupDictionary, structureNode, dataMap);
                    }

                    break;
                case StrideNodeType.Part:
                    {
                        IPart partToAddBodyTo;

                        //potential problem with the globally stored partDictionary (push/pop structure used by refresh functionality)
                        TranUtil.DataArray data;
                        // As with packages, a node missing from dataMap gets a throwaway
                        // DataArray. The path falls back to an empty instance list at the top
                        // level.
                        if (!dataMap.TryGetValue(node, out data))
                        {
                            data = new TranUtil.DataArray();
                        }
                        data.Path = (currentPart as IPartOcc)?.PathToMaster ?? new List<IInstance>();

                        structureNode = new PartStructureNode(node.Name, parent, node.Transform);
                        //only get bodies from nodes with valid masters for flattening checks
                        IComponent component;
                        bool passingCondition = false;


                        if (!flatten)
                        {
                            // The first part among a set of partners creates the part, records it
                            // and is descended into. Any later partner only gets a new component
                            // on the shared part, and its children are not visited, because the
                            // shared master already holds the bodies.
                            if (!partDictionary.TryGetValue(node, out partToAddBodyTo))
                            {
                                passingCondition = true;

                                if (UserSettings.Default.ImportCreatesExternalAssembly)
                                {
                                    // Using separate path for case when the creation of external assembly is requested.
                                    partToAddBodyTo = TranUtil.CreateExternalPart(node.Name, importPath, "");
                                }
                                else
                                {
                                    partToAddBodyTo = Part.Create(Occurrence.GetMaster(currentPart).Parent, node.Name, PartType.Regular);
                                }

                                // Assigning moniker to Structure Node which will be assigned to externally created Component

                                partDictionary.Add(node, partToAddBodyTo);
                            }
                            structureNode.Moniker = partToAddBodyTo.Moniker;

                            // In case of refreshing existing Archive import which contains bundle data, we will recreate the Component with same ObjectId
                            if ((data != null) && (data.ComponenetObjectId != ObjectId.Empty))
                            {
                                component = Component.Create(currentPart, partToAddBodyTo, data.ComponenetObjectId);
                            }
                            else
                            {
                                component = Component.Create(currentPart, partToAddBodyTo, null);
                            }
                            Occurrence.GetMaster(component).Transform = (currentPart as IPartOcc)?.TransformFromMaster.Inverse * node.Transform ?? node.Transform;

                            // Children of this part are built inside the occurrence of the
                            // component just created.
                            currentPart = component.SourceOccurrence;
                            structureNode.CompMoniker = Occurrence.GetMaster(component).Moniker;
                        }
                        else
                        {
                            // When flattening, no part or component is made, and the part's
                            // children are built directly in the current part.
                            passingCondition = true;
                        }

                        StrideNode stNode = node as StrideNode;
                        if (!stNode.Visibility)
                        {
                            data.Visibility = false;
                        }

                        // The entry gets an empty container here, but body loading reads only Body
                        // entries, so part entries carry no geometry.
                        data.PartGeometryContainer = new GeometryContainer();
                        data.Name = node.Name;

                        if (passingCondition)
                        {
                            foreach (IStrideNode child in node.Children)
                            {
                                UnpackNodes(child, currentPart, ref partDictionary, flatten, directToPS, importPath, ref groupDictionary, structureNode, dataMap);
                            }
                        }

                    }

                    break;
                case StrideNodeType.Body:
                    {
                        IPart part = Occurrence.GetMaster(currentPart);

                        // Gets the corresponding data array from which it will look for data from the /temp directory

                        TranUtil.DataArray data;
                        IStrideBody lightBody = null;
                        // A body entry from the first pass gives the already loaded body when that
                        // body is a Stride body. Otherwise, or without an entry, the master body
                        // is fetched again by key.
                        if (dataMap.TryGetValue(node, out data))
                        {
                            ISolidBody solid = data.PartGeometryContainer.Bodies.FirstOrDefault();
                            //load bundled bodies
                            lightBody = solid as IStrideBody;
                        }
                        else
                        {
                            data = new TranUtil.DataArray();
                        }

                        //load non-bundled bodies
                        if (lightBody == null)
                        {
                            lightBody = StrideUtils.GetMasterBody(node.SolutionKey, node.Key, !directToPS);
                        }

                        StrideNode stNode = node as StrideNode;
                        var namedSelections = new List<ISolidBody>();
                        var leastBody1 = new List<ISolidBody>();
                        var lightSolidPortions = new List<ISolidBody>();
                        var csysData = new List<KeyValuePair<IFrame, string>>();
                        var dimensionData = new List<Point3D>();
                        var userData = new List<UdaData>();
                        var namedSelectionData = new List<NamedSelectionData>();
                        var parameterData = new List<ParametersData>();
                        var weldData = new List<Modeler.IWeldData>();
                        var importedBeamProfileData = new List<ImportedBeamProfileData>();
                        var importedProfileOrientData = new List<ImportedProfileOrientData>();
                        var facetedData = new List<FacetData>();
                        var latticeDensityData = new Dictionary<ISolidBody, LatticeDensityData>();
                        var subbodyMaterialData = new List<IList<Triple<string, string, string>>>();

                        // The layer color is taken from the body. An RGB of -1 means the body has
                        // none and the color stays empty. A transparency t at or above zero sets
                        // alpha to (1 - t) * 255 truncated, so t = 0.25 gives 191. A missing body
                        // gets a generated layer color.
                        var cardColor = Color.Empty;
                        if(lightBody != null)
                        {
                            int RGB = lightBody.RGB;
                            double transparency = lightBody.Transparency;
                            if (RGB != -1)
                            {
                                cardColor = Color.FromArgb(RGB);
                                if (transparency >= 0) //Ignore negative indicates full transparency in CATIA
                                {
                                    cardColor = Color.FromArgb((int)((1.0 - transparency) * 255), cardColor);
                                }
                            }
                        }
                        else
                        { 
                            cardColor = Presentation.GetPresentation(part).GenerateLayerColor();
                        }

                        // The body is stored even when it is null. LoadStrideSolution skips
                        // entries whose first body is null.
                        IList<ISolidBody> bodyList = new List<ISolidBody>();
                        bodyList.Add(lightBody);

                        IList<IInstance> path = (currentPart as IPartOcc)?.PathToMaster ?? new List<IInstance>();

                        data.Path = path;
                        // data.Part is the occurrence or part the body is built in.
                        // CreateNominalBody uses it to create the body on its master and return
                        // the occurrence-level equivalent.
                        data.Part = currentPart;
                        data.PartGeometryContainer = new GeometryContainer(bodyList, namedSelections, leastBody1, lightSolidPortions, csysData, dimensionData, userData, namedSelectionData, parameterData, weldData, importedBeamProfileData, importedProfileOrientData, facetedData, latticeDensityData, subbodyMaterialData);

                        data.Name = node.Name;

                        if (node.SetKey.HasValue)
                        {
                            // The Instance isn't defined yet- creating design bodies with Instances causes problems due to relative transforms
                            // We save the information separately and reassign it when we create the part instance later
                            data.PartGeometryContainer.NamedSelectionAttributeData.Add(new NamedSelectionData("", new List<ITopology>(), node.SetKey));
                        }
                        data.Name = node.Name;

                        if (node.MaterialData != null)
                        {
                            // We save the material definitions and reassign it when we create the nominalbody later
                            data.PartGeometryContainer.ImportedMaterials.Add(node.MaterialData);
                        }

                        if (node.Layer != null)
                        {
                            // Only the first layer pair is read, and layer number 0 creates no
                            // layer. For example, layer 7 demands a layer named Layer 7 with the
                            // body's color, and the layer is applied after the design body exists.
                            if (node.Layer[0].First != 0)
                            {
                                var layer = LayerHelper.DemandLayer(Presentation.GetPresentation(part), "Layer " + node.Layer[0].First, cardColor);
                                data.Layer = layer;
                            }
                        }
                        if (!stNode.Visibility)
                        {
                            data.Visibility = false;
                        }
                    }
                    break;
                case StrideNodeType.Group:
                    // A group is created the first time its key is seen, and later nodes with the
                    // same key are ignored. A child group's name is its parent group's name, a
                    // slash and its own, so Outer and Inner give Outer/Inner. That indexer lookup
                    // requires the parent group to have been visited already.
                    if (!groupDictionary.ContainsKey(node.Key))
                    {
                        string groupName = node.Name;
                        //append parent group name if we are a child
                        if (node.SetKey != null)
                        {
                            groupName = groupDictionary[node.SetKey.Value].First + "/" + groupName;
                        }
                        // An empty name with no parent gets a generated selection name. A child
                        // with an empty name keeps the non-empty Outer/ prefix form.
                        if (String.IsNullOrEmpty(groupName))
                        {
                            groupName = ObjectNameFactory.Instance.GetName(ObjectNameType.Selection);
                        }
                        groupDictionary.Add(node.Key, new Pair<string, IList<IEvaluation>>(groupName, new List<IEvaluation>()));
                    }
                    break;
                case StrideNodeType.PointSet:
                    // Every point in the set becomes its own point curve in the master part's file
                    // sketch on the XY plane, and each curve is named, hidden and grouped
                    // separately.
                    if (UserSettings.Default.FileSettings.ImportProcessing.ImportPoints)
                    {
                        IPart part = Occurrence.GetMaster(currentPart);
                        IPartOcc instance = currentPart as IPartOcc;

                        IPresentation presentation = Presentation.GetPresentation(part);
                        var curveContainer = SketchHelper.DemandSketch(part, Plane.PlaneXY, SketchCurveContainerType.File);
                        foreach (var point in ((PointSetStrideNode)node).Points)
                        {
                            ITrimmedCurve curve = TrimmedCurve.Create(new PointGeometryCurve(point));
                            var c = (ISketchCurve)new SketchCurveDef(curveContainer, null, null, curve, false, false)
                                .CreateEvaluation(part.Context);

                            var name = UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames ? node.Name : ObjectNameFactory.Instance.GetName(ObjectNameType.ControlPoint);
                            Caption.Demand(presentation, c, name);

                            if (!((StrideNode)node).Visibility)
                            {
                                HideInCurrentPart(c, currentPart);
                            }

                            // Group members are stored as their equivalents in the current
                            // occurrence, and the group for the set key must already exist in
                            // groupDictionary.
                            if (node.SetKey.HasValue)
                            {
                                if (instance != null)
                                {
                                    c = instance.GetEquivalentOccurrence(c);
                                }
                                groupDictionary[node.SetKey.Value].Second.Add(c);
                            }

                            if (node.Layer != null)
                            {
                                // Points use a generated layer color, since a point set carries no
                                // color of its own.
                                if (node.Layer[0].First != 0)
                                {
                                    var layer = LayerHelper.DemandLayer(presentation, "Layer " + node.Layer[0].First, presentation.GenerateLayerColor());
                                    if (layer != null)
                                    {
                                        AppearanceHelper.SetLayer(c, layer);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case StrideNodeType.Curve:
                    if (UserSettings.Default.FileSettings.ImportProcessing.ImportFreeCurves)
                    {
                        IPart part = Occurrence.GetMaster(currentPart);
                        IPartOcc instance = currentPart as IPartOcc;
                        ISolidBody lightBody = null;
                        // The curve body is fetched with the sketch-curve partition set, and
                        // always in light form.
                        using (new SetPartition(Partition.SketchCurve))
                        {
                            lightBody = StrideUtils.GetMasterBody(node.SolutionKey, node.Key, false);
                        }
                        IPresentation presentation = Presentation.GetPresentation(part);
                        var curveContainer = SketchHelper.DemandSketch(part, Plane.PlaneXY, SketchCurveContainerType.File);
                        Color cardColor = Color.Empty;
                        if (lightBody != null)
                        {
                            int RGB = lightBody.RGB;
                            double transparency = lightBody.Transparency;
                            if (RGB != -1)
                            {
                                cardColor = Color.FromArgb(RGB);
                                if (transparency >= 0) //Ignore negative indicates full transparency in CATIA
                                {
                                    cardColor = Color.FromArgb((int)((1.0 - transparency) * 255), cardColor);
                                }
                            }
                        }
                        else
                        {
                            presentation = Presentation.GetPresentation(part);
                            if (presentation != null)
                            {
                                cardColor = presentation.GenerateLayerColor();
                            }
                        }

                        // Each edge of the curve body becomes one trimmed sketch curve over the
                        // edge's interval. An edge's own RGB, when not -1, replaces the color for
                        // that curve and for later edges.
                        foreach (IEdge edge in lightBody.Edges)
                        {
                            TrimmedCurve curve = new TrimmedCurve(edge.Curve, edge.Interval);
                            int RGB = edge.RGB;
                            if(RGB != -1)
                            {
                                cardColor = Color.FromArgb(RGB);
                            }
                            // With the application color scheme on, the chosen color is passed
                            // through the HSV color transform before the curve is made.
                            if (UserSettings.Default.OblaLioColorScheme)
                                cardColor = ColorHsv.TransformColor(cardColor);
                            var c = (ISketchCurve)new SketchCurveDef(curveContainer, cardColor, null, curve, false, false)
                                .CreateEvaluation(part.Context);

                            var name = UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames ? node.Name : ObjectNameFactory.Instance.GetName(ObjectNameType.ControlPoint);
                            Caption.Demand(presentation, c, name);

                            if (!((StrideNode)node).Visibility)
                            {
                                HideInCurrentPart(c, currentPart);
                            }

                            if (node.SetKey.HasValue)
                            {
                                if (instance != null)
                                {
                                    c = instance.GetEquivalentOccurrence(c);
                                }
                                groupDictionary[node.SetKey.Value].Second.Add(c);
                            }

                            if (node.Layer != null)
                            {
                                if (node.Layer[0].First != 0)
                                {
                                    var layer = LayerHelper.DemandLayer(presentation, "Layer " + node.Layer[0].First, cardColor);
                                    if (layer != null)
                                    {
                                        AppearanceHelper.SetLayer(c, layer);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case StrideNodeType.CoordinateSys:
                    if (UserSettings.Default.FileSettings.ImportProcessing.ImportCoordinateSystems)
                    {
                        IPart part = Occurrence.GetMaster(currentPart);
                        IPartOcc instance = currentPart as IPartOcc;
                        IPresentation presentation = Presentation.GetPresentation(part);
                        String name = UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames ? node.Name : ObjectNameFactory.Instance.GetName(ObjectNameType.CoordinateSystem);
                        // The coordinate system frame is the world frame moved by the node
                        // transform. A mirroring transform gives a left-handed frame, so the
                        // handedness is kept.
                        IFrame frame = new Frame(Frame.World, node.Transform);
                        if (node.Transform.IsMirror)
                        {
                            frame = LeftHandedFrame.Create(frame);
                        }
                        var cs = CoordinateSystem.Create(part, frame, name);

                        if (!node.Visibility)
                        {
                            HideInCurrentPart(cs, currentPart);
                        }
                        if (node.SetKey.HasValue)
                        {
                            if (instance != null)
                            {
                                cs = instance.GetEquivalentOccurrence(cs);
                            }
                            groupDictionary[node.SetKey.Value].Second.Add(cs);
                        }

                        if (node.Layer != null)
                        {
                            if (node.Layer[0].First != 0)
                            {
                                var layer = LayerHelper.DemandLayer(presentation, "Layer " + node.Layer[0].First, presentation.GenerateLayerColor());
                                if (layer != null)
                                {
                                    AppearanceHelper.SetLayer(cs, layer);
                                }
                            }
                        }
                    }
                    break;
                case StrideNodeType.Plane:
                    if (UserSettings.Default.FileSettings.ImportProcessing.ImportPlanes)
                    {
                        IPart part = Occurrence.GetMaster(currentPart);
                        IPartOcc instance = currentPart as IPartOcc;
                        IPresentation presentation = Presentation.GetPresentation(part);
                        // The datum plane is the XY plane moved by the node transform.
                        IDatum plane = Datum.Create(part, Plane.CreateTransformedCopy(Plane.PlaneXY, node.Transform), DatumType.Plane);
                        string name = UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames ? node.Name : ObjectNameFactory.Instance.GetName(ObjectNameType.DatumPlane);
                        Caption.Demand(presentation, plane, name);
                        if (!node.Visibility)
                        {
                            HideInCurrentPart(plane, currentPart);
                        }

                        if (node.SetKey.HasValue)
                        {
                            if (instance != null)
                            {
                                plane = instance.GetEquivalentOccurrence(plane);
                            }
                            groupDictionary[node.SetKey.Value].Second.Add(plane);
                        }

                        if (node.Layer != null)
                        {
                            if (node.Layer[0].First != 0)
                            {
                                var layer = LayerHelper.DemandLayer(presentation, "Layer " + node.Layer[0].First, presentation.GenerateLayerColor());
                                if (layer != null)
                                {
                                    AppearanceHelper.SetLayer(plane, layer);
                                }
                            }
                        }
                    }
                    break;
                case StrideNodeType.Axis:
                    if (UserSettings.Default.FileSettings.ImportProcessing.ImportAxes)
                    {
                        IPart part = Occurrence.GetMaster(currentPart);
                        IPartOcc instance = currentPart as IPartOcc;
                        IPresentation presentation = Presentation.GetPresentation(part);

                        // The axis runs through the transformed origin along the transformed Z
                        // direction.
                        Point3D origin = node.Transform * Point3D.Origin;
                        Direction axis = node.Transform * Direction.DirZ;

                        IDatumLine datum = (IDatumLine)new DatumLineDef(part.Definition,
                            Line.Create(origin, axis), AxisType.Other).CreateEvaluation(part.Context);
                        var name = UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames ? node.Name : ObjectNameFactory.Instance.GetName(ObjectNameType.DatumAxis);
                        Caption.Demand(presentation, datum, name);
                        if (!node.Visibility)
                        {
                            HideInCurrentPart(datum, currentPart);
                        }
                        if (node.SetKey.HasValue)
                        {
                            if (instance != null)
                            {
                                datum = instance.GetEquivalentOccurrence(datum);
                            }
                            groupDictionary[node.SetKey.Value].Second.Add(datum);
                        }

                        if (node.Layer != null)
                        {
                            if (node.Layer[0].First != 0)
                            {
                                var layer = LayerHelper.DemandLayer(presentation, "Layer " + node.Layer[0].First, presentation.GenerateLayerColor());
                                if (layer != null)
                                {
                                    AppearanceHelper.SetLayer(datum, layer);
                                }
                            }
                        }
                    }
                    break;
            }
            return structureNode;
        }

        /// <summary>
        /// Returns true only when no node in the tree has a Package child and no node has more than
        /// one Project or Part child. Solution, Project, Part, Body flattens. A solution with two
        /// parts, or any package, does not.
        /// </summary>
        private static bool Flatten(IStrideNode node)
        {
            if (node.Children.Any((p) => p.Type == StrideNodeType.Package))
                return false;

            //if more than one block would pass this test then package must be true since XTs are incapable of holding more than 1 component at any level
            if (node.Children.Count((p) => p.Type == StrideNodeType.Project || p.Type == StrideNodeType.Part) > 1)
                return false;

            //check all children to verify that they are also valid
            foreach (IStrideNode child in node.Children)
            {
                // One failing subtree is enough to stop flattening the whole import.
                if (!Flatten(child))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the design body on the master of currentPart. When currentPart is an occurrence,
        /// that occurrence's equivalent body is returned, so callers apply captions, layers and
        /// groups at that occurrence.
        /// </summary>
        private static INominalBody CreateNominalBody(IPart currentPart, ISolidBody masterBody, GetBodyObjectId bodyObjectId,
			GetFaceObjectId faceObjectIdQuery, GetEdgeObjectId edgeObjectIdQuery, bool visibility,
			IList<IList<Triple<string, string, string>>> materialsList, TranUtil.SuffixAndType entry)
        {
            INominalBody nomBody = NominalBody.Create(Occurrence.GetMaster(currentPart), masterBody, LabelOptions.Default, bodyObjectId, faceObjectIdQuery, edgeObjectIdQuery);
            INominalBody equivalentBody = null;

            // Retrieve the equivalent NominalBody for the current occurrence.
            // This ensures we have the correct NominalBody for operations in a multi-level assembly.
            var currentPartOcc = currentPart as IPartOcc;
            // Outside an occurrence equivalentBody stays null, and the final ?? returns the
            // master-level body.
            if (currentPartOcc != null)
            {
                equivalentBody = currentPartOcc.GetEquivalentOccurrence(nomBody);
            }

            if (!visibility)
            {
                HideInCurrentPart(nomBody, currentPart);
            }

            // ApplyPostStrideSettings()
            foreach (IList<Triple<string, string, string>> material in materialsList)
            {
                var material2 = TranUtil.CreateMaterialFromMaterial(nomBody.Context, entry, material);
                if (material2 != null)
                    BodyMaterial.AssignMaterial(material2, nomBody);
            }
            // Closed bodies become solid design bodies, and all others become open forms.
            if (masterBody.IsClosedBody)
            {
                nomBody.Type = DesignBodyType.Solid;
            }
            else
            {
                nomBody.Type = DesignBodyType.OpenForm;
            }
            TranUtil.SetNomBodyColorAndFillStyle(null, nomBody, Color.Empty, FileTypes.StrideTranslator);

            // Attributes on the master body and all its topology are removed after the design body
            // is created, coloring and materials applied.
            masterBody.RemoveAttributes(Traversal.Inclusive);

            return equivalentBody ?? nomBody;
        }

        /// <summary>
        /// Names a design body from the file name, or, when importing object names is off, a
        /// generated closed-body or open-body name based on the underlying body. createNewCaption
        /// picks Caption.Create, while the import passes false to reuse any existing caption
        /// through Demand.
        /// </summary>
        private static void CreateNominalBodyCaption(IPart currentPart, INominalBody nomBody, bool createNewCaption, string bodyName)
        {
            IPart part = Occurrence.GetMaster(currentPart);

            IPresentation presentation = Presentation.GetPresentation(part);
            String name = bodyName;

            if (!UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames)
            {
                if ((nomBody.Form as IBodyForm).Body.IsClosedBody)
                {
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.ClosedBody);
                }
                else
                {
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.OpenBody);
                }
            }

            if (createNewCaption)
            {
                Caption.Create(presentation, nomBody, name);
            }
            else
            {
                Caption.Demand(presentation, nomBody, name);
            }
        }

        /// <summary>
        /// Hides an object in the occurrence being built when there is one, otherwise hides its
        /// master.
        /// </summary>
        private static void HideInCurrentPart(IHasVisibility eval, IPart currentPart)
        {
            var instance = currentPart as IPartOcc;
            var actualObject = instance != null ? instance.GetEquivalentOccurrence(eval) : Occurrence.GetMaster(eval);
            AppearanceHelper.SetVisible(actualObject, false, null);
        }

        /// <summary>
        /// Recursively writes save records for a component tree to recipe, and collects each master
        /// part's Stride bodies into partDictionary. masterCounter is shared by ref across the
        /// whole walk. Each new package and each first-seen part master increments it, and it
        /// becomes the key of the new node that children reference as their parent key.
        /// </summary>
        private static void PackNodes(IStrideNode parentNode, IEvaluation currentEval, Stream recipe, ref uint masterCounter, ref IMultiValueDictionary<IPart, IStrideBody> partDictionary)
        {
            StrideNodeType nodeType;
            string compName;
            // At the solution root, the scale record is written and a Project node with the
            // literal name shown is made. currentEval is then walked as given, without needing it
            // to be a component.
            if (parentNode.Type == StrideNodeType.Solution)
            {
                compName = "todo";
                nodeType = StrideNodeType.Project;
                string units = "Scale?\\?1" + "\n";
                recipe.Write(Encoding.ASCII.GetBytes(units), 0, units.Length);
            }
            else
            {
                // Below the root, only components are packed. Any other child returns without
                // writing a record or adding a node.
                IComponent component = currentEval as IComponent;
                if (component == null)
                    return;

                IPartOcc currentPart = component.SourceOccurrence;
                currentEval = currentPart;

                compName = CaptionHelper.GetName(currentPart, true);

                // An occurrence with bodies is written as a part, and one without bodies as a
                // package.
                if (currentPart.Bodies.Any())
                {
                    nodeType = StrideNodeType.Part;

                    // Bodies and the Part record are written only on the first visit to a master
                    // part. Another component of the same master writes just a PartInstance record
                    // and does not increment the counter.
                    if (!partDictionary.ContainsKey(currentPart.Master))
                    {
                        masterCounter++;
                        foreach (INominalBody body in currentPart.Bodies)
                        {
                            ISolidBody lightBody = (body.Form as IBodyForm)?.Body;
                            if (lightBody != null)
                            {

                                IStrideBody bodyCopy = lightBody as IStrideBody;
                                //correct case for stride source
                                if (bodyCopy != null)
                                {
                                    partDictionary.Add(currentPart.Master, bodyCopy);
                                }
                                else
                                {
                                    // A body that is not already a Stride body is converted one at
                                    // a time through ConvertToStride, and every converted body is
                                    // filed under the master part.
                                    OM bodyMap = new OM();
                                    FaceMap faceMap = new FaceMap();
                                    EdgeMap edgeMap = new EdgeMap();

                                    IList<ISolidBody> lightBodies = new List<ISolidBody>();
                                    lightBodies.Add(lightBody);

                                    foreach (ISolidBody heavyBody in ConvertToStride(lightBodies, out bodyMap, out faceMap, out edgeMap))
                                    {
                                        partDictionary.Add(currentPart.Master, (IStrideBody)heavyBody);
                                    }
                                }
                            }
                        }

                        // write down part info
                        string partRecord = "Part?\\?" + masterCounter + "?\\?" + compName + "\n";
                        // Part records join the fields Part, counter and name with the separator
                        // shown. Records are written as ASCII, so the string length is the byte
                        // count.
                        recipe.Write(Encoding.ASCII.GetBytes(partRecord), 0, partRecord.Length);
                    }

                    // write down part instance info
                    string transformString = component.Transform.ToStringFullPrecision();
                    // Commas in the full-precision transform text become spaces, so the matrix
                    // values stay space-separated inside the record.
                    transformString = transformString.Replace(',', ' ');

                    // The instance record carries the counter, the parent node's key, the name and
                    // the transform. For a part directly under the root, the parent key is the
                    // project node's counter.
                    string partInstanceRecord = "PartInstance?\\?" + masterCounter + "?\\?" + parentNode.Key + "?\\?" + compName + "?\\?" + transformString + "\n";
                    recipe.Write(Encoding.ASCII.GetBytes(partInstanceRecord), 0, partInstanceRecord.Length);
                }
                else
                {
                    // Every package, even one seen before, increments the counter and writes both
                    // a Package record and a PackageInstance record.
                    masterCounter++;
                    nodeType = StrideNodeType.Package;

                    string packRecord = "Package?\\?" + masterCounter + "?\\?" + compName + "\n";
                    recipe.Write(Encoding.ASCII.GetBytes(packRecord), 0, packRecord.Length);

                    // write down package instance info
                    string transformString = component.Transform.ToStringFullPrecision();
                    transformString = transformString.Replace(',', ' ');

                    string packInstanceRecord = "PackageInstance?\\?" + masterCounter + "?\\?" + parentNode.Key + "?\\?" + compName + "?\\?" + transformString + "\n";
                    recipe.Write(Encoding.ASCII.GetBytes(packInstanceRecord), 0, packInstanceRecord.Length);
                }
            }


            // make new node and move on towards next level
            StrideNode currentNode = new StrideNode(compName, 0, masterCounter, null, parentNode, nodeType, Matrix.Identity, true, null, null);
            // Children are packed under the new node before it is added to its parent, so each
            // node joins the tree only after its subtree is complete.
            foreach (IEvaluation child in currentEval.GetChildren<IEvaluation>())
            {
                PackNodes(currentNode, child, recipe, ref masterCounter, ref partDictionary);
            }
            parentNode.Children.Add(currentNode);
        }

        /// <summary>
        /// Calls to this method take effect only in builds that define DEBUG. It tallies serious
        /// and minor differences between one Stride body and the heavy bodies converted from it.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugAssertBodiesEquivalent(ISolidBody strideBody, ICollection<ISolidBody> heavyBodies, FaceMap iFaceMap, EdgeMap iEdgeMap)
        {
            int numShells = 0;
            bool heavyBodiesClosed = true;
            bool heavyBodiesManifold = true;
            Box b = new Box();
            List<IFace> heavyFaces = new List<IFace>();
            List<IEdge> heavyEdges = new List<IEdge>();

            using (new SetFlag(UndoManagerBase.Instance.HintHeavyUpdate, true, true)) // don't clear heavyweight scene, we still need it
            {
                foreach (var heavy in heavyBodies)
                {
                    numShells += heavy.Shells.Count;
                    heavyBodiesClosed = heavyBodiesClosed && heavy.IsClosedBody;
                    heavyBodiesManifold = heavyBodiesManifold && heavy.IsManifold;
                    b = b + heavy.GetBoundingBox(Matrix.Identity);
                    heavyFaces.AddRange(heavy.Faces);
                    heavyEdges.AddRange(heavy.Edges);
                }
            }
            // Shell count, closedness and manifoldness mismatches each count as serious. The
            // bounding-box diameter check is an else-if pair: outside 0.5 counts one minor error,
            // and within 0.5 but outside 0.1 also counts one.
            int numSeriousErrors = 0, numMinorErrors = 0;
            if (strideBody.Shells.Count != numShells)
                numSeriousErrors++;
            if (strideBody.IsClosedBody != heavyBodiesClosed)
                numSeriousErrors++;
            if (strideBody.IsManifold != heavyBodiesManifold)
                numSeriousErrors++;
            if (!Accuracy.WithinTolerance(strideBody.GetBoundingBox(Matrix.Identity).Diameter, b.Diameter, 0.5))
                numMinorErrors++;
            // size, 10% bigger
            else if (!Accuracy.WithinTolerance(strideBody.GetBoundingBox(Matrix.Identity).Diameter, b.Diameter, 0.1))
                numMinorErrors++;

            // everything should trace completely
            if (strideBody.Faces.Count == iFaceMap.Count && heavyFaces.Count == iFaceMap.Count)
            {
                // Faces are compared pair by pair only when the face map covers every Stride face
                // and every heavy face. An analytic mismatch is serious, an area outside 0.25 is
                // minor, and an orientation mismatch is serious for analytic faces and minor
                // otherwise.
                foreach (var pair in iFaceMap)
                {
                    if (pair.Value.IsAnalytic != pair.Key.IsAnalytic) // better to assume is closerTo Value because that is what it should be (more accurately represents Facet shape)
                        numSeriousErrors++;
                    if (!Accuracy.WithinTolerance(pair.Value.Area, pair.Key.Area, 0.25)) // test the accuracy independant of Brep errors
                        numMinorErrors++;
                    if (pair.Value.IsReversed != pair.Key.IsReversed)
                    {
                        if (pair.Value.IsAnalytic)// brep error?
                            numSeriousErrors++;
                        else // facet errors
                            numMinorErrors++;
                    }
                }
            }
            // count is wrong
            else if (heavyFaces.Count < strideBody.Faces.Count)
                numSeriousErrors++;

            // everything should trace completely
            if (strideBody.Edges.Count == iEdgeMap.Count && heavyEdges.Count == iEdgeMap.Count)
            {
                // Edges follow the same rule. Full coverage compares seam, smoothness, convexity
                // and orientation as minor errors, and fewer heavy edges than Stride edges counts
                // as serious.
                foreach (var pair in iEdgeMap)
                {
                    // these are generated differently- a result of the facet->spline operation
                    if (pair.Value.IsSeam != pair.Key.IsSeam)
                        numMinorErrors++;
                    if (pair.Value.IsSmooth != pair.Key.IsSmooth)
                        numMinorErrors++;
                    if (pair.Value.Convexity != pair.Key.Convexity)
                        numMinorErrors++;
                    if (pair.Value.IsReversed != pair.Key.IsReversed)
                        numMinorErrors++;
                }
            }
            // count is wrong
            else if (heavyEdges.Count < strideBody.Edges.Count)
                numSeriousErrors++;
        }
    }
}
