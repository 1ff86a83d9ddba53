/*
 * Builds the tree of transfer components for an assembly before transfer. Process first caches
 * named-selection groups and parameters from the active window. It then walks the root part,
 * either as a nested tree (ProcessComponent) or as a flat list (ProcessFlattenedComponent). Each
 * component then goes through a fixed series of passes that attach coordinate systems, planes,
 * named selections, materials, cross sections, spot welds, pinned and datum points, work points,
 * timestamps and smart-update flags. The passes share field state: caches keyed by part or
 * document object, per-part lists that stop a part being handled twice, and one unique-name
 * generator for every generated name. Order matters: named selections and spot welds must be
 * attached before the timestamp is built, and the timestamp must exist before the smart-update
 * check.
 */
#region

using Melmedex.Common.Interop.DSPartMgr;
using SyreNor;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;
using Group = OblaLio.Api.V23.Group;

#endregion

// ReSharper disable InconsistentNaming

namespace SyreNor.Processing
{
    /// <summary>
    /// Nothing in the class clears its caches or its per-part handled lists, so they build up
    /// across calls to Process. Results that are not stored on the components themselves end up in
    /// TransferComponentCollection.
    /// </summary>
    internal class AssemblyProcessor
    {
        #region Private fields

        private readonly TransferManager _transferManager;
        private IPart _rootPart;
        /// <summary>
        /// Receives every output not kept on a component: the root assembly component, parameters,
        /// replay parameters, work points, coordinate systems, planes, material and cross-section
        /// definitions, and additive supports.
        /// </summary>
        private readonly TransferComponents.TransferComponentCollection _transferComponentCollection;
        /// <summary>
        /// Filled by CacheGroups. It maps the owning body, beam, mesh or part of each selected
        /// member to its named selections, keyed by group name. AppendDocObjectNamedSelection
        /// empties an entry once it has moved its selections to a component, so those selections
        /// attach to the first component that claims that owner.
        /// </summary>
        private readonly Dictionary<IDocObject, Dictionary<string, TransferObjects.TransferNamedSelection>> _partToNameToTransferNamedSelections;
        /// <summary>
        /// A single generator serves work points, coordinate systems, planes, cross sections and
        /// additive supports, so each name is made unique against all of these kinds, not only its
        /// own.
        /// </summary>
        private readonly SyreNor.Utilities.UniqueNameGenerator _uniqueNameGenerator = new SyreNor.Utilities.UniqueNameGenerator();
        /// <summary>
        /// Maps a named-selection group name to the 1-based number CacheGroups gave it in window
        /// order. A later group with the same name overwrites the earlier number.
        /// </summary>
        private Dictionary<string, int> _idTable;
        /// <summary>
        /// Names of groups that contain a part or component, stored without duplicates and posted
        /// as warnings by ProcessErrorsAndWarnings after the tree is built.
        /// </summary>
        private readonly List<string> _invalidPartNamedSelections;
        /// <summary>
        /// Per-part cache of the master's point curves for ProcessWorkPoints(IPart), filled on the
        /// first request for a part and reused after that.
        /// </summary>
        private readonly Dictionary<IPart, List<DesignCurve>> _storedDesignCurves;
        /// <summary>
        /// Per-part cache of unsuppressed point curves for ProcessPinnedPoint. Curves that get
        /// pinned to a body or beam are removed from the entry, so a later component sharing the
        /// part does not pin them again.
        /// </summary>
        private readonly Dictionary<IPart, ICollection<KeyValuePair<IDesignCurve, PointCurve>>> _chachedPartToPairCurveToPoint;
        /// <summary>
        /// Render-quality stamp passed into every part timestamp. It falls back to the default
        /// value when Application.UserOptions is null.
        /// </summary>
        private Timestamps.FacetTimestamp _currentRenderQuality;
        private readonly Stack<bool> _stack = new Stack<bool>();

        /// <summary>
        /// List to store parts parents
        /// </summary>

        private readonly List<IPart> _transferPartParents;

        /// <summary>
        /// List to store parts parents to process plane
        /// </summary>

        private readonly List<IPart> _transferPartParentsPlanes;

        /// <summary>
        /// List to store parts parents to process additive support
        /// </summary>

        private readonly List<IPart> _transferPartParentsAdditiveSupports;

        #endregion

        /// <summary>
        /// Only stores the manager and creates empty caches and lists; no document is read until
        /// Process runs.
        /// </summary>
        public AssemblyProcessor(TransferManager transferManager)
        {
            _transferManager = transferManager;
            _transferComponentCollection = new TransferComponents.TransferComponentCollection();
            _partToNameToTransferNamedSelections = new Dictionary<IDocObject, Dictionary<string, TransferObjects.TransferNamedSelection>>();
            _idTable = new Dictionary<string, int>();
            _invalidPartNamedSelections = new List<string>();
            _storedDesignCurves = new Dictionary<IPart, List<DesignCurve>>();
            _chachedPartToPairCurveToPoint = new Dictionary<IPart, ICollection<KeyValuePair<IDesignCurve, PointCurve>>>();
            var renderQuality = MelmedexMethods.RenderQuality;
            _currentRenderQuality = Application.UserOptions == null ? default(Timestamps.FacetTimestamp) : new Timestamps.FacetTimestamp(renderQuality);
            _transferPartParents = new List<IPart>();

            _transferPartParentsPlanes = new List<IPart>();

            _transferPartParentsAdditiveSupports = new List<IPart>();
        }

        /// <summary>
        /// Pre process assembly
        /// </summary>
        /// <param name="rootPart"></param>
        public void Process(Part rootPart)
        {
            // Stored so ProcessComponentDetails can recognize the root part and send the root's
            // own work points to the collection.
            _rootPart = rootPart;

            // The pre-process progress task is activated here. ProcessComponent and
            // ProcessFlattenedComponent fetch the same task through GetPreProcessProgressTask and
            // report each part to it.
            Progress.PreProcessProgressTask preProcessTask = Progress.ProgressTaskHelper.ActivatePreprocessingProgressTask(_transferManager.ProgressMonitor);
            preProcessTask.Initialize(rootPart, Properties.Resources.CollectingAssemblyInfoText);

            // Must run before the tree is built. It fills the named-selection cache that
            // ProcessNamedSelections consumes, and the parameter list that ProcessTimestamp folds
            // into every part timestamp.
            CacheGroups();
            // Replay parameters go only into the collection and are not read by the per-component
            // passes, so this call could sit anywhere before the results are used.
            ProcessReplayParameters();
            TransferComponents.TransferAssemblyComponent transferAssemblyComponent = ProcessRootComponent(rootPart);
            _transferComponentCollection.RootAssemblyComponent = transferAssemblyComponent;
            // Spot weld mates are validated on the finished tree, after every component's spot
            // welds have been attached.
            Utilities.SpotWeldMateValidator.Validate(transferAssemblyComponent);
            // Warnings for groups that held parts or components are posted once, after all groups
            // have been scanned and the tree is complete.
            ProcessErrorsAndWarnings();
            preProcessTask.EndProcessing();
        }

        #region Properties

        public TransferComponents.TransferComponentCollection TransferComponentCollection
        {
            get { return _transferComponentCollection; }
        }

        public TransferManager TransferManager
        {
            get { return _transferManager; }
        }

        public SyreNor.Utilities.UniqueNameGenerator UniqueNameGenerator
        {
            get { return _uniqueNameGenerator; }
        }

        public SyreNor.Preferences Preferences
        {
            get { return _transferManager.Preferences; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// If FlattenAssembly is false (preference) import
        ///     - ProcessComponent is used resulting in Nested Assemblies and Parts..
        ///     - TransferObjects are attached to each part.
        ///     ---------
        /// Else import Flattened
        ///     - Multi-level Components are NOT Allowed.
        ///     - Multi-level Components are “flattened” and given unique names
        ///     - TransferObjects are attached to each part.
        /// </summary>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        private TransferComponents.TransferAssemblyComponent ProcessRootComponent(IPart rootPart)
        {
            List<TransferComponents.ITransferComponent> transferComponents = new List<TransferComponents.ITransferComponent>();
            // Legacy flatten with attachment builds the flat list in one pass. Otherwise the tree
            // is built nested; when AttachFlattenedAssembly is on, ApplyFlattenAssemblyPreference
            // flattens it afterwards.
            if (this.TransferManager.USELEGACYFLATTEN && Preferences.AttachFlattenedAssembly)
            {
                transferComponents = ProcessFlattenedRootComponent(rootPart);
            }
            else
            {
                transferComponents = ProcessComponent(rootPart);
            }
            // Both processing paths return a single assembly component for the root. An empty root
            // yields an empty list, and an empty root assembly component is used instead.
            TransferComponents.TransferAssemblyComponent rootAssemblyComponent = transferComponents.FirstOrDefault() as TransferComponents.TransferAssemblyComponent ?? new TransferComponents.TransferAssemblyComponent(null, rootPart);
            // When the root has a document path, that path becomes the root component's name;
            // otherwise the component keeps the name it already has.
            string path = SyreNor.Utilities.PartUtilities.GetDocumentPath(rootPart);
            if (!string.IsNullOrEmpty(path))
            {
                rootAssemblyComponent.Name = path;
            }

            // Only in non legacy flatten enumerate all part components and attach them to root component.
            if (!this.TransferManager.USELEGACYFLATTEN) { rootAssemblyComponent = ApplyFlattenAssemblyPreference(rootAssemblyComponent); }
            // Instance validation runs last, on the tree in its final shape, so flat and nested
            // results are checked the same way.
            Utilities.InstanceValidator.Validate(this, rootAssemblyComponent, _transferManager.PlugIn);
            return rootAssemblyComponent;
        }


        /// <summary>
        /// Process assemblies and parts recursively.
        /// Also transfer information about instances.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        private List<TransferComponents.ITransferComponent> ProcessComponent(IPart part)
        {
            // flattenedChildComponents gathers part components and nested assembly results in
            // visit order. allChildComponents first receives wrapped explode results, and the flat
            // list is appended at the end. As a result, explode results come before every other
            // child of this assembly.
            List<TransferComponents.ITransferComponent> flattenedChildComponents = new List<TransferComponents.ITransferComponent>();
            List<TransferComponents.ITransferComponent> allChildComponents = new List<TransferComponents.ITransferComponent>();
            Progress.PreProcessProgressTask preProcessTask = Progress.ProgressTaskHelper.GetPreProcessProgressTask(_transferManager.ProgressMonitor);
            preProcessTask.StartPart(part);
            // The part's own operation runs without an occurrence. Components with bodies become
            // children. Bodyless ones still contribute coordinate systems and planes, and are then
            // left out of the tree.
            var transferPartComponents = Processing.Operations.ProcessingOperationFactory.Create(this, part).Execute(part);
            preProcessTask.UpdatePhase();

            // foreach casts each returned item to TransferPartComponent, so an item of another
            // type throws InvalidCastException here.
            foreach (TransferComponents.TransferPartComponent transferPartComponent in transferPartComponents)
            {
                if (transferPartComponent.HasBodies)
                {
                    flattenedChildComponents.Add(transferPartComponent);
                }
                else
                {
                    ProcessCoordinateSystems(transferPartComponent);

                    ProcessPlanes(transferPartComponent);
                }
            }

            foreach (IComponent occurrence in part.Components)
            {
                IPart childPart = occurrence.Content;
                // Occurrences with no content and block-diagram parts are skipped entirely, so
                // they contribute no components, additive supports or progress steps.
                if (childPart == null || childPart.Type == PartType.BlockDiagram)
                {
                    continue;
                }

                // A child with no sub-components is a leaf and is executed with its occurrence. A
                // child with components recurses, and its result is at most one assembly
                // component. An empty sub-assembly returns an empty list and so disappears from
                // this level.
                if (childPart.Components.Count == 0)
                {
                    preProcessTask.StartPart(childPart);
                    var operation = Processing.Operations.ProcessingOperationFactory.Create(this, childPart);
                    var childTransferPartComponents = operation.Execute(childPart, occurrence);
                    // Output of an explode operation goes through ProcessComponentDetails on its
                    // own. It therefore arrives as a separate assembly component for the child
                    // part, with all passes already run on its children, instead of joining this
                    // assembly's flat list.
                    if (operation is Operations.ExplodeComponentProcessingOperation)
                    {
                        List<TransferComponents.ITransferComponent> tempComponents = new List<TransferComponents.ITransferComponent>();
                        tempComponents.AddRange(childTransferPartComponents);
                        TransferComponents.TransferAssemblyComponent tempAssemblyComponent = new TransferComponents.TransferAssemblyComponent(null, childPart);
                        allChildComponents.AddRange(ProcessComponentDetails(tempComponents, childPart));

                        foreach (TransferComponents.ITransferComponent tempChildComponent in allChildComponents)
                        {
                            tempAssemblyComponent.AddChild(tempChildComponent);
                        }

                    }
                    else
                    {
                        flattenedChildComponents.AddRange(childTransferPartComponents);
                    }

                    // Additive supports of each leaf are gathered here; the per-part list in
                    // ProcessAdditiveSupports stops a part shared by several occurrences from
                    // being read twice.
                    ProcessAdditiveSupports(childPart);
                    preProcessTask.UpdatePhase();
                }
                else
                {
                    // The recursive call has already run every pass on the sub-assembly's
                    // children; here it only adds the resulting assembly component, which
                    // ProcessComponentDetails below then passes through again as a child.
                    flattenedChildComponents.AddRange(ProcessComponent(childPart));
                }
            }
            allChildComponents.AddRange(flattenedChildComponents);
            // The assembly's own details are built after all children, so nested levels are
            // finished bottom-up.
            return ProcessComponentDetails(allChildComponents, part);
        }

        /// <summary>
        /// Wraps the children in one assembly component for the part and runs every per-component
        /// pass on each child. It returns a one-element list, or an empty list when there are no
        /// children, so empty assembly components never reach a parent. Pass order matters:
        /// ProcessNamedSelections and ProcessSpotWelds fill the named selections and weld joints
        /// that ProcessTimestamp reads, and ProcessSmartUpdate compares that timestamp.
        /// </summary>
        private List<TransferComponents.ITransferComponent> ProcessComponentDetails(List<TransferComponents.ITransferComponent> allChildComponents, IPart part)
        {
            if (allChildComponents.Count != 0)
            {
                TransferComponents.TransferAssemblyComponent transferAssemblyComponent = new TransferComponents.TransferAssemblyComponent(null, part);
                foreach (TransferComponents.ITransferComponent childComponent in allChildComponents)
                {
                    // Weight class is copied from the preference to every part component,
                    // including explode and shared-part kinds; assembly children keep theirs.
                    if (childComponent is TransferComponents.TransferPartComponent transferPartComponentToSetWeightClass)
                    {
                        transferPartComponentToSetWeightClass.WeightClass = Preferences.AttachWeightClass;
                    }
                    transferAssemblyComponent.AddChild(childComponent);

                    ProcessCoordinateSystems(childComponent);
                    ProcessPlanes(childComponent);
                    ProcessNamedSelections(childComponent);
                    ProcessMaterialDefinition(childComponent);
                    ProcessCrossSectionDefiniton(childComponent);
                    // The variable is read once per child. If it is unset or "0", welds are
                    // attached per body. Any other value, such as "1", sends weld points to the
                    // group file instead.
                    string useSpotWeldGroups = Environment.GetEnvironmentVariable("USE_SPOT_WELD_GROUPS_BETA");

                    if (string.IsNullOrEmpty(useSpotWeldGroups) || useSpotWeldGroups == "0")
                    {
                        ProcessSpotWelds(childComponent);
                    }
                    else
                    {
                        ProcessSpotWeldGroup(childComponent);
                    }
                    ProcessPinnedPoint(childComponent);
                    ProcessWorkPoints(childComponent);
                    ProcessDatumPoints(childComponent);
                    ProcessTimestamp(childComponent);
                    ProcessSmartUpdate(childComponent);
                }

                // Only the root part's own work points go straight to the collection.
                // ProcessWorkPoints(IPart) is called directly here, so the ImportWorkPoints
                // preference is not checked on this path.
                if (part == _rootPart)
                {
                    _transferComponentCollection.TransferWorkPoints.AddRange(ProcessWorkPoints(part));
                }

                // Adding Additive support data from root, contained parts were added in a unflattened/isolated assembly component
                ProcessAdditiveSupports(part);

                return new List<TransferComponents.ITransferComponent> { transferAssemblyComponent };
            }
            return new List<TransferComponents.ITransferComponent>();
        }

        /// <summary>
        /// Legacy flattened path. Every part component from the whole tree becomes a direct child
        /// of one root assembly component and goes through the same passes as in
        /// ProcessComponentDetails. Unlike ProcessComponentDetails, this returns the root component
        /// even when it has no children.
        /// </summary>
        private List<TransferComponents.ITransferComponent> ProcessFlattenedRootComponent(IPart rootPart)
        {
            List<TransferComponents.ITransferComponent> transferComponents = ProcessFlattenedComponent(rootPart);
            if (Preferences.ImportUsingInstances)
            {
                // When instances are used, FlattenedComponentSorter reorders the flat list before
                // the children are attached, so the passes below also run in the sorted order.
                transferComponents = Utilities.FlattenedComponentSorter.Sort(transferComponents);
            }

            TransferComponents.TransferAssemblyComponent transferAssemblyComponent = new TransferComponents.TransferAssemblyComponent(null, rootPart);

            foreach (TransferComponents.ITransferComponent transferComponent in transferComponents)
            {
                if (transferComponent is TransferComponents.TransferPartComponent transferPartComponentToSetWeightClass)
                {
                    transferPartComponentToSetWeightClass.WeightClass = Preferences.AttachWeightClass;
                }
                // UseInheritedNaming is set on every child of the flat root; the nested path never
                // sets it.
                transferComponent.UseInheritedNaming = true;
                transferAssemblyComponent.AddChild(transferComponent);

                ProcessCoordinateSystems(transferComponent);
                ProcessPlanes(transferComponent);
                ProcessNamedSelections(transferComponent);
                ProcessMaterialDefinition(transferComponent);
                ProcessCrossSectionDefiniton(transferComponent);
                string useSpotWeldGroups = Environment.GetEnvironmentVariable("USE_SPOT_WELD_GROUPS_BETA");

                if (string.IsNullOrEmpty(useSpotWeldGroups) || useSpotWeldGroups == "0")
                {
                    ProcessSpotWelds(transferComponent);
                }
                else
                {
                    ProcessSpotWeldGroup(transferComponent);
                }
                ProcessPinnedPoint(transferComponent);
                ProcessWorkPoints(transferComponent);
                ProcessDatumPoints(transferComponent);
                ProcessTimestamp(transferComponent);
                ProcessSmartUpdate(transferComponent);
            }

            return new List<TransferComponents.ITransferComponent> { transferAssemblyComponent };
        }


        /// <summary>
        /// Recursively collects part components for the flattened path. If the part's operation can
        /// flatten multi-level assemblies, this method does not visit its children. Otherwise,
        /// leaves and capable sub-assemblies are executed with their occurrence, and other
        /// sub-assemblies recurse. The part's own components are added after those of its children.
        /// </summary>
        private List<TransferComponents.ITransferComponent> ProcessFlattenedComponent(IPart part)
        {
            List<TransferComponents.ITransferComponent> flattenedChildComponents = new List<TransferComponents.ITransferComponent>();
            Progress.PreProcessProgressTask preProcessTask = Progress.ProgressTaskHelper.GetPreProcessProgressTask(_transferManager.ProgressMonitor);
            Processing.Operations.IProcessingOperation operation = Processing.Operations.ProcessingOperationFactory.Create(this, part);
            if (!operation.IsMultiLevelFlattenAssemblyCapable)
            {
                foreach (IComponent occurrence in part.Components)
                {
                    IPart childPart = occurrence.Content;
                    if (childPart == null || childPart.Type == PartType.BlockDiagram)
                    {
                        continue;
                    }
                    Operations.IProcessingOperation op = Processing.Operations.ProcessingOperationFactory.Create(this, childPart);
                    // A child is executed here when it is a leaf or when its operation can flatten
                    // multi-level assemblies; in the second case this method does not visit its
                    // sub-components.
                    if (childPart.Components.Count == 0 || op.IsMultiLevelFlattenAssemblyCapable)
                    {
                        preProcessTask.StartPart(childPart);
                        var transferPartComponents = op.Execute(childPart, occurrence);
                        flattenedChildComponents.AddRange(transferPartComponents);

                        ProcessAdditiveSupports(childPart);
                        // Progress advances by the number of parts the operation reports having
                        // processed, not by one.
                        preProcessTask.UpdatePhase(op.ProcessedPartCount);
                    }
                    else
                    {
                        flattenedChildComponents.AddRange(ProcessFlattenedComponent(childPart));
                    }
                }
            }
            preProcessTask.StartPart(part);
            // The part itself runs without an occurrence, after all its children, so its
            // components follow theirs in the returned list.
            var transferPartComponents2 = operation.Execute(part);
            // Bodyless components are not returned. Their work points go directly into the
            // collection, skipping the ImportWorkPoints check, and they still supply coordinate
            // systems and planes.
            foreach (TransferComponents.TransferPartComponent transferPartComponent in transferPartComponents2)
            {
                if (transferPartComponent.HasBodies)
                {
                    flattenedChildComponents.Add(transferPartComponent);
                }
                else
                {
                    _transferComponentCollection.TransferWorkPoints.AddRange(ProcessWorkPoints(transferPartComponent.Part));
                    ProcessCoordinateSystems(transferPartComponent);

                    ProcessPlanes(transferPartComponent);

                }
            }

            // When the operation returns nothing, a placeholder part component with no occurrence
            // is built only to carry the part. This lets its work points, coordinate systems and
            // planes still be gathered.
            if (transferPartComponents2.Count == 0)
            {
                TransferComponents.TransferPartComponent emptyPartComponent = new TransferComponents.TransferPartComponent(null, part, null);
                _transferComponentCollection.TransferWorkPoints.AddRange(ProcessWorkPoints(emptyPartComponent.Part));
                ProcessCoordinateSystems(emptyPartComponent);

                ProcessPlanes(emptyPartComponent);
            }

            // Runs for every part visited, including assemblies, so meshes placed directly on an
            // assembly part are also checked for additive supports.
            ProcessAdditiveSupports(part);
            preProcessTask.UpdatePhase();
            return flattenedChildComponents;
        }

        /// <summary>
        /// When AttachFlattenedAssembly is true (preference), enumerate all part components and attach them to root component.
        /// </summary>
        /// <param name="rootAssemblyComponent"></param>
        /// <returns></returns>
        private TransferComponents.TransferAssemblyComponent ApplyFlattenAssemblyPreference(TransferComponents.TransferAssemblyComponent rootAssemblyComponent)
        {
            // Does nothing unless AttachFlattenedAssembly is on; otherwise the nested tree is
            // returned unchanged.
            if (_transferManager.Preferences.AttachFlattenedAssembly)
            {
                List<TransferComponents.ITransferComponent> partComponents = TransferComponents.TransferAssemblyComponent.GetAllPartComponents(rootAssemblyComponent);
                // The tree is replaced by its part components, each reparented to the root.
                // Assembly components are gathered before the tree is cleared, so their work points
                // still reach the collection.
                List<TransferComponents.TransferAssemblyComponent> assemblyComponents = TransferComponents.TransferAssemblyComponent.GetAllAssemblyComponents(rootAssemblyComponent);
                rootAssemblyComponent.ChildComponents.Clear();
                rootAssemblyComponent.ChildComponents.AddRange(partComponents);
                // Each part component is reparented so that its ParentComponent matches its new
                // place among the root's children.
                foreach (TransferComponents.ITransferComponent partComponent in partComponents)
                {
                    partComponent.ParentComponent = rootAssemblyComponent;
                }
                foreach (TransferComponents.TransferAssemblyComponent assemblyComponent in assemblyComponents)
                {
                    _transferComponentCollection.TransferWorkPoints.AddRange(assemblyComponent.WorkPoints);
                }
            }
            return rootAssemblyComponent;
        }

        /// <summary>
        /// Posts one warning per recorded group name, in the order the groups were found.
        /// </summary>
        private void ProcessErrorsAndWarnings()
        {
            if (_invalidPartNamedSelections.Count > 0)
            {
                foreach (string namedSelectionName in _invalidPartNamedSelections)
                {
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.NamedSelectionIncludesPartOrComponentWarning, namedSelectionName));
                }
            }
        }

        /// <summary>
        /// Scans the active window's groups once. Groups matching the prefix preferences become
        /// transfer parameters or cached named selections. The method returns before scanning when
        /// supplemental data is not supported for the preferred weight class, so no parameters or
        /// named selections are produced then. An empty prefix list matches every group, so with no
        /// parameter prefixes every group counts as a parameter match.
        /// </summary>
        private void CacheGroups()
        {
            int nmsCount = 0;
            if (!Preferences.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }
            foreach (Group group in Window.ActiveWindow.Groups)
            {
                bool isParameterPrefixMatch = false;
                bool isNamedSelectionPrefixMatch = false;

                if (IsNameAPrefixFilterMatch(group.Name, Preferences.ParameterPrefixes))
                {
                    isParameterPrefixMatch = true;
                }
                // Named-selection prefixes are tested only when named selections are enabled;
                // otherwise only parameter matches can pass.
                if (Preferences.NamedSelection && IsNameAPrefixFilterMatch(group.Name, Preferences.NamedSelectionPrefixes))
                {
                    isNamedSelectionPrefixMatch = true;
                }

                if (isParameterPrefixMatch || isNamedSelectionPrefixMatch)
                {
                    // A group that has a dimension value is a parameter. It becomes a transfer
                    // parameter only when it matches a parameter prefix and the processing type is
                    // not name-only. Groups without a dimension are treated as named selections when
                    // named selections are on.
                    if (group.TryGetDimensionValue(out var dimensionValue, out var dimensionType))
                    {
                        if (Preferences.ParameterProcessingType != eImportParameterType.ipName && isParameterPrefixMatch)
                        {
                            _transferComponentCollection.TransferParameters.Add(new TransferObjects.TransferParameter(group, dimensionType, dimensionValue));
                        }
                    }
                    else if (Preferences.NamedSelection)
                    {
                        // Ids are 1-based and given in window order to each group treated as a
                        // named selection, even if none of its members is accepted later. For
                        // example, three such groups get 1, 2 and 3.
                        ++nmsCount;
                        _idTable[group.Name] = nmsCount;
                        foreach (IDocObject member in group.Members)
                        {
                            // Parts and components are not accepted as members. The group name is
                            // recorded for a warning and that member is skipped, while the group's
                            // other members are still processed.
                            if (member is IPart || member is IComponent)
                            {
                                _invalidPartNamedSelections.AddUnique(group.Name);
                                continue;
                            }

                            // Any exception while resolving a member posts an
                            // invalid-named-selection warning and moves on to the next member of
                            // the same group.
                            try
                            {
                                List<IDocObject> docObjects = new List<IDocObject>();
                                docObjects.Add(member);
                                IDocObject body;
                                // The steps below find the owner under which the selection is
                                // cached. For curves, it is the beam built on the curve or on its
                                // curve ancestor; members with no beam are skipped. For holes, it
                                // is the body of the first face, and all hole faces are added as
                                // members. For mesh regions and mesh topology, it is their parent.
                                // Otherwise it is the member itself if it is a body, beam or mesh,
                                // or else its nearest body, beam or part ancestor.
                                IDesignMeshRegion meshRegion = CastAsMeshRegion(member);
                                IDesignMeshTopology meshTopology = member as IDesignMeshTopology;
                                IDesignCurve curve = member as IDesignCurve;
                                IDesignCurve curveAncestor = member.GetAncestor<IDesignCurve>();
                                IHole hole = member as IHole;
                                if (curve != null)
                                {
                                    var beam = SyreNor.Utilities.BeamHelper.GetBeam(curve);
                                    if (beam == null)
                                    {
                                        continue;
                                    }
                                    body = beam;
                                }
                                else if (curveAncestor != null)
                                {
                                    var beam = SyreNor.Utilities.BeamHelper.GetBeam(curveAncestor);
                                    if (beam == null)
                                    {
                                        continue;
                                    }
                                    body = beam;
                                }
                                else if (hole != null)
                                {
                                    // A hole with no faces has no body to own it, so it is
                                    // skipped.
                                    if (hole.Faces.Count == 0)
                                    {
                                        continue;
                                    }
                                    docObjects.AddRange(hole.Faces);
                                    body = hole.Faces.First().GetAncestor<IDesignBody>();
                                }
                                else if (meshRegion != null)
                                {
                                    body = member.Parent;
                                }
                                else if (meshTopology != null)
                                {
                                    body = meshTopology.Parent;
                                }
                                else
                                {
                                    body = member as IDesignBody ?? member as IBeam ?? member as IDesignMesh ?? member.GetAncestor<IDesignBody>()
                                           ?? (IDocObject)member.GetAncestor<IBeam>() ?? member.GetAncestor<IPart>();
                                }
                                //get parent, collapsed or original bodies or beams
                                Dictionary<string, TransferObjects.TransferNamedSelection> nameToTransferNamedSelections;
                                // The inner dictionary is created the first time an owner is seen,
                                // and the selection the first time a group name is seen for that
                                // owner. Members of one group on one owner therefore collect in a
                                // single selection. For example, two faces of body B in group "G"
                                // give one selection holding both faces.
                                if (!_partToNameToTransferNamedSelections.TryGetValue(body, out nameToTransferNamedSelections))
                                {
                                    _partToNameToTransferNamedSelections[body] = nameToTransferNamedSelections = new Dictionary<string, TransferObjects.TransferNamedSelection>();
                                }

                                TransferObjects.TransferNamedSelection transferNamedSelection;
                                if (!nameToTransferNamedSelections.TryGetValue(group.Name, out transferNamedSelection))
                                {
                                    // The id was assigned just above for this group before its
                                    // members were scanned, so the lookup finds the current
                                    // group's number.
                                    _idTable.TryGetValue(group.Name, out int nmsId);
                                    nameToTransferNamedSelections[group.Name] = transferNamedSelection = new TransferObjects.TransferNamedSelection(group.Name, new List<IDocObject>(), nmsId);
                                }

                                foreach (IDocObject docObject in docObjects)
                                {
                                    transferNamedSelection.DocumentObjects.Add(docObject);
                                }
                                // For mesh regions and mesh topology, mesh faces are recorded as
                                // well: all faces of a region, or the topology's face when it is a
                                // MeshFace.
                                if (meshRegion != null)
                                {
                                    transferNamedSelection.MeshFaces.AddRange(meshRegion.Faces);
                                }
                                else if (meshTopology != null)
                                {
                                    if (meshTopology.Topology is MeshFace meshFace)
                                    {
                                        transferNamedSelection.MeshFaces.Add(meshFace);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.InvalidNamedSelection, group.Name));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats an object as a mesh region when it is one itself or when its Original is one.
        /// </summary>
        private IDesignMeshRegion CastAsMeshRegion(IDocObject docObject)
        {
            return docObject as IDesignMeshRegion ?? docObject.Original as IDesignMeshRegion;
        }

        /// <summary>
        /// Collects replay parameters only for the two dimension processing types. With
        /// ipDimension, read-only replay parameters are left out. With ipDimensionAndReplay, every
        /// non-null replay parameter is taken. Values are read with GetValueNoCheck.
        /// </summary>
        private void ProcessReplayParameters()
        {
            Window window = Window.ActiveWindow;
            if (Preferences.ParameterProcessingType == eImportParameterType.ipDimension
                || Preferences.ParameterProcessingType == eImportParameterType.ipDimensionAndReplay)
            {
                foreach (string replayParameterId in window.Document.ReplayParameterIds)
                {
                    ReplayParameter replayParameter = window.Document.GetReplayParameterById(replayParameterId);
                    if (replayParameter != null)
                    {
                        if (Preferences.ParameterProcessingType == eImportParameterType.ipDimensionAndReplay || !replayParameter.IsReadonly)
                        {
                            _transferComponentCollection.TransferReplayParameters.Add(
                                new TransferObjects.TransferReplayParameter(replayParameter, replayParameter.Type,
                                    replayParameter.GetValueNoCheck()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty prefix list matches any name. Otherwise the name must start with one of the
        /// prefixes, using string.StartsWith, which is case-sensitive and uses the current culture.
        /// For example, with prefixes {"NS_"}, "NS_Top" matches and "ns_Top" does not.
        /// </summary>
        private bool IsNameAPrefixFilterMatch(string name, ICollection<string> prefixPreference)
        {
            if (prefixPreference.Count == 0)
            {
                return true;
            }

            return prefixPreference.Any(prefix => name.StartsWith(prefix));
        }

        /// <summary>
        /// Builds the part timestamp that smart update compares with stored refresh data. It
        /// gathers the component's standard bodies, meshes, beams and welds, the distinct
        /// share-topology infos of its children, its named selections merged by name, the
        /// part-specific parameters, the part's refresh id, the beam and weld child counts, and the
        /// render quality. Only part components get a timestamp.
        /// </summary>
        private void ProcessTimestamp(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            var bodies = transferPartComponent.StandardBodyChildren.Select(childBody => childBody.DesignBody).ToList();
            var meshes = transferPartComponent.MeshBodyChildren.Select(childBody => childBody.DesignMesh).ToList();
            var beams = new Collection<IBeam>();
            var welds = new Collection<IWeld>();
            foreach (var beamBody in transferPartComponent.BeamBodyChildren.SelectMany(childComponent => childComponent.BeamBodies))
            {
                beams.Add(beamBody);
            }
            foreach (var weldBody in transferPartComponent.WeldBodyChildren.SelectMany(childComponent => childComponent.WeldBodies))
            {
                welds.Add(weldBody);
            }
            // The HashSet keeps each share-topology info once, even when several children refer to
            // the same one.
            var shareTopologyGroupInfos = new HashSet<TransferObjects.TransferShareTopologyGroupsInfo>();
            shareTopologyGroupInfos.AddRange(transferPartComponent.StandardBodyChildren.Where(
                bodyComponent => bodyComponent.ShareTopologyGroupsInfo != null).Select(bodyComponent => bodyComponent.ShareTopologyGroupsInfo));
            shareTopologyGroupInfos.AddRange(transferPartComponent.BeamBodyChildren.Where(
                beamComponent => beamComponent.ShareTopologyGroupsInfo != null).Select(beamComponent => beamComponent.ShareTopologyGroupsInfo));
            shareTopologyGroupInfos.AddRange(transferPartComponent.WeldBodyChildren.Where(
                weldComponent => weldComponent.ShareTopologyGroupsInfo != null).Select(weldComponent => weldComponent.ShareTopologyGroupsInfo));
            Dictionary<string, ICollection<IDocObject>> nameToNamedSelections = new Dictionary<string, ICollection<IDocObject>>();

            // Selections with the same name are merged into one list of document objects. For
            // example, two selections named "G" with two and three objects become one entry with
            // five.
            foreach (var transferNamedSelection in transferPartComponent.TransferNamedSelections)
            {
                ICollection<IDocObject> docObjects;
                if (!nameToNamedSelections.TryGetValue(
                    transferNamedSelection.Name, out docObjects))
                {
                    docObjects = new Collection<IDocObject>();
                    nameToNamedSelections.Add(transferNamedSelection.Name, docObjects);
                }
                foreach (IDocObject transferNamedSelectionDocumentObject in transferNamedSelection.DocumentObjects)
                {
                    docObjects.Add(transferNamedSelectionDocumentObject);
                }
            }

            // The same parameter list goes to every part: all part-specific parameters in the
            // collection, not only those tied to this part.
            var parameters = _transferComponentCollection.TransferParameters.Where(parameter => parameter.IsPartSpecificParameter).ToList();

            // This refresh id is also the one ProcessSmartUpdate checks against the
            // selective-update set; the collapsed-part timestamps below reuse it.
            uint id = _transferManager.AssyRefreshData.AssyRefreshIdTable.GetPartId(transferPartComponent);
            transferPartComponent.Timestamp = new Timestamps.PartTimestamp(transferPartComponent.Part,
                                                                 bodies, meshes,
                                                                 beams, welds,
                                                                 transferPartComponent.WeldJoints,
                                                                 nameToNamedSelections, parameters,
                                                                 shareTopologyGroupInfos, id,
                                                                 transferPartComponent.BeamBodyChildren.Count,
                                                                 transferPartComponent.WeldBodyChildren.Count,
                                                                 _currentRenderQuality, transferPartComponent);
            // Each collapsed part other than the component's own part gets a plain timestamp built
            // from its own bodies, meshes, beams and spot weld joints. These timestamps have no
            // welds, named selections or share-topology data, and use the same refresh id. The
            // whole set is attached as a group.
            if (transferPartComponent.HasCollapsedParts)
            {
                List<Timestamps.PartTimestamp> collapsedTimestamps = new List<Timestamps.PartTimestamp>();
                foreach (IPart collapsedPart in transferPartComponent.CollapsedParts)
                {
                    if (collapsedPart == transferPartComponent.Part)
                        continue;
                    var collapsedParameters = _transferComponentCollection.TransferParameters.Where(parameter => parameter.IsPartSpecificParameter).ToList();
                    collapsedTimestamps.Add(new Timestamps.PartTimestamp(collapsedPart,
                                     collapsedPart.Bodies, collapsedPart.Meshes,
                                     collapsedPart.Beams, new Collection<IWeld>(),
                                     collapsedPart.SpotWeldJoints,
                                     new Dictionary<string, ICollection<IDocObject>>(),
                                     collapsedParameters, new List<TransferObjects.TransferShareTopologyGroupsInfo>(), id,
                                     collapsedPart.Beams.Count, 0,
                                     _currentRenderQuality, null));
                }
                transferPartComponent.AssignTimestampGroup(collapsedTimestamps);
            }
        }

        /// <summary>
        /// Decides whether a part component is transferred again. IsChanged is true only when the
        /// part is both changed and selected. With smart update off, every part counts as changed.
        /// With it on, a part that has stored refresh data is changed if its timestamp differs or
        /// the parameter update manager reports a change. A part with no refresh data counts as
        /// changed only when no selective-update list is given. ProcessTimestamp must run first.
        /// </summary>
        private void ProcessSmartUpdate(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            transferPartComponent.IsSmartUpdate = _transferManager.Preferences.DoSmartUpdate;
            bool isChanged = !transferPartComponent.IsSmartUpdate;

            // An empty selective-update set selects every part; otherwise only parts whose refresh
            // id is in the set are selected.
            transferPartComponent.IsSelectedForUpdate = _transferManager.SelectiveUpdatePartIds.Count == 0;
            if (_transferManager.SelectiveUpdatePartIds.Count != 0 && _transferManager.SelectiveUpdatePartIds.Contains(_transferManager.AssyRefreshData.AssyRefreshIdTable.GetPartId(transferPartComponent)))
            {
                transferPartComponent.IsSelectedForUpdate = true;
            }

            if (!isChanged)
            {

                if (_transferManager.AssyRefreshData.PartToRefreshData.TryGetValue(
                    transferPartComponent.Part,
                    out var partRefreshDataList))
                {
                    isChanged = HasTimestampChanged(transferPartComponent, partRefreshDataList) || _transferManager.ParameterUpdateManager.EvaluateUpdateState(transferPartComponent.Part);
                }
                else if (_transferManager.SelectiveUpdatePartIds.Count == 0)
                {
                    isChanged = true;
                }
            }
            transferPartComponent.IsChanged = (isChanged && transferPartComponent.IsSelectedForUpdate);

        }

        /// <summary>
        /// Compares the current timestamp with each stored one in list order. A stored "0" means
        /// changed at once. A matching stored timestamp means unchanged. A stored value that fails
        /// to deserialize posts a warning and counts as changed. With no match, including an empty
        /// list, the part counts as changed.
        /// </summary>
        private bool HasTimestampChanged(TransferComponents.TransferPartComponent component,
            List<SyreNor.Utilities.PartRefreshData> partRefreshDatas)
        {
            foreach (var partRefreshData in partRefreshDatas)
            {
                if (partRefreshData.Timestamp == "0")
                {
                    return true;
                }
                try
                {
                    Timestamps.PartTimestamp refreshPartTimestamp =
                        Timestamps.PartTimestamp.Deserialize(partRefreshData.Timestamp);
                    if (refreshPartTimestamp.Equals(component.Timestamp))
                    {
                        return false;
                    }
                }
                catch (Exception)
                { 
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.SmartUpdateFailure, component.Name));
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Attaches cached named selections to a part component. They are gathered from the part,
        /// its children and, unless the component relates to a concept part, its collapsed parts,
        /// grouped by name and appended group by group. Gathering empties the cache entries it
        /// uses, except in the disjoint-body case, so a selection taken here cannot reach a later
        /// component through the same key.
        /// </summary>
        private void ProcessNamedSelections(TransferComponents.ITransferComponent transferComponent)
        {
            TransferComponents.TransferPartComponent transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null ||
                _partToNameToTransferNamedSelections.IsEmpty())
            {
                return;
            }

            // Selections stay in the cache for components whose weight class does not support
            // supplemental data.
            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            Dictionary<string, ICollection<TransferObjects.TransferNamedSelection>> nameToTransferNamedSelections = new Dictionary<string, ICollection<TransferObjects.TransferNamedSelection>>();
            AppendPartAndChildrenNamedSelection(transferPartComponent, nameToTransferNamedSelections);

            if (nameToTransferNamedSelections.IsEmpty())
            {
                return;
            }

            foreach (var nameToTransferNamedSelection in nameToTransferNamedSelections)
            {
                transferPartComponent.TransferNamedSelections.AddRange(nameToTransferNamedSelection.Value);
            }

        }

        /// <summary>
        /// Handles each child by kind. Every beam of a beam component is looked up. Disjoint
        /// standard and mesh bodies use the disjoint lookup, which is told whether the owner is an
        /// explode component. Anything else is looked up by its DocObject.
        /// </summary>
        private void AppendPartAndChildrenNamedSelection(TransferComponents.TransferPartComponent partComponent, Dictionary<string, ICollection<TransferObjects.TransferNamedSelection>> nameToTransferNamedSelectons)
        {
            AppendDocObjectNamedSelection(partComponent.Part, nameToTransferNamedSelectons);
            foreach (TransferComponents.ITransferComponent childComponent in partComponent.ChildComponents)
            {
                TransferComponents.TransferBeamBodyComponent beamComponent = childComponent as TransferComponents.TransferBeamBodyComponent;
                TransferComponents.TransferStandardBodyComponent bodyComponent = childComponent as TransferComponents.TransferStandardBodyComponent;
                TransferComponents.TransferMeshBodyComponent meshComponent = childComponent as TransferComponents.TransferMeshBodyComponent;

                if (beamComponent != null)
                {
                    foreach (IBeam beamBody in beamComponent.BeamBodies)
                    {
                        AppendDocObjectNamedSelection(beamBody, nameToTransferNamedSelectons);
                    }
                }
                else if (bodyComponent != null && bodyComponent.IsDisjointBody)
                {
                    bool exploded = partComponent as TransferComponents.TransferExplodeComponent != null;
                    AppendDisjointDocObjectNamedSelection(childComponent.DocObject, nameToTransferNamedSelectons, exploded);
                }
                else if (meshComponent != null && meshComponent.IsDisjointBody)
                {
                    bool exploded = partComponent as TransferComponents.TransferExplodeComponent != null;
                    AppendDisjointDocObjectNamedSelection(childComponent.DocObject, nameToTransferNamedSelectons, exploded);
                }
                else
                {
                    AppendDocObjectNamedSelection(childComponent.DocObject, nameToTransferNamedSelectons);
                }
            }

            //Handle collapsed parts' named selections
            if (partComponent.IsRelatedToConceptPart == true)
            {
                return;
            }
            foreach (IPart collapsedPart in partComponent.CollapsedParts)
            {
                AppendPartAndChildrenNamedSelection(collapsedPart, nameToTransferNamedSelectons);
            }
        }

        /// <summary>
        /// For a collapsed part, the part itself and its bodies and beams are looked up; meshes are
        /// not.
        /// </summary>
        private void AppendPartAndChildrenNamedSelection(IPart part, Dictionary<string, ICollection<TransferObjects.TransferNamedSelection>> nameToTransferNamedSelectons)
        {
            AppendDocObjectNamedSelection(part, nameToTransferNamedSelectons);
            foreach (IDesignBody designBody in part.Bodies)
            {
                AppendDocObjectNamedSelection(designBody, nameToTransferNamedSelectons);
            }
            foreach (IBeam beam in part.Beams)
            {
                AppendDocObjectNamedSelection(beam, nameToTransferNamedSelectons);
            }
        }

        /// <summary>
        /// Moves every selection cached under the object into the output, grouped by name, then
        /// clears the cache entry so those selections are not attached again. If nothing is cached
        /// and the object is a design body, any selections cached under its Master are posted as
        /// invalid by name and cleared, so they are attached nowhere.
        /// </summary>
        private void AppendDocObjectNamedSelection(IDocObject docObject, Dictionary<string, ICollection<TransferObjects.TransferNamedSelection>> nameToTransferNamedSelectons)
        {
            Dictionary<string, TransferObjects.TransferNamedSelection> nameToTransferNamedSelections;
            _partToNameToTransferNamedSelections.TryGetValue(docObject, out nameToTransferNamedSelections);
            if (nameToTransferNamedSelections != null && !nameToTransferNamedSelections.IsEmpty())
            {
                foreach (var transferNamedSelectionKeyValuePair in nameToTransferNamedSelections)
                {
                    ICollection<TransferObjects.TransferNamedSelection> transferNamedSelections;
                    if (!nameToTransferNamedSelectons.TryGetValue(transferNamedSelectionKeyValuePair.Key, out transferNamedSelections))
                    {
                        transferNamedSelections = new Collection<TransferObjects.TransferNamedSelection>();
                        nameToTransferNamedSelectons.Add(transferNamedSelectionKeyValuePair.Key, transferNamedSelections);
                    }
                    transferNamedSelections.Add(transferNamedSelectionKeyValuePair.Value);
                }
                nameToTransferNamedSelections.Clear();
            }
            else if (docObject is IDesignBody)
            {
                DesignBody masterBody = ((IDesignBody)docObject).Master;
                _partToNameToTransferNamedSelections.TryGetValue(masterBody, out nameToTransferNamedSelections);
                if (nameToTransferNamedSelections != null && !nameToTransferNamedSelections.IsEmpty())
                {
                    foreach (var transferNamedSelectionKeyValuePair in nameToTransferNamedSelections)
                    {
                        _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.InvalidNamedSelection, transferNamedSelectionKeyValuePair.Key));

                    }
                    nameToTransferNamedSelections.Clear();
                }
            }
        }

        /// <summary>
        /// Disjoint-body version of AppendDocObjectNamedSelection. Every cached selection is added
        /// to the output, but the cache entry is only partly cleared. Outside an explode component,
        /// a selection is removed when none of its members is a mesh or body. Selections naming a
        /// whole mesh or body stay cached, and when exploded nothing is removed. Entries left in
        /// the cache remain available to any later lookup with the same key.
        /// </summary>
        private void AppendDisjointDocObjectNamedSelection(IDocObject docObject, Dictionary<string, ICollection<TransferObjects.TransferNamedSelection>> nameToTransferNamedSelectons,bool exploded)
        {
            bool invalidGroup = true;
            List<string> validNamedSelections = new List<string>();
            Dictionary<string, TransferObjects.TransferNamedSelection> nameToTransferNamedSelections;
            _partToNameToTransferNamedSelections.TryGetValue(docObject, out nameToTransferNamedSelections);
            if (nameToTransferNamedSelections != null && !nameToTransferNamedSelections.IsEmpty())
            {
                foreach (var transferNamedSelectionKeyValuePair in nameToTransferNamedSelections)
                {
                    ICollection<TransferObjects.TransferNamedSelection> transferNamedSelections;
                    foreach (IDocObject nms in transferNamedSelectionKeyValuePair.Value.DocumentObjects)
                    {
                        if (nms is IDesignMesh || nms is IDesignBody)
                        {
                            invalidGroup = false;
                            break;
                        }
                        //components are being collapsed due to flatten options. Use Faces instead of regions and bodies etc..
                        else if(exploded && (nms is IDesignMeshTopology || nms is IDesignMeshRegion))
                        {
                            invalidGroup = false;
                            break;
                        }
                    }
                    if (invalidGroup && !exploded)
                    {
                        validNamedSelections.Add(transferNamedSelectionKeyValuePair.Key);
                    }
                    if (!nameToTransferNamedSelectons.TryGetValue(transferNamedSelectionKeyValuePair.Key, out transferNamedSelections))
                    {
                        transferNamedSelections = new Collection<TransferObjects.TransferNamedSelection>();
                        nameToTransferNamedSelectons.Add(transferNamedSelectionKeyValuePair.Key, transferNamedSelections);
                    }
                    transferNamedSelections.Add(transferNamedSelectionKeyValuePair.Value);
                    // The flag is reset so each selection is judged only on its own members.
                    invalidGroup = true;
                }
                // remove valid named selections. 
                foreach(var nmsKey in validNamedSelections)
                {
                    nameToTransferNamedSelections.Remove(nmsKey);
                }
            }

        }

        /// <summary>
        /// Adds one material definition to the collection for each child that carries a transfer
        /// material. Definitions are not compared here, so two children with the same material add
        /// two entries.
        /// </summary>
        private void ProcessMaterialDefinition(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach (var childComponent in transferPartComponent.ChildComponents)
            {
                var processorComponent =
                    childComponent as TransferComponents.TransferComponent;
                if (processorComponent != null && processorComponent.TransferMaterial != null)
                {
                    _transferComponentCollection.TransferMaterialDefinitions.Add(
                        new TransferObjects.TransferMaterialDefinition(processorComponent.TransferMaterial));
                }
            }
        }

        /// <summary>
        /// Attaches each weld location to the standard body component that owns its face. Locations
        /// with no face or no owning component are dropped. The joints that produced locations are
        /// stored on the component for ProcessTimestamp.
        /// </summary>
        private void ProcessSpotWelds(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }


            IList<WeldPoint> locations;
            ICollection<ISpotWeldJoint> joints;
            GetAllWeldPoints(transferComponent, out locations, out joints);
            foreach (WeldPoint spotWeldLocation in locations)
            {
                IDesignFace face = spotWeldLocation.Face;

                if (face != null)
                {
                    TransferComponents.TransferStandardBodyComponent parentStandardBodyComponent = transferPartComponent.GetParentStandardBodyComponent(face);
                    if (parentStandardBodyComponent != null)
                    {
                        parentStandardBodyComponent.SpotWelds.Add(new TransferObjects.TransferSpotWeld(spotWeldLocation));
                    }
                }
            }
            transferPartComponent.WeldJoints = joints;
        }

        /// <summary>
        /// Alternative to ProcessSpotWelds, selected by environment variable. Instead of attaching
        /// welds, it appends one line per location to a text file named after the current process
        /// id, in SPOT_WELD_GROUPS_DIRECTORY or else the temp folder. Numbering continues from the
        /// file's last line, so indices keep rising across components within one process.
        /// </summary>
        private void ProcessSpotWeldGroup(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }


            IList<WeldPoint> locations;
            ICollection<ISpotWeldJoint> joints;
            GetAllWeldPoints(transferComponent, out locations, out joints);
            string folder = Environment.GetEnvironmentVariable("SPOT_WELD_GROUPS_DIRECTORY");
            folder = string.IsNullOrEmpty(folder) ? Path.GetTempPath() : folder;
            string temporaryspotWeldFile = "temp_" + System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + ".txt";
            string filePath = Path.Combine(folder, temporaryspotWeldFile);
            int index = 0;

            if (File.Exists(filePath))
            {
                using (StreamReader file = new StreamReader(filePath))
                {
                    // The loop keeps only the last line read. That line's first run of digits is
                    // the index field, since the line begins with SPOTWELD. For example, a last
                    // line "SPOTWELD\t12\tPOINT..." gives 12, so the next line written uses 13. An
                    // empty file reads null and leaves the index at 0.
                    String lastIndex = "";
                    do
                    {
                        lastIndex = file.ReadLine();
                    } while (!file.EndOfStream);
                    if (!string.IsNullOrEmpty(lastIndex))
                    {
                        Match lastIndexMatch = Regex.Match(lastIndex, @"\d+");
                        if (lastIndexMatch.Success)
                        {
                            index = int.Parse(lastIndexMatch.Value);
                        }
                    }
                }
            }
            // The file is opened for append, so lines from earlier components are kept. Each line
            // holds SPOTWELD, the index, POINT and the X, Y and Z coordinates, separated by tabs
            // and ending in two tabs.
            using (StreamWriter file = new StreamWriter(filePath, true))
            { 
                foreach (WeldPoint spotWeldLocation in locations)
                {
                    IDesignFace face = spotWeldLocation.Face;
                    if (face != null)
                    {
                        TransferComponents.TransferStandardBodyComponent parentStandardBodyComponent = transferPartComponent.GetParentStandardBodyComponent(face);
                        if (parentStandardBodyComponent != null)
                        {
                            file.WriteLine($"SPOTWELD\t{++index}\tPOINT\t{spotWeldLocation.Point.X}\t{spotWeldLocation.Point.Y}\t{spotWeldLocation.Point.Z}\t\t");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects spot weld locations for a part component. Bodies come from the collapsed parts
        /// and the standard body children; with none, both outputs are empty shared instances. The
        /// method then walks from the part up through its ancestor parts and reads each level's
        /// spot weld joints. It keeps weld points whose face belongs to one of the bodies, gives
        /// each point ids linking it to its neighbours, and finally sorts the locations and merges
        /// equal ones.
        /// </summary>
        private void GetAllWeldPoints(TransferComponents.ITransferComponent transferComponent, out IList<WeldPoint> locations, out ICollection<ISpotWeldJoint> joints)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            IPart part = transferPartComponent.Part;
            LazyList<WeldPoint> spotWeldLocations = new LazyList<WeldPoint>();
            List<ISpotWeldJoint> spotWeldJoints = new List<ISpotWeldJoint>();
            List<IDesignBody> bodies = new List<IDesignBody>();
            joints = new List<ISpotWeldJoint>();
            if (transferPartComponent.HasCollapsedParts)
            {
                foreach (IPart collapsedPart in transferPartComponent.CollapsedParts)
                {
                    foreach (IDesignBody body in collapsedPart.Bodies)
                        bodies.Add(body);
                    foreach (ISpotWeldJoint spotWeldJoint in collapsedPart.SpotWeldJoints)
                        spotWeldJoints.Add(spotWeldJoint);
                }
            }
            foreach (TransferComponents.ITransferComponent childComponent in transferPartComponent.ChildComponents)
            {
                TransferComponents.TransferStandardBodyComponent standardBodyComponent = childComponent as TransferComponents.TransferStandardBodyComponent;
                if (standardBodyComponent != null)
                {
                    bodies.Add(standardBodyComponent.DesignBody);
                }
            }
            // Distinct removes a body that is listed both by a collapsed part and as a child.
            bodies = bodies.Distinct().ToList();
            if (bodies.Count == 0)
            {
                locations = EmptyList<WeldPoint>.Default;
                joints = EmptyCollection<ISpotWeldJoint>.Default;
                return;
            }

            // spotWeldJoints starts with the collapsed parts' joints, so those are handled with
            // the first level. It is cleared after each level, so higher levels see only their own
            // joints.
            while (part != null)
            {
                spotWeldJoints.AddRange(part.SpotWeldJoints);
                // Distinct drops joints that appear both among the collapsed parts' joints and on
                // the part itself.
                spotWeldJoints = spotWeldJoints.Distinct().ToList();
                foreach (ISpotWeldJoint spotWeldJoint in spotWeldJoints)
                {
                    if (!spotWeldJoint.IsSuppressed)
                    {
                        LazyList<WeldPoint> jointLocations = new LazyList<WeldPoint>();
                        ushort weldPointBaseId = 0;
                        ushort index = 0;
                        // Joints whose faces or spot welds cannot be read, and joints with no
                        // faces, are skipped.
                        try
                        {
                            if (spotWeldJoint.DesignFaces.Count == 0)
                            {
                                continue;
                            }
                            var spotWelds = spotWeldJoint.SpotWelds;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        foreach (SpotWeld spotWeld in spotWeldJoint.SpotWelds)
                        {
                            var weldPoints = spotWeld.WeldPoints;
                            // A spot weld is used only when none of its weld points' faces has a
                            // suppressed parent.
                            if (IsValidSpotWeld(spotWeld))
                            {
                                int count = weldPoints.Count;
                                int countIndex = -1;
                                foreach (var weldPoint in weldPoints)
                                {
                                    // index counts every weld point of the joint, including points
                                    // later skipped for foreign faces, so a point's id does not
                                    // depend on which bodies this component owns.
                                    ++index;
                                    ++countIndex;
                                    var face = weldPoint.Key;
                                    if (!bodies.Contains(face.Parent))
                                    {
                                        continue;
                                    }
                                    var point = weldPoint.Value.Point;
                                    var processorSpotWeldLocation = new WeldPoint(face, point, weldPoints);

                                    // The joint's base id is fetched once, at the first point that
                                    // is kept.
                                    if (weldPointBaseId == 0)
                                    {
                                        weldPointBaseId = _transferManager.AssyRefreshData.AssyRefreshIdTable.GetJointId(spotWeldJoint);
                                    }

                                    // Each id puts the joint's base id in the upper 16 bits and a
                                    // counter in the lower ones. Within a spot weld, a point
                                    // shares one id with the point before it and one with the
                                    // point after it. For example, with base 5 and three points at
                                    // index 1, 2 and 3: the first gets 5<<16|1, the second 5<<16|1
                                    // and 5<<16|2, and the third 5<<16|2.
                                    if (countIndex > 0)
                                    {
                                        uint spotWeldId = (uint)weldPointBaseId << 16 | (index - 1u);
                                        processorSpotWeldLocation.AddId(spotWeldId);
                                    }

                                    if (countIndex < (count - 1))
                                    {
                                        uint spotWeldId = (uint)weldPointBaseId << 16 | (index);
                                        processorSpotWeldLocation.AddId(spotWeldId);
                                    }

                                    jointLocations.Add(processorSpotWeldLocation);

                                }
                            }
                        }
                        // Only joints that produced at least one location are reported in joints.
                        if (jointLocations.Count > 0)
                        {
                            spotWeldLocations.AddRange(jointLocations);
                            joints.Add(spotWeldJoint);
                        }
                    }
                }
                spotWeldJoints.Clear();
                part = part.GetAncestor<IPart>();
            }
            locations = new List<WeldPoint>(spotWeldLocations.Count);
            if (spotWeldLocations.Count > 0)
            {
                // Sorts locations by the update state of their master face's body, then by point,
                // so equal locations sit next to each other and the merge below can combine them.
                spotWeldLocations.Sort((a, b) =>
                {
                    if (a == b)
                    {
                        return 0;
                    }

                    DesignBody aParent = a.Face.Master.Parent;
                    DesignBody bParent = b.Face.Master.Parent;
                    if (aParent != bParent)
                    {
                        return Timestamps.UpdateStateHelper.Compare(aParent.UpdateState, bParent.UpdateState);
                    }

                    return Timestamps.PointHelper.Compare(a.Point, b.Point);
                });

                // A location equal to the last one kept, by WeldPoint.Equals, hands its ids to
                // that one instead of being added. For example, two equal locations carrying ids X
                // and Y become one location holding both.
                foreach (var spotWeldLocation in spotWeldLocations)
                {
                    if (locations.Count > 0)
                    {
                        WeldPoint tailWeldLocation = locations.GetTail();
                        if (spotWeldLocation.Equals(tailWeldLocation))
                        {
                            foreach (var id in spotWeldLocation.Ids)
                            {
                                tailWeldLocation.AddId(id);
                            }
                            continue;
                        }
                    }
                    locations.Add(spotWeldLocation);
                }
                // Shared-part components get one more filter, by position only.
                if (transferComponent as TransferComponents.TransferSharedPartComponent != null)
                {
                    //find duplicate locations are remove
                    locations = FilterWeldPointsFromSharedTopology(locations);
                }

            }
        }

        /// <summary>
        /// For each point in a snapshot of the list, the first other point at the same position
        /// that is still in the live list is removed from it, and the current point is then left
        /// out of the result. For example, with two points A and B at one position, A removes B and
        /// is left out; then B finds A and is left out too, so neither is returned.
        /// </summary>
        private static IList<WeldPoint> FilterWeldPointsFromSharedTopology(IList<WeldPoint> weldPoints)
        {
            var list = new List<WeldPoint>();
            foreach (WeldPoint weldPoint in weldPoints.Copy())
            {
                bool isDuplicate = false;
                foreach (WeldPoint wp in weldPoints)
                {
                    if (weldPoint != wp)
                    {
                        if (weldPoint.Point.Equals(wp.Point))
                        {
                            weldPoints.Remove(wp);
                            isDuplicate = true;
                            break;
                        }
                    }
                }

                if (!isDuplicate)
                {
                    list.Add(weldPoint);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns false as soon as one weld point's face has a suppressed parent; a spot weld with
        /// no weld points counts as valid.
        /// </summary>
        private bool IsValidSpotWeld(SpotWeld spotWeld)
        {
            foreach (var weldPoint in spotWeld.WeldPoints)
            {
                if (weldPoint.Key.Parent.IsSuppressed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Pins point curves to bodies or beams. For each associated part, its unsuppressed point
        /// curves are cached once. A point goes to the first standard body, in the part's body
        /// order, that has a face containing it which maps to that body's component. Failing that,
        /// it goes to the first beam whose shape contains it. Pinned curves are removed from the
        /// cache, so each curve is pinned at most once across components sharing the part;
        /// unmatched curves stay for later components.
        /// </summary>
        private void ProcessPinnedPoint(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach (var associatedPart in transferPartComponent.AllAssociatedParts)
            {
                ICollection<KeyValuePair<IDesignCurve, PointCurve>> curveToPoints;
                if (!_chachedPartToPairCurveToPoint.TryGetValue(associatedPart, out curveToPoints))
                {
                    curveToPoints = new List<KeyValuePair<IDesignCurve, PointCurve>>();
                    foreach (IDesignCurve curve in associatedPart.Curves)
                    {
                        PointCurve designPoint = curve.Shape.GetGeometry<PointCurve>();
                        if (designPoint == null || curve.IsSuppressed)
                        {
                            continue;
                        }
                        curveToPoints.Add(new KeyValuePair<IDesignCurve, PointCurve>(curve, designPoint));
                    }
                    _chachedPartToPairCurveToPoint.Add(associatedPart, curveToPoints);
                }
                if (curveToPoints.Count == 0)
                {
                    continue;
                }
                // Parts with neither beams nor bodies are skipped, but their cached curves stay
                // for later components.
                if (associatedPart.Beams.Count == 0 && associatedPart.Bodies.Count == 0)
                {
                    continue;
                }

                List<KeyValuePair<IDesignBody, TransferComponents.TransferStandardBodyComponent>> designBodyToTransferStandardBodies = new List<KeyValuePair<IDesignBody, TransferComponents.TransferStandardBodyComponent>>();
                List<KeyValuePair<IBeam, TransferComponents.TransferBeamBodyComponent>> designBeamToTransferBeamBodies = new List<KeyValuePair<IBeam, TransferComponents.TransferBeamBodyComponent>>();
                List<KeyValuePair<IDesignCurve, PointCurve>> processedCurvesToPoints = new List<KeyValuePair<IDesignCurve, PointCurve>>();

                foreach (IDesignBody designBody in associatedPart.Bodies)
                {
                    TransferComponents.TransferStandardBodyComponent parentStandardBodyComponent = transferPartComponent.GetParentStandardBodyComponent(designBody);
                    if (parentStandardBodyComponent != null)
                    {
                        designBodyToTransferStandardBodies.Add(new KeyValuePair<IDesignBody, TransferComponents.TransferStandardBodyComponent>(designBody, parentStandardBodyComponent));
                    }
                }
                foreach (IBeam beam in associatedPart.Beams)
                {
                    TransferComponents.TransferBeamBodyComponent parentBeamBodyComponent = transferPartComponent.GetParentBeamBodyComponent(beam);
                    if (parentBeamBodyComponent != null)
                    {
                        designBeamToTransferBeamBodies.Add(new KeyValuePair<IBeam, TransferComponents.TransferBeamBodyComponent>(beam, parentBeamBodyComponent));
                    }
                }

                foreach (KeyValuePair<IDesignCurve, PointCurve> curveToPoint in curveToPoints)
                {
                    PointCurve designPoint = curveToPoint.Value;
                    IDesignCurve curve = curveToPoint.Key;
                    bool found = false;
                    foreach (KeyValuePair<IDesignBody, TransferComponents.TransferStandardBodyComponent> designBodyToTransferStandardBodyComponent in designBodyToTransferStandardBodies)
                    {
                        IDesignBody designBody = designBodyToTransferStandardBodyComponent.Key;
                        TransferComponents.TransferStandardBodyComponent transferComponentStandardBody = designBodyToTransferStandardBodyComponent.Value;
                        foreach (IDesignFace designFace in designBody.Faces)
                        {
                            // A face counts only when it maps to the same transfer body component
                            // as its body, so a face handed to another component does not receive
                            // the point.
                            if (designFace.Shape.ContainsPoint(designPoint.Position)
                                && transferPartComponent.GetParentStandardBodyComponent(designFace) == transferComponentStandardBody)
                            {
                                transferComponentStandardBody.PinnedPoints.Add(new TransferObjects.TransferPinnedPoint(curve, designFace, designPoint.Position));
                                found = true;
                                processedCurvesToPoints.Add(curveToPoint);
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                    if (!found)
                    {
                        foreach (KeyValuePair<IBeam, TransferComponents.TransferBeamBodyComponent> designBeamToTransferBeamBodyComponent in designBeamToTransferBeamBodies)
                        {
                            IBeam designBeam = designBeamToTransferBeamBodyComponent.Key;
                            TransferComponents.TransferBeamBodyComponent transferBeamBodyComponent = designBeamToTransferBeamBodyComponent.Value;
                            if (designBeam.Shape.ContainsPoint(designPoint.Position))
                            {
                                transferBeamBodyComponent.PinnedPoints.Add(new TransferObjects.TransferPinnedPoint(curve, designBeam, designPoint.Position));
                                processedCurvesToPoints.Add(curveToPoint);
                                break;
                            }
                        }
                    }
                }
                foreach (var processedCurvesToPoint in processedCurvesToPoints)
                {
                    curveToPoints.Remove(processedCurvesToPoint);
                }
                _chachedPartToPairCurveToPoint[associatedPart] = curveToPoints;
            }
        }

        /// <summary>
        /// Work points for part components need the ImportWorkPoints preference and a supported
        /// weight class; assembly components need only the preference. Results are stored on the
        /// component, not in the collection.
        /// </summary>
        private void ProcessWorkPoints(TransferComponents.ITransferComponent transferComponent)
        {
            if (!Preferences.ImportWorkPoints)
            {
                return;
            }

            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent != null)
            {
                if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
                {
                    return;
                }
                transferPartComponent.WorkPoints.AddRange(ProcessWorkPoints(transferPartComponent.Part));
            }
            var transferAssemblyComponent = transferComponent as TransferComponents.TransferAssemblyComponent;
            if (transferAssemblyComponent != null)
            {
                transferAssemblyComponent.WorkPoints.AddRange(ProcessWorkPoints(transferAssemblyComponent.Part));
            }
        }

        /// <summary>
        /// Returns the part's unsuppressed point curves as work points. Curves are read from the
        /// part's master and cached per part. Each position is mapped from master space into this
        /// part by the inverse of TransformToMaster. Names are "WorkPoint:" plus the curve name,
        /// made unique through the shared generator. A unique name is drawn even for a suppressed
        /// curve that is then not returned.
        /// </summary>
        private List<TransferObjects.TransferWorkPoint> ProcessWorkPoints(IPart part)
        {
            List<TransferObjects.TransferWorkPoint> transferWorkPoints = new List<TransferObjects.TransferWorkPoint>();
            List<DesignCurve> designcurves = new List<DesignCurve>();
            if (_storedDesignCurves.ContainsKey(part))
            {
                designcurves = _storedDesignCurves[part];
            }
            else
            {
                designcurves = part.Master.Curves.Where(c => c.Shape.GetGeometry<PointCurve>() != null).ToList();
                _storedDesignCurves.Add(part, designcurves);
            }

            var transform = part.TransformToMaster.Inverse;

            foreach (DesignCurve c in designcurves)
            {
                var point = c.Shape.GetGeometry<PointCurve>();

                if (point == null)
                {
                    continue;
                }

                var name = "WorkPoint:" + c.Name;
                name = UniqueNameGenerator.GetUniqueName(name);


                // Suppression is checked on the curve's occurrence in this part, not on the master
                // curve.
                if (!c.GetOccurrence(part).IsSuppressed)
                {
                    var pointPosition = transform * point.Position;
                    transferWorkPoints.Add(new TransferObjects.TransferWorkPoint(c, name, pointPosition));
                }
            }

            return transferWorkPoints;
        }

        /// <summary>
        /// Datum points that are pinned and not suppressed are attached to the standard body
        /// component that owns each of their face or edge determinants. An edge uses its first
        /// face. Edges with no faces, and other determinant types, are skipped. One entry is added
        /// per face or edge determinant that maps to a component.
        /// </summary>
        private void ProcessDatumPoints(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach (var associatedPart in transferPartComponent.AllAssociatedParts)
            {
                foreach (IDatumPoint occurrenceDatumPoint in associatedPart.DatumPoints)
                {
                    if (occurrenceDatumPoint.IsSuppressed || !occurrenceDatumPoint.Pinned)
                    {
                        continue;
                    }
                    foreach (var occurrenceDatumPointDeterminant in occurrenceDatumPoint.Determinants)
                    {
                        TransferComponents.TransferStandardBodyComponent standardBodyComponent;
                        if (occurrenceDatumPointDeterminant is IDesignFace)
                        {
                            var designFace = occurrenceDatumPointDeterminant as IDesignFace;
                            standardBodyComponent = transferPartComponent.GetParentStandardBodyComponent(designFace);
                            if (standardBodyComponent != null)
                            {
                                standardBodyComponent.DatumPoints.Add(new TransferObjects.TransferPinnedPoint(occurrenceDatumPoint, designFace));
                            }

                        }
                        else if (occurrenceDatumPointDeterminant is IDesignEdge)
                        {
                            var designEdge = occurrenceDatumPointDeterminant as IDesignEdge;
                            standardBodyComponent = transferPartComponent.GetParentStandardBodyComponent(designEdge);
                            if (standardBodyComponent != null && designEdge.Faces.Count != 0)
                            {
                                var designFace = designEdge.Faces.First();
                                standardBodyComponent.DatumPoints.Add(
                                    new TransferObjects.TransferPinnedPoint(occurrenceDatumPoint, designFace));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds each beam child's cross section to the collection unless an equal definition is
        /// already there. While existing definitions are scanned, each one that
        /// IsNonUniqueDefinition reports against the new one posts a warning and gives the new
        /// definition a fresh unique profile name; the scan then continues.
        /// </summary>
        private void ProcessCrossSectionDefiniton(TransferComponents.ITransferComponent transferComponent)
        {
            var transferPartComponent = transferComponent as TransferComponents.TransferPartComponent;
            if (transferPartComponent == null)
            {
                return;
            }

            if (!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach (var childComponent in transferPartComponent.BeamBodyChildren)
            {
                if (childComponent == null || childComponent.CrossSection == null)
                {
                    continue;
                }
                TransferObjects.TransferCrossSectionDefinition transferCrossSectionDefinition = new TransferObjects.TransferCrossSectionDefinition(childComponent.CrossSection);

                bool foundTransferCrossSectionDefinition = false;
                foreach (TransferObjects.TransferCrossSectionDefinition existingCrossSection in _transferComponentCollection.TransferCrossSectionDefinitions)
                {
                    if (transferCrossSectionDefinition.Equals(existingCrossSection))
                    {
                        foundTransferCrossSectionDefinition = true;
                        break;
                    }

                    if (transferCrossSectionDefinition.IsNonUniqueDefinition(existingCrossSection))
                    {
                        UniqueNameGenerator.GetUniqueName(existingCrossSection.ProfileName);
                        _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.IdenticalCrossSectionNamesWarning, transferCrossSectionDefinition.ProfileName));
                        var newProfileName = UniqueNameGenerator.GetUniqueName(transferCrossSectionDefinition.ProfileName);
                        transferCrossSectionDefinition.SetUniqueCrossSectionName(newProfileName);
                    }
                }
                if (!foundTransferCrossSectionDefinition)
                {
                    _transferComponentCollection.TransferCrossSectionDefinitions.Add(transferCrossSectionDefinition);
                }
            }
        }

        /// <summary>
        /// Coordinate systems are taken once per part. The part is marked handled before the
        /// preference checks, so a part skipped because of preferences is not revisited. Systems
        /// come from the masters of the component's part and of each collapsed part, and those
        /// collapsed parts are also marked handled. Each system is resolved as an occurrence in the
        /// component's part and kept only when present, not read-only, not suppressed and matching
        /// a coordinate-system prefix.
        /// </summary>
        private void ProcessCoordinateSystems(TransferComponents.ITransferComponent rootPart)
        {
            TransferComponents.TransferPartComponent rootPartComponent = rootPart as TransferComponents.TransferPartComponent;
            if (rootPartComponent == null)
            {
                return;
            }
            if (_transferPartParents.Contains(rootPartComponent.Part))
            {
                return;
            }
            _transferPartParents.Add(rootPartComponent.Part);
            if (!Preferences.ImportCoordinateSys)
            {
                return;
            }

            // Checks the weight class through Preferences rather than through the component,
            // unlike the other passes.
            if (!Preferences.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }
            HashSet<CoordinateSystem> coordinateSystems = new HashSet<CoordinateSystem>();
            coordinateSystems.UnionWith(rootPartComponent.PartMaster.CoordinateSystems);
            foreach (var collapsedPart in rootPartComponent.CollapsedParts)
            {
                coordinateSystems.UnionWith(collapsedPart.Master.CoordinateSystems);
                _transferPartParents.Add(collapsedPart);
            }

            foreach (CoordinateSystem odesignCoordinateSystem in coordinateSystems)
            {
                ICoordinateSystem coordinateSystem = odesignCoordinateSystem.GetOccurrence(rootPartComponent.Part);

                if (coordinateSystem != null && !(coordinateSystem.IsReadOnly))
                {
                    // The unique name is drawn before the prefix and suppression tests, so the
                    // prefix test sees the generated name and a skipped system still uses up a
                    // name. Kept systems get the "CoordinateSystem:" prefix.
                    var name = UniqueNameGenerator.GetUniqueName(odesignCoordinateSystem.Name);
                    if (IsNameAPrefixFilterMatch(name, Preferences.CoordinateSystemPrefixes) && !coordinateSystem.IsSuppressed)
                    {

                        name = "CoordinateSystem:" + name;
                        _transferComponentCollection.TransferCoordinateSystems.Add(
                            new TransferObjects.TransferCoordinateSystem(name, odesignCoordinateSystem, rootPartComponent));
                    }
                }
            }
        }

        /// <summary>
        /// Reference datum planes of the component part's master are added once per part, resolved
        /// in that part, and skipped when missing or suppressed. Unlike coordinate systems, planes
        /// have no import preference or prefix filter, and collapsed parts are not read.
        /// </summary>
        private void ProcessPlanes(TransferComponents.ITransferComponent rootPart)
        {
            TransferComponents.TransferPartComponent rootPartComponent = rootPart as TransferComponents.TransferPartComponent;
            if (rootPartComponent == null)
            {
                return;
            }

            if (_transferPartParentsPlanes.Contains(rootPartComponent.Part))
            {
                return;
            }

            _transferPartParentsPlanes.Add(rootPartComponent.Part);

            if (!Preferences.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach (DatumPlane oDatumPlane in rootPartComponent.PartMaster.DatumPlanes)
            {
                if (oDatumPlane.IsReference)
                {
                    IDatumPlane datumPlane = oDatumPlane.GetOccurrence(rootPartComponent.Part);

                    if (datumPlane != null)
                    {
                        // As with coordinate systems, the name is drawn before the suppression
                        // test, so a suppressed plane still uses up a name.
                        var name = UniqueNameGenerator.GetUniqueName(oDatumPlane.Name);
                        if (!datumPlane.IsSuppressed)
                        {
                            _transferComponentCollection.TransferPlanes.Add(
                               new TransferObjects.TransferPlane(name, oDatumPlane, rootPartComponent));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Additive supports are taken once per part: every unsuppressed mesh that
        /// DesignMeshBodyHelper identifies as an additive support, named uniquely from its master's
        /// name.
        /// </summary>
        private void ProcessAdditiveSupports(IPart part)
        {
            if (_transferPartParentsAdditiveSupports.Contains(part))
            {
                return;
            }

            _transferPartParentsAdditiveSupports.Add(part);

            foreach (IDesignMesh meshBody in part.Meshes)
            {
                if (!meshBody.IsSuppressed && TransferObjects.DesignMeshBodyHelper.IsAdditiveSupport(meshBody))
                {
                    var name = UniqueNameGenerator.GetUniqueName(meshBody.Master.Name);

                    _transferComponentCollection.TransferAdditiveSupports.Add(
                        new TransferObjects.TransferAdditiveSupport(name, meshBody, part));
                }
            }
        }

        #endregion
    }
}
