/*
 * Turns a part and its nested components into a tree of transfer components, plus a shared
 * TransferComponentCollection that holds parameters, named selections, materials, cross sections,
 * work points, coordinate systems and planes. Process runs a fixed sequence: it caches groups and
 * replay parameters, walks the components, then validates and posts warnings. The walk builds
 * either a nested assembly tree or, when the legacy flatten switch and preference are both set,
 * one flat level. Each resulting child then passes through the same chain of Process* steps. Those
 * steps share the instance's dictionaries, and several of these are caches that later calls
 * consume, so processing order decides which component receives a named selection or pinned point.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using SyreNor.Progress;
using SyreNor.Processing.Operations;
using SyreNor.Processing.Timestamps;
using SyreNor;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Api.V18.Unsupported.Internal;
using OblaLio.Collections;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using SyreNor.Processing.Utilities;
using SyreNor.Properties;
#endregion

namespace SyreNor.Processing
{
    /// <summary>
    /// Not reusable across roots: all collections are created once in the constructor, Process only
    /// overwrites _rootPart, and the caches and consumed named-selection entries stay as the first
    /// run left them.
    /// </summary>
    internal class AssemblyProcessor
    {
        /// <summary>
        /// Source of preferences, the progress monitor, the plug-in used for warnings, the refresh
        /// id table and the smart-update state read throughout.
        /// </summary>
        private TransferManager _transferManager;
        private IPart _rootPart;
        /// <summary>
        /// Output of the whole run; root assembly, parameters, materials, cross sections, work
        /// points, coordinate systems and planes all end up here.
        /// </summary>
        private TransferComponentCollection _transferComponentCollection;
        /// <summary>
        /// Filled by CacheGroups, keyed by the object a group member is attached to (a beam, body,
        /// mesh, mesh parent or part), then by group name. ProcessNamedSelections drains entries as
        /// components claim them, so each entry is handed out at most once in the normal path.
        /// </summary>
        private Dictionary<IDocObject, Dictionary<string, TransferNamedSelection>> _partToNameToTransferNamedSelections;
        /// <summary>
        /// Maps each named-selection group name to the sequential id given to it in CacheGroups,
        /// starting at 1; a later group with the same name overwrites the earlier id.
        /// </summary>
        private Dictionary<string, int> _idTable;
        private UniqueNameGenerator _uniqueNameGenerator = new UniqueNameGenerator();
        /// <summary>
        /// Distinct material names gathered during processing and reported only at the end by
        /// ProcessErrorsAndWarnings, so each name produces one warning.
        /// </summary>
        private List<string> _invalidTransferMaterials;
        /// <summary>
        /// Group names that contained a part or component member; like the material list these are
        /// reported once each at the end.
        /// </summary>
        private List<string> _invalidPartNamedSelections;
        /// <summary>
        /// Per-part cache of master curves that have point geometry, so repeated ProcessWorkPoints
        /// calls for the same part skip rescanning part.Master.Curves.
        /// </summary>
        private Dictionary<IPart, List<DesignCurve>> _storedDesignCurves;
        /// <summary>
        /// Per-part cache of not-suppressed point curves that are still waiting for a body or beam.
        /// ProcessPinnedPoint removes a curve once it is matched, so later components sharing the
        /// part never receive the same pinned point twice.
        /// </summary>
        private Dictionary<IPart, ICollection<KeyValuePair<IDesignCurve, PointCurve>>> _chachedPartToPairCurveToPoint;

        /// <summary>
        /// Render quality captured once at construction and stamped into every PartTimestamp, so
        /// all timestamps in one run use the same value.
        /// </summary>
        private FacetTimestamp _currentRenderQuality;

        /// <summary>
        /// Only allocates the state; nothing is processed until Process is called.
        /// </summary>
        public AssemblyProcessor(TransferManager transferManager)
        {
            _transferManager = transferManager;
            _transferComponentCollection = new TransferComponentCollection();
            _partToNameToTransferNamedSelections = new Dictionary<IDocObject, Dictionary<string, TransferNamedSelection>>();
            _idTable = new Dictionary<string, int>();
            _invalidTransferMaterials = new List<string>();
            _invalidPartNamedSelections = new List<string>();
            _storedDesignCurves = new Dictionary<IPart, List<DesignCurve>>();
            _chachedPartToPairCurveToPoint = new Dictionary<IPart, ICollection<KeyValuePair<IDesignCurve, PointCurve>>>();

            RenderQuality renderQ = MelmedexMethods.RenderQuality;
            // When Application.UserOptions is null the render quality already read is ignored and
            // the default FacetTimestamp is stored instead.
            _currentRenderQuality = OblaLio.Api.V18.Application.UserOptions != null ? new FacetTimestamp(renderQ) : default(FacetTimestamp);
            
        }

        /// <summary>
        /// Entry point; the order of the steps below matters because each later step reads what an
        /// earlier one filled in.
        /// </summary>
        public void Process(Part rootPart)
        {
            _rootPart = rootPart;
            PreProcessProgressTask progressTask = ProgressTaskHelper.ActivatePreprocessingProgressTask(_transferManager.ProgressMonitor);
            progressTask.Initialize(rootPart, Resources.CollectingAssemblyInfoText);
            // Must run before the component walk, because ProcessNamedSelections reads
            // _partToNameToTransferNamedSelections and returns at once while it is empty.
            CacheGroups();
            ProcessReplayParameters();
            // Builds the full component tree. Every Process* step for the children runs inside
            // this call, so the collection is fully populated once it returns.
            TransferAssemblyComponent transferRootComponent = ProcessRootComponent(rootPart);
            _transferComponentCollection.RootAssemblyComponent = transferRootComponent;
            // Runs only after the root is attached to the collection, so the validator sees the
            // complete tree, including any flattening applied in ProcessRootComponent.
            SpotWeldMateValidator.Validate(transferRootComponent);
            // Warnings for invalid materials and part-level named selections are posted here,
            // after the walk, so each distinct name is reported once rather than once per
            // component.
            ProcessErrorsAndWarnings();
            progressTask.EndProcessing();
        }

        public TransferComponentCollection TransferComponentCollection
        {
            get
            {
                return _transferComponentCollection;
            }
        }

        public TransferManager TransferManager
        {
            get
            {
                return _transferManager;
            }
        }

        public UniqueNameGenerator UniqueNameGenerator
        {
            get
            {
                return _uniqueNameGenerator;
            }
        }

        public SyreNor.Preferences Preferences
        {
            get
            {
                return _transferManager.Preferences;
            }
        }

        #region Internal Processing
        /// <summary>
        /// Chooses between the legacy flatten path and the normal nested walk, names the root after
        /// its document path when one exists, and applies the flatten preference when not in legacy
        /// mode.
        /// </summary>
        private TransferAssemblyComponent ProcessRootComponent(IPart rootPart)
        {
            List<ITransferComponent> transferRootComponents = new List<ITransferComponent>();

            // Both flags must be set for the legacy flat walk; with the legacy switch on and the
            // preference off, the normal nested walk runs and ApplyFlattenAssemblyPreference is
            // skipped below.
            if(TransferManager.USELEGACYFLATTEN && Preferences.AttachFlattenedAssembly)
            {
                transferRootComponents = ProcessFlattenedRootComponent(rootPart);
            }
            else
            {
                transferRootComponents = ProcessComponent(rootPart);
            }

            // Both processing paths return at most one assembly component. If the root yields no
            // children, an empty root assembly component is used instead.
            TransferAssemblyComponent rootAssemblyComponent = transferRootComponents.FirstOrDefault() as TransferAssemblyComponent ?? new TransferAssemblyComponent(null, rootPart);
            // An empty or null path leaves the name the component was constructed with; otherwise
            // the document path replaces it.
            string path = PartUtilities.GetDocumentPath(rootPart);
            if(!string.IsNullOrEmpty(path))
            {
                rootAssemblyComponent.Name = path;
            }
            // In non-legacy mode flattening is applied afterwards to the finished tree; in legacy
            // mode the tree is already flat, or nested by choice, so nothing more is done.
            if(!TransferManager.USELEGACYFLATTEN)
            {
                rootAssemblyComponent = ApplyFlattenAssemblyPreference(rootAssemblyComponent);
            }

            // Validation is given this processor as well as the tree, so it can reach the
            // preferences and the unique name generator exposed above.
            InstanceValidator.Validate(this, rootAssemblyComponent);

            return rootAssemblyComponent;
        }

        /// <summary>
        /// Recursive walk that returns zero or one assembly component for the part. The part's own
        /// results with bodies become children, while bodiless results contribute only coordinate
        /// systems and planes. Leaf subparts are processed by their operation, and nested
        /// assemblies recurse. The final list goes through ProcessComponentDetails, which wraps it
        /// in an assembly or returns empty when nothing was collected.
        /// </summary>
        private List<ITransferComponent> ProcessComponent(IPart part)
        {
            List<ITransferComponent> transferChildComponents = new List<ITransferComponent>();
            List<ITransferComponent> components = new List<ITransferComponent>();
            PreProcessProgressTask progress = ProgressTaskHelper.GetPreProcessProgressTask(_transferManager.ProgressMonitor);
            progress.StartPart(part);
            // The part itself is executed with a null IComponent because it is processed as its
            // own content, not as an occurrence under a parent component.
            List<TransferPartComponent> transferPartComponents = ProcessingOperationFactory.Create(this, part).Execute(part, null);
            progress.UpdatePhase();

            // A result without bodies is not added as a child, but its coordinate systems and
            // planes are still recorded so they are not lost.
            foreach(TransferPartComponent transferPartComponent in transferPartComponents)
            {
                if(transferPartComponent.HasBodies)
                {
                    transferChildComponents.Add(transferPartComponent);
                }
                else
                {
                    ProcessCoordinateSystems(transferPartComponent);
                    ProcessPlanes(transferPartComponent);
                }
            }

            // Null contents and protected parts are skipped entirely, along with any components
            // beneath them.
            foreach(IComponent childComponent in part.Components)
            {
                IPart subPart = childComponent.Content;
                if(subPart != null && subPart.Type != PartType.Protected)
                {
                    // A subpart with no components of its own is a leaf and is executed here; any
                    // other subpart is handled by recursion, which returns at most one assembly
                    // component.
                    if(subPart.Components.Count == 0)
                    {
                        progress.StartPart(subPart);
                        IProcessingOperation operation = ProcessingOperationFactory.Create(this, subPart);
                        var transferSubPartComponents = operation.Execute(subPart, childComponent);
                        // For an explode operation the results are run through
                        // ProcessComponentDetails for the subpart at once, and the returned list
                        // is added to components. That list is merged ahead of
                        // transferChildComponents when the parent's details are processed at the
                        // end.
                        if(operation is ExplodeComponentProcessingOperation)
                        {
                            List<ITransferComponent> tempList = new List<ITransferComponent>();
                            tempList.AddRange(transferSubPartComponents);
                            TransferAssemblyComponent tempAssemblyComponent = new TransferAssemblyComponent(null, subPart);
                            components.AddRange(ProcessComponentDetails(tempList, subPart));
                            foreach(ITransferComponent childComp in components)
                            {
                                tempAssemblyComponent.AddChild(childComp);
                            }

                        }
                        else
                        {
                            transferChildComponents.AddRange(transferSubPartComponents);
                        }
                        progress.UpdatePhase();
                    }
                    else
                    {
                        
                        // A nested assembly whose recursion collected nothing returns an empty
                        // list, so no empty intermediate assembly appears in the tree.
                        transferChildComponents.AddRange(ProcessComponent(subPart));
                        
                    }
                }

            }

            // Explode results collected in components come first, followed by the ordinary
            // children, before the combined list is wrapped for this part.
            components.AddRange(transferChildComponents);
            return ProcessComponentDetails(components, part);
            
            }

        /// <summary>
        /// Wraps a non-empty child list in a new assembly component for the part and runs every
        /// supplemental-data step on each child. The order is significant. ProcessTimestamp reads
        /// the named selections, weld joints and parameters filled by the earlier steps, and
        /// ProcessSmartUpdate compares the timestamp set just before it. On an empty list it
        /// returns an empty list, so the caller adds nothing.
        /// </summary>
        List<ITransferComponent> ProcessComponentDetails(List<ITransferComponent> allChildComponents, IPart part)
        {
            if (allChildComponents.Count > 0)
            {
                TransferAssemblyComponent transferAssemblyComponent = new TransferAssemblyComponent(null, part);

                foreach (ITransferComponent transferChildComponent in allChildComponents)
                {
                    // Determine weight class
                    TransferPartComponent transferPartComponent = transferChildComponent as TransferPartComponent;
                    if (transferPartComponent != null)
                    {
                        // Every part child receives the same weight class from the preferences;
                        // assembly children are left unchanged.
                        transferPartComponent.WeightClass = Preferences.AttachWeightClass;
                    }
                    transferAssemblyComponent.AddChild(transferChildComponent);
                    // Each step below casts the child itself and returns early for kinds it does
                    // not handle, so assembly children reach only ProcessWorkPoints in a
                    // meaningful way.
                    ProcessCoordinateSystems(transferChildComponent);
                    ProcessPlanes(transferChildComponent);
                    ProcessNamedSelections(transferChildComponent);
                    ProcessMaterialDefinition(transferChildComponent);
                    ProcessCrossSectionDefiniton(transferChildComponent);
                    ProcessSpotWelds(transferChildComponent);
                    ProcessPinnedPoint(transferChildComponent);
                    ProcessWorkPoints(transferChildComponent);
                    ProcessDatumPoints(transferChildComponent);
                    ProcessSheetMetal(transferChildComponent);
                    // Must stay after ProcessNamedSelections, ProcessSpotWelds and
                    // ProcessSheetMetal, since the timestamp is built from what those steps
                    // attached.
                    ProcessTimestamp(transferChildComponent);
                    ProcessSmartUpdate(transferChildComponent);
                }

                // Work points placed directly in the root part are not tied to any child
                // component, so they are added to the collection only when the root is processed;
                // intermediate parts are covered through their assembly children. This call does
                // not check the ImportWorkPoints preference.
                if (part == _rootPart)
                {
                    _transferComponentCollection.TransferWorkPoints.AddRange(ProcessWorkPoints(part));
                }

                return new List<ITransferComponent>{ transferAssemblyComponent };
            }

            return new List<ITransferComponent>();
        }


        /// <summary>
        /// Legacy flat path: every part component found at any depth becomes a direct child of one
        /// assembly for the root, after the same supplemental-data steps that
        /// ProcessComponentDetails runs.
        /// </summary>
        private List<ITransferComponent> ProcessFlattenedRootComponent(IPart rootPart)
        {
            List<ITransferComponent> transferRootComponents = ProcessFlattenedComponent(rootPart);
            // Sorting is applied only when importing with instances; otherwise the order of
            // discovery is kept.
            if(Preferences.ImportUsingInstances)
            {
                transferRootComponents = FlattenedComponentSorter.Sort(transferRootComponents);
            }

            TransferAssemblyComponent transferAssemblyComponent = new TransferAssemblyComponent(null, rootPart);

            foreach(ITransferComponent transferRootComponent in transferRootComponents)
            {
                // Determine weight class
                TransferPartComponent transferPartComponent = transferRootComponent as TransferPartComponent;
                if(transferPartComponent != null)
                {
                    transferPartComponent.WeightClass = Preferences.AttachWeightClass;
                }

                // Flat children are marked to use inherited naming, which the nested path never
                // sets.
                transferRootComponent.UseInheritedNaming = true;
                transferAssemblyComponent.AddChild(transferRootComponent);
                ProcessCoordinateSystems(transferRootComponent);
                ProcessPlanes(transferRootComponent);
                ProcessNamedSelections(transferRootComponent);
                ProcessMaterialDefinition(transferRootComponent);
                ProcessCrossSectionDefiniton(transferRootComponent);
                ProcessSpotWelds(transferRootComponent);
                ProcessPinnedPoint(transferRootComponent);
                ProcessWorkPoints(transferRootComponent);
                ProcessDatumPoints(transferRootComponent);
                ProcessSheetMetal(transferRootComponent);
                ProcessTimestamp(transferRootComponent);
                ProcessSmartUpdate(transferRootComponent);
            }

            return new List<ITransferComponent>{ transferAssemblyComponent };
        }

        /// <summary>
        /// Flat counterpart of ProcessComponent. If the part's own operation can flatten several
        /// levels, its children are not visited, because that operation handles them. Otherwise
        /// leaf subparts and multi-level-capable subparts are executed directly and other subparts
        /// are recursed. The part itself is executed last, and its bodiless results feed only work
        /// points, coordinate systems and planes.
        /// </summary>
        private List<ITransferComponent> ProcessFlattenedComponent(IPart part)
        {
            List<ITransferComponent> result = new List<ITransferComponent>();
            PreProcessProgressTask progress = ProgressTaskHelper.GetPreProcessProgressTask(_transferManager.ProgressMonitor);

            IProcessingOperation operation1 = ProcessingOperationFactory.Create(this, part);
            // Here the operation is created for the part before any of its children, so the child
            // loop can be skipped when the part covers them itself.
            if (!(operation1.IsMultiLevelFlattenAssemblyCapable))
            {
                foreach (IComponent childComponent in part.Components)
                {
                    IPart subPart = childComponent.Content;
                    if (subPart != null && subPart.Type != PartType.Protected)
                    {
                        IProcessingOperation operation = ProcessingOperationFactory.Create(this, subPart);
                        // A subpart that has components but whose operation is multi-level capable
                        // is executed as a whole, just like a leaf, rather than recursed.
                        if (subPart.Components.Count == 0 || operation.IsMultiLevelFlattenAssemblyCapable)
                        {
                            progress.StartPart(subPart);
                            List<TransferPartComponent> transferSubPartComponents = operation.Execute(subPart, childComponent);
                            result.AddRange(transferSubPartComponents);
                            // Progress advances by the number of parts the operation reports as
                            // processed, which can exceed one for a multi-level operation.
                            progress.UpdatePhase(operation.ProcessedPartCount);
                        }
                        else
                        {
                            result.AddRange(ProcessFlattenedComponent(subPart));
                        }
                    }
                }
            }

            // The part's own bodies are processed after its subparts, so in the flat list the
            // part's results follow those of its children.
            progress.StartPart(part);
            List<TransferPartComponent> transferPartComponents = operation1.Execute(part, null);
            // Work points for bodiless results go straight to the collection, because no component
            // will carry them in the flat tree.
            foreach (TransferPartComponent transferPartComponent in transferPartComponents)
            {
                if (transferPartComponent.HasBodies)
                {
                    result.Add(transferPartComponent);
                }
                else
                {
                    _transferComponentCollection.TransferWorkPoints.AddRange(ProcessWorkPoints(transferPartComponent.Part));
                    ProcessCoordinateSystems(transferPartComponent);
                    ProcessPlanes(transferPartComponent);
                }
            }

            // if no bodies were processed in the main part then check for coordinate systems and WPs
            if (transferPartComponents.Count == 0)
            {
                // A throwaway part component, never added to the result, exists only so the
                // coordinate system and plane steps have something to read from the part; its work
                // points go straight to the collection.
                TransferPartComponent transferPartComponent = new TransferPartComponent(null, part, null);
                _transferComponentCollection.TransferWorkPoints.AddRange(ProcessWorkPoints(transferPartComponent.Part));
                ProcessCoordinateSystems(transferPartComponent);
                ProcessPlanes(transferPartComponent);
            }

            progress.UpdatePhase();
            return result;
        }

        /// <summary>
        /// Non-legacy flattening of a finished tree: all part components at any depth become direct
        /// children of the root, and every intermediate assembly is dropped. The root object is
        /// changed in place and returned as is. Without the preference the tree passes through
        /// untouched.
        /// </summary>
        private TransferAssemblyComponent ApplyFlattenAssemblyPreference(TransferAssemblyComponent rootAssemblyComponent)
        {
            if(_transferManager.Preferences.AttachFlattenedAssembly)
            {
                // The part list is gathered before ChildComponents is cleared; gathering after the
                // clear would find nothing.
                List<ITransferComponent> partComponents = TransferAssemblyComponent.GetAllPartComponents(rootAssemblyComponent);
                // Intermediate assemblies are discarded, so their work points are copied into the
                // collection first; otherwise they would be lost with them.
                foreach(TransferAssemblyComponent assemblyComponent in TransferAssemblyComponent.GetAllAssemblyComponents(rootAssemblyComponent))
                {
                    _transferComponentCollection.TransferWorkPoints.AddRange(assemblyComponent.WorkPoints);
                }

                // Clearing and refilling the list does not update parent links, so each part
                // component is given the root as its parent in the loop below.
                rootAssemblyComponent.ChildComponents.Clear();
                rootAssemblyComponent.ChildComponents.AddRange(partComponents);
                foreach(ITransferComponent childComponent in partComponents)
                {
                    childComponent.ParentComponent = rootAssemblyComponent;
                }
            }

            return rootAssemblyComponent;
        }

        /// <summary>
        /// Posts one warning per name collected during the walk. Both lists are filled with
        /// AddUnique, so a material or group name used many times is still reported once.
        /// </summary>
        private void ProcessErrorsAndWarnings()
        {
            if(_invalidTransferMaterials.Count > 0)
            {
                foreach(string name in _invalidTransferMaterials)
                {
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.InvalidMaterial, name));
                }
            }

            if(_invalidPartNamedSelections.Count > 0)
            {
                foreach(string name in _invalidPartNamedSelections)
                {
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.NamedSelectionIncludesPartOrComponentWarning, name));
                }
            }
        }

        #region Parameter/NamedSelection groups caching
        /// <summary>
        /// Scans the active window's groups once before the walk. Groups whose names pass the
        /// parameter prefix filter and that hold a measurable dimension become parameters. Groups
        /// that pass the named-selection filter and hold no dimension become named selections,
        /// split by the object each member belongs to. Everything is skipped when the weight class
        /// does not support supplemental data.
        /// </summary>
        void CacheGroups()
        {
            // Counts named-selection groups only, so the first such group receives id 1. Parameter
            // groups and skipped groups do not use up an id.
            int id = 0;

            if(!Preferences.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            bool useParameterPrefixes;
            bool useNSPrefixes;

            foreach(Group group in Window.ActiveWindow.Groups)
            {
                useParameterPrefixes = false;
                useNSPrefixes = false;

                if(IsNameAPrefixFilterMatch(group.Name, Preferences.ParameterPrefixes))
                {
                    useParameterPrefixes = true;
                }

                // Named selections are considered only when the preference enables them; with an
                // empty prefix list every group name matches.
                if(Preferences.NamedSelection && IsNameAPrefixFilterMatch(group.Name, Preferences.NamedSelectionPrefixes))
                {
                    useNSPrefixes = true;
                }

                if(useParameterPrefixes || useNSPrefixes)
                {
                    DimensionType dimType = default(DimensionType);
                    double value = default(double);

                    // if measure dimension is present in group, then evaluate the measure for its value
                    if(group.TryGetDimensionValue(ref value, ref dimType))
                    {
                        // A group that holds a dimension never becomes a named selection, even
                        // when its name also passes the named-selection filter. When parameter
                        // processing is off, or only the named-selection prefix matched, such a
                        // group is dropped.
                        if(Preferences.ParameterProcessingType != eImportParameterType.eNoParameter && useParameterPrefixes)
                        {
                            _transferComponentCollection.TransferParameters.Add(new TransferParameter(group, dimType, value));
                        }
                    } 
                    else if(Preferences.NamedSelection)
                    {
                        // The id is assigned before any member is checked, so a group whose
                        // members are all skipped still holds an id in _idTable.
                        id++;
                        _idTable[group.Name] = id;
                    
                        foreach(IDocObject member in group.Members)
                        {
                            // A part or component member marks the whole group for a warning at
                            // the end, but the group's other members are still stored.
                            if(member is IPart || member is IComponent)
                            {
                                _invalidPartNamedSelections.AddUnique(group.Name);
                                continue;
                            }
                        #region Store DocObject
                            try
                            {
                                List<IDocObject> members = new List<IDocObject>();
                                members.Add(member);

                                IDocObject key;
                                IDesignMeshRegion meshRegion = CastAsMeshRegion(member);
                                IDesignMeshTopology meshTopology = member as IDesignMeshTopology;
                                IDesignCurve curve = member as IDesignCurve;
                                IDesignCurve curveAncestor = member.GetAncestor<IDesignCurve>();
                                IHole hole = member as IHole;

                                // Curves and objects under a curve are keyed by the beam
                                // BeamHelper finds for them; a curve without a beam is dropped
                                // silently, and the group's other members continue.
                                if(curve != null)
                                {
                                    IBeam beam = BeamHelper.GetBeam(curve);
                                    if(beam == null)
                                    {
                                        continue;
                                    }
                                    key = beam;
                                }
                                else if(curveAncestor != null)
                                {
                                    IBeam beam = BeamHelper.GetBeam(curveAncestor);
                                    if(beam == null)
                                    {
                                        continue;
                                    }
                                    key = beam;
                                }
                                else if(hole != null)
                                {
                                    // A hole stores both itself and its faces, keyed by the body
                                    // of its first face; a hole with no faces is skipped.
                                    if(hole.Faces.Count == 0)
                                    {
                                        continue;
                                    }

                                    members.AddRange(hole.Faces);
                                    key = hole.Faces.First().GetAncestor<IDesignBody>();
                                }
                                else if(meshRegion != null)
                                {
                                    // Mesh regions use the member's own Parent as the key;
                                    // CastAsMeshRegion also accepts a member whose Original is a
                                    // region.
                                    key = member.Parent;
                                }
                                else if(meshTopology != null)
                                {
                                    key = meshTopology.Parent;
                                }
                                else
                                {
                                    // Fallback order is body, beam, mesh, then the nearest body
                                    // ancestor, beam ancestor and part ancestor. For example, a
                                    // face inside a body is keyed by that body, because it is none
                                    // of the first three kinds but has a body ancestor.
                                    key = member as IDesignBody ??
                                        member as IBeam ??
                                        (IDocObject)(member as IDesignMesh) ??
                                        member.GetAncestor<IDesignBody>() ??
                                        member.GetAncestor<IBeam>() ??
                                        (IDocObject)member.GetAncestor<IPart>();
                                }

                                Dictionary<string, TransferNamedSelection> transferNamedSelectionsInPart;
                                // Two-level lookup with creation on demand. Several members of the
                                // same group that resolve to one key add to the same
                                // TransferNamedSelection, and members of one group that resolve to
                                // different keys produce separate selections sharing the same name
                                // and id.
                                if(!_partToNameToTransferNamedSelections.TryGetValue(key, out transferNamedSelectionsInPart))
                                {
                                    _partToNameToTransferNamedSelections[key] = transferNamedSelectionsInPart = new Dictionary<string, TransferNamedSelection>();
                                }

                                TransferNamedSelection transferNamedSelection;
                                if(!transferNamedSelectionsInPart.TryGetValue(group.Name, out transferNamedSelection))
                                {
                                    int idout;
                                    // The id is always present here, because it was stored for
                                    // this group name before the member loop began.
                                    _idTable.TryGetValue(group.Name, out idout);
                                    transferNamedSelectionsInPart[group.Name] = transferNamedSelection = new TransferNamedSelection(group.Name, new List<IDocObject>(), idout);
                                }

                                foreach(var item in members)
                                {
                                    transferNamedSelection.DocumentObjects.Add(item);
                                }

                                // Besides the document objects, mesh-based members also record
                                // their mesh faces: every face of a region, or the single face
                                // behind a topology when that is a MeshFace.
                                if(meshRegion != null)
                                {
                                    transferNamedSelection.MeshFaces.AddRange(meshRegion.Faces);
                                }
                                else if(meshTopology != null)
                                {
                                    MeshFace meshFace = meshTopology.Topology as MeshFace;
                                    if(meshFace != null)
                                    {
                                        transferNamedSelection.MeshFaces.Add(meshFace);
                                    }
                                }
                            }
                            catch(Exception)
                            {
                                // Any exception while resolving a member becomes a warning naming
                                // the group. Only that member is skipped; its other members are
                                // still processed, so one group can post several warnings.
                                _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.InvalidNamedSelection, group.Name));
                                continue;
                            }
                        #endregion
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a mesh region directly or through its Original, so a member that is not itself a
        /// region but whose Original is one is still treated as a region.
        /// </summary>
        IDesignMeshRegion CastAsMeshRegion(IDocObject docObject)
        {
            IDesignMeshRegion meshRegion = docObject as IDesignMeshRegion;
            if(meshRegion != null)
            {
                return meshRegion;
            }
            return docObject.Original as IDesignMeshRegion;
        }
        #endregion

        /// <summary>
        /// Copies every replay parameter of the active document into the collection, but only when
        /// parameter processing is set to all parameters.
        /// </summary>
        void ProcessReplayParameters()
        {
            ICollection<ReplayParameter> replayParameters = Window.ActiveWindow.Document.ReplayParameters;

            if(Preferences.ParameterProcessingType != eImportParameterType.eAllParameters)
            {
                return;
            }

            // Each replay parameter is wrapped with its own type and value; no filtering by name
            // prefix is applied here, unlike group parameters.
            foreach(TransferReplayParameter transferReplayParameter in replayParameters.Select(parameter => new TransferReplayParameter(parameter, parameter.Type, parameter.Value)))
            {
                _transferComponentCollection.TransferReplayParameters.Add(transferReplayParameter);
            }
        }

        /// <summary>
        /// Adds sheet-metal thickness, inner radius and K factor as parameters for part components
        /// whose master has a sheet-metal aspect, each only if its resource name passes the
        /// parameter prefix filter. Each call adds its own entries, and nothing here merges them by
        /// name, so several sheet-metal parts add several sets.
        /// </summary>
        private void ProcessSheetMetal(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;

            if(transferPartComponent == null || Preferences.ParameterProcessingType == eImportParameterType.eNoParameter)
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            // Read from PartMaster, so every occurrence of the same master reports the same
            // values.
            SheetMetalAspect sheetMetal = transferPartComponent.PartMaster.SheetMetal;
            if(sheetMetal == null)
            {
                return;
            }

            // The filter is tested against the resource names themselves, so an empty prefix list
            // lets all three through.
            if(IsNameAPrefixFilterMatch(Resources.SheetThickness, Preferences.ParameterPrefixes))
            {
                _transferComponentCollection.TransferParameters.Add(new TransferParameter(Resources.SheetThickness, eParameterType.ePT_LENGTH, sheetMetal.Thickness, 0, double.MaxValue));
            }
            if(IsNameAPrefixFilterMatch(Resources.SheetInnerRadius, Preferences.ParameterPrefixes))
            {
                _transferComponentCollection.TransferParameters.Add(new TransferParameter(Resources.SheetInnerRadius, eParameterType.ePT_RADIUS, sheetMetal.InnerRadius, 0, double.MaxValue));
            }
            if(IsNameAPrefixFilterMatch(Resources.SheetKFactor, Preferences.ParameterPrefixes))
            {
                _transferComponentCollection.TransferParameters.Add(new TransferParameter(Resources.SheetKFactor, eParameterType.ePT_RATIO, sheetMetal.KFactor, 0.25, 0.5));
            }
        }

        /// <summary>
        /// An empty prefix list counts as a match for any name, so an empty preference means no
        /// filtering. For example, with prefixes {"P_", "DS_"}, "P_len" matches and "len" does not.
        /// </summary>
        bool IsNameAPrefixFilterMatch(string name, ICollection<string> prefixPreference)
        {
            if(prefixPreference.Count < 1)
            {
                return true;
            }

            // string.StartsWith(string) compares with the current culture and is case-sensitive
            // under the usual cultures, so "p_len" does not match "P_".
            if(prefixPreference.Any(prefix => name.StartsWith(prefix)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the PartTimestamp used by smart update from the component's bodies, meshes,
        /// beams, weld joints, named selections, part-specific parameters and shared-topology
        /// groups, plus the refresh id and render quality. Collapsed parts get their own nested
        /// timestamps, grouped on the component.
        /// </summary>
        void ProcessTimestamp(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;

            if(transferPartComponent == null)
            {
                return;
            }
            // Named selections and weld joints read below are only present if
            // ProcessNamedSelections and ProcessSpotWelds have already run for this component.
            var designBodies = transferPartComponent.StandardBodyChildren.Select(childBody => childBody.DesignBody).ToList();
            var meshBodies = transferPartComponent.MeshBodyChildren.Select(childBody => childBody.DesignMesh).ToList();

            var beamBodies = new Collection<IBeam>();
            foreach(IBeam beam in transferPartComponent.BeamBodyChildren.SelectMany(beamChild => beamChild.BeamBodies))
            {
                beamBodies.Add(beam);
            }

            HashSet<TransferShareTopologyGroupsInfo> shareTopologyGroupsInfo = new HashSet<TransferShareTopologyGroupsInfo>();
            // Collected into a HashSet, so the same shared-topology info referenced by several
            // bodies or beams appears once.
            shareTopologyGroupsInfo.AddRange(transferPartComponent.StandardBodyChildren.Where(bodyComponent => bodyComponent.ShareTopologyGroupsInfo != null).Select(bodyComponent => bodyComponent.ShareTopologyGroupsInfo));
            shareTopologyGroupsInfo.AddRange(transferPartComponent.BeamBodyChildren.Where(beamComponent => beamComponent.ShareTopologyGroupsInfo != null).Select(beamComponent => beamComponent.ShareTopologyGroupsInfo));

            Dictionary<string, ICollection<IDocObject>> namedSelections = new Dictionary<string, ICollection<IDocObject>>();
            // Selections with the same name are merged into one list of document objects, because
            // AppendDocObjectNamedSelection can hand this component several selections under one
            // group name.
            foreach(TransferNamedSelection transferNamedSelection in transferPartComponent.TransferNamedSelections)
            {
                ICollection<IDocObject> existingList;
                if(!namedSelections.TryGetValue(transferNamedSelection.Name, out existingList))
                {
                    existingList = new Collection<IDocObject>();
                    namedSelections.Add(transferNamedSelection.Name, existingList);
                }

                foreach(IDocObject item in transferNamedSelection.DocumentObjects)
                {
                    existingList.Add(item);
                }
            }

            // Takes every part-specific parameter collected so far in the whole run, not only
            // those of this part; the set can grow between components.
            var parameters = _transferComponentCollection.TransferParameters.Where(parameter => parameter.IsPartSpecificParameter).ToList();

            // The same id is used for the main timestamp and for every nested one below.
            uint id = _transferManager.AssyRefreshData.AssyRefreshIdTable.GetPartId(transferPartComponent);

            transferPartComponent.Timestamp = new PartTimestamp(transferPartComponent.Part, designBodies, meshBodies, beamBodies, transferPartComponent.WeldJoints, namedSelections, parameters, shareTopologyGroupsInfo, id, transferPartComponent.BeamBodyChildren.Count, _currentRenderQuality, transferPartComponent);

            // Nested timestamps are built from each collapsed part's raw bodies, meshes, beams and
            // joints, with no named selections or shared-topology info and with a null component.
            if(transferPartComponent.HasCollapsedParts)
            {
                List<PartTimestamp> nestedTimestamps = new List<PartTimestamp>();

                // The main part is also listed among the collapsed parts and is skipped, since it
                // already has the main timestamp.
                foreach(IPart part in transferPartComponent.CollapsedParts)
                {
                    if(part == transferPartComponent.Part)
                    {
                        continue;
                    }

                    var subParameters = _transferComponentCollection.TransferParameters.Where(parameter => parameter.IsPartSpecificParameter).ToList();
                    nestedTimestamps.Add(new PartTimestamp(part, part.Bodies, part.Meshes, part.Beams, part.SpotWeldJoints, new Dictionary<string, ICollection<IDocObject>>(), subParameters, new List<TransferShareTopologyGroupsInfo>(), id, part.Beams.Count, _currentRenderQuality, null));
                }

                transferPartComponent.AssignTimestampGroup(nestedTimestamps);
            }
        }

        /// <summary>
        /// Sets three flags. IsSmartUpdate copies the preference, and IsSelectedForUpdate is true
        /// when no selective ids are set or this part's id is among them. IsChanged is true only
        /// when the part is both selected and changed. It depends on the Timestamp set by
        /// ProcessTimestamp just before.
        /// </summary>
        void ProcessSmartUpdate(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            // With smart update off every part counts as changed, so the only remaining filter is
            // selection.
            transferPartComponent.IsSmartUpdate = _transferManager.Preferences.DoSmartUpdate;
            bool isChanged = !transferPartComponent.IsSmartUpdate;
            // An empty selective list means everything is selected; a non-empty list selects only
            // the parts whose refresh ids appear in it.
            transferPartComponent.IsSelectedForUpdate = _transferManager.SelectiveUpdatePartIds.Count == 0;
            if(_transferManager.SelectiveUpdatePartIds.Count > 0 && _transferManager.SelectiveUpdatePartIds.Contains(_transferManager.AssyRefreshData.AssyRefreshIdTable.GetPartId(transferPartComponent)))
            {
                transferPartComponent.IsSelectedForUpdate = true;
            }

            // Example: smart update on, no selective ids and no stored refresh data for the part
            // gives isChanged true. With selective ids set and no stored data, isChanged stays
            // false.
            if(!isChanged)
            {
                List<PartRefreshData> partRefreshDatas;
                if(_transferManager.AssyRefreshData.PartToRefreshData.TryGetValue(transferPartComponent.Part, out partRefreshDatas))
                {
                    // Parameter state is checked only when the timestamps match, because || stops
                    // at the first true.
                    isChanged = HasTimestampChanged(transferPartComponent, partRefreshDatas) || _transferManager.ParameterUpdateManager.EvaluateUpdateState(transferPartComponent.Part);
                }
                else if(_transferManager.SelectiveUpdatePartIds.Count == 0)
                {
                    isChanged = true;
                }
            }

            // Example: a changed part outside a non-empty selective list gets IsSelectedForUpdate
            // false and IsChanged false.
            transferPartComponent.IsChanged = isChanged && transferPartComponent.IsSelectedForUpdate;
        }

        /// <summary>
        /// Returns false as soon as any stored timestamp equals the current one. It returns true
        /// for a stored "0" reached before any match, on the first entry that fails to deserialise
        /// (with a warning), or when no entry matches. An empty list returns true.
        /// </summary>
        private bool HasTimestampChanged(TransferPartComponent component, List<PartRefreshData> partRefreshDatas)
        {
            foreach(PartRefreshData refreshData in partRefreshDatas)
            {
                // A stored value of "0" ends the search as changed without deserialising, even
                // when a later entry would have matched.
                if(refreshData.Timestamp == "0")
                {
                    return true;
                }

                try
                {
                    PartTimestamp refreshTime = OblaLio.SerializeAsString<PartTimestamp>.Deserialize(refreshData.Timestamp);
                    // Comparison uses PartTimestamp.Equals against the timestamp just built by
                    // ProcessTimestamp.
                    if(refreshTime.Equals(component.Timestamp))
                    {
                        return false;
                    }
                }
                catch(Exception)
                {
                    // A failed deserialisation is reported and treated as changed, so the part is
                    // updated rather than skipped.
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.SmartUpdateFailure, component.Name));
                    return true;
                }
            }

            // Reached only when every stored timestamp was read and none matched.
            return true;
        }

        #region Named Selections
        /// <summary>
        /// Attaches to a part component every cached named selection keyed by its part, its bodies
        /// and beams, and its collapsed parts' objects. Entries are drained from the cache as they
        /// are found, so each selection goes to the first component that asks for it.
        /// </summary>
        void ProcessNamedSelections(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            // Once the cache is empty, for example when named selections are disabled or every
            // entry was drained, the step returns at once.
            if(transferPartComponent == null || _partToNameToTransferNamedSelections.IsEmpty())
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            var nameToTransferNamedSelection = new Dictionary<string, ICollection<TransferNamedSelection>>();
            AppendPartAndChildrenNamedSelection(transferPartComponent, nameToTransferNamedSelection);

            if(nameToTransferNamedSelection.IsEmpty())
            {
                return;
            }

            foreach(var pair in nameToTransferNamedSelection)
            {
                transferPartComponent.TransferNamedSelections.AddRange(pair.Value);
            }
        }

        /// <summary>
        /// Gathers, by group name, the selections for the part, for each child's document object,
        /// and for the bodies and beams of collapsed parts. Beam children are looked up per beam,
        /// and disjoint standard and mesh bodies go through the disjoint variant, which can leave
        /// entries in the cache. Collapsed parts are not visited for components related to a
        /// concept part.
        /// </summary>
        void AppendPartAndChildrenNamedSelection(TransferPartComponent partComponent, Dictionary<string, ICollection<TransferNamedSelection>> nameToTransferNamedSelectons)
        {
            AppendDocObjectNamedSelection(partComponent.Part, nameToTransferNamedSelectons);

            foreach(ITransferComponent transferChildComponent in partComponent.ChildComponents)
            {
                TransferBeamBodyComponent transferBeamBodyComponent = transferChildComponent as TransferBeamBodyComponent;
                TransferStandardBodyComponent transferStandardBodyComponent = transferChildComponent as TransferStandardBodyComponent;
                TransferMeshBodyComponent transferMeshBodyComponent = transferChildComponent as TransferMeshBodyComponent;
                if(transferBeamBodyComponent != null)
                {
                    foreach(IBeam beamChild in transferBeamBodyComponent.BeamBodies)
                    {
                        AppendDocObjectNamedSelection(beamChild, nameToTransferNamedSelectons);
                    }
                    continue;
                }
                else if(transferStandardBodyComponent != null && transferStandardBodyComponent.IsDisjointBody)
                {
                    // Whether the owning component is an explode component changes which
                    // disjoint-body entries are left behind for later lookups.
                    bool doesExplode = partComponent is TransferExplodeComponent;
                    AppendDisjointDocObjectNamedSelection(transferChildComponent.DocObject, nameToTransferNamedSelectons, doesExplode);
                    continue;
                }
                else if(transferMeshBodyComponent != null && transferMeshBodyComponent.IsDisjointBody)
                {
                    bool doesExplode = partComponent is TransferExplodeComponent;
                    AppendDisjointDocObjectNamedSelection(transferChildComponent.DocObject, nameToTransferNamedSelectons, doesExplode);
                    continue;
                }

                AppendDocObjectNamedSelection(transferChildComponent.DocObject, nameToTransferNamedSelectons);
            }

            // Components related to a concept part stop after their own children, so entries keyed
            // by objects in their collapsed parts remain in the cache.
            if(partComponent.IsRelatedToConceptPart)
            {
                return;
            }

            // Collapsed parts are looked up with the IPart overload, which checks the part itself,
            // its bodies and its beams, not the component's children.
            foreach(IPart childPart in partComponent.CollapsedParts)
            {
                AppendPartAndChildrenNamedSelection(childPart, nameToTransferNamedSelectons);
            }
        }

        /// <summary>
        /// Checks the part and each of its direct bodies and beams; meshes and curves of the part
        /// are not looked up here.
        /// </summary>
        void AppendPartAndChildrenNamedSelection(IPart part, Dictionary<string, ICollection<TransferNamedSelection>> nameToTransferNamedSelectons)
        {
            AppendDocObjectNamedSelection(part, nameToTransferNamedSelectons);

            foreach(IDesignBody child in part.Bodies)
            {
                AppendDocObjectNamedSelection(child, nameToTransferNamedSelectons);
            }

            foreach(IBeam child in part.Beams)
            {
                AppendDocObjectNamedSelection(child, nameToTransferNamedSelectons);
            }
        }

        /// <summary>
        /// Moves every selection keyed by the object into the result by name and then clears the
        /// entry, so a second call with the same key finds nothing. When the object is a body with
        /// no entry of its own, any entries under its master are turned into warnings and cleared
        /// instead of being attached.
        /// </summary>
        void AppendDocObjectNamedSelection(IDocObject docObject, Dictionary<string, ICollection<TransferNamedSelection>> nameToTransferNamedSelectons)
        {
            Dictionary<string, TransferNamedSelection> transferNamedSelections;
            _partToNameToTransferNamedSelections.TryGetValue(docObject, out transferNamedSelections);
            if(transferNamedSelections != null && !transferNamedSelections.IsEmpty())
            {
                foreach(var pair in transferNamedSelections)
                {
                    ICollection<TransferNamedSelection> value;
                    if(!nameToTransferNamedSelectons.TryGetValue(pair.Key, out value))
                    {
                        value = new Collection<TransferNamedSelection>();
                        nameToTransferNamedSelectons.Add(pair.Key, value);
                    }
                    value.Add(pair.Value);
                }

                // Clearing the inner dictionary rather than removing the key leaves an empty entry
                // behind, so _partToNameToTransferNamedSelections.IsEmpty in
                // ProcessNamedSelections still reports false afterwards.
                transferNamedSelections.Clear();
            }
            else if((docObject as IDesignBody) != null)
            {
                // Entries keyed by the master body and never claimed through an occurrence are
                // reported once each per group name and then dropped.
                DesignBody master = ((IDesignBody)docObject).Master;
                _partToNameToTransferNamedSelections.TryGetValue(master, out transferNamedSelections);
                if(transferNamedSelections != null && !transferNamedSelections.IsEmpty())
                {
                    foreach(var pair in transferNamedSelections)
                    {
                        _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.InvalidNamedSelection, pair.Key));
                    }

                    transferNamedSelections.Clear();
                }
            }
        }

        /// <summary>
        /// Like AppendDocObjectNamedSelection, but only some entries are removed afterwards. Every
        /// selection is added to the result. A selection is removed only when the owning component
        /// is not exploded and none of its members is a mesh or body, so selections on whole bodies
        /// or meshes stay for the next lookup with the same key.
        /// </summary>
        void AppendDisjointDocObjectNamedSelection(IDocObject docObject, Dictionary<string, ICollection<TransferNamedSelection>> nameToTransferNamedSelectons, bool exploded)
        {
            bool shouldProcessNamedSelection = true;
            List<string> processedNamedSelections = new List<string>();
            Dictionary<string, TransferNamedSelection> transferNamedSelections;
            _partToNameToTransferNamedSelections.TryGetValue(docObject, out transferNamedSelections);
            if(transferNamedSelections != null && !transferNamedSelections.IsEmpty())
            {
                foreach(var pair in transferNamedSelections)
                {
                    ICollection<TransferNamedSelection> value;
                    foreach(IDocObject namedSelection in pair.Value.DocumentObjects)
                    {
                        // Exploded components also keep selections with mesh topology or mesh
                        // region members; non-exploded ones keep only those with mesh or body
                        // members.
                        if(namedSelection is IDesignMesh ||
                            namedSelection is IDesignBody ||
                            (exploded && (namedSelection is IDesignMeshTopology || namedSelection is IDesignMeshRegion)))
                        {
                            shouldProcessNamedSelection = false;
                            break;
                        }
                    }

                    // Since this also requires !exploded, nothing is ever removed for an explode
                    // component, and the flag only matters in the non-exploded case.
                    if(shouldProcessNamedSelection && !exploded)
                    {
                        processedNamedSelections.Add(pair.Key);
                    }

                    if(!nameToTransferNamedSelectons.TryGetValue(pair.Key, out value))
                    {
                        value = new Collection<TransferNamedSelection>();
                        nameToTransferNamedSelectons.Add(pair.Key, value);
                    }
                    // The flag is reset after each selection so one kept entry does not affect the
                    // decision for the next.
                    value.Add(pair.Value);
                    shouldProcessNamedSelection = true;
                }

                // Removal is done after the loop because removing keys while enumerating the same
                // dictionary would throw.
                foreach(string namedSelectionName in processedNamedSelections)
                {
                    transferNamedSelections.Remove(namedSelectionName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds a material definition for every child with a valid material and records the names
        /// of invalid ones. Valid definitions are added once per child here, without a check for
        /// duplicates.
        /// </summary>
        void ProcessMaterialDefinition(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach(ITransferComponent transferChildComponent in transferPartComponent.ChildComponents)
            {
                TransferComponent transferComponent2 = transferChildComponent as TransferComponent;

                // Invalid materials are only collected here and reported once at the end. A name
                // is kept only once.
                if(transferComponent2?.TransferMaterial != null)
                {
                    if(transferComponent2.TransferMaterial.IsValid)
                    {
                        _transferComponentCollection.TransferMaterialDefinitions.Add(new TransferMaterialDefinition(transferComponent2.TransferMaterial));
                    }
                    else
                    {
                        _invalidTransferMaterials.AddUnique(transferComponent2.TransferMaterial.DocumentMaterialName);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches each weld point to the standard body component that owns its face and stores
        /// the contributing joints on the part component. Weld points on faces with no matching
        /// body component are dropped.
        /// </summary>
        void ProcessSpotWelds(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            IList<WeldPoint> weldPoints;
            ICollection<ISpotWeldJoint> spotWeldJoints;

            // Returns weld points sorted, merged and, for shared parts, filtered, along with the
            // joints that contributed at least one point.
            GetAllWeldPoints(transferComponent, out weldPoints, out spotWeldJoints);

            foreach(WeldPoint weldPoint in weldPoints)
            {
                IDesignFace face = weldPoint.Face;
                if(face != null)
                {
                    // Weld points without a face are skipped, as are faces whose owning body is
                    // not a child of this component.
                    TransferStandardBodyComponent transferBodyComponent = transferPartComponent.GetParentStandardBodyComponent(face);
                    if(transferBodyComponent != null)
                    {
                        transferBodyComponent.SpotWelds.Add(new TransferSpotWeld(weldPoint));
                    }
                }
            }

            // Joints are stored even when none of their points found a body component;
            // ProcessTimestamp later reads this collection.
            transferPartComponent.WeldJoints = spotWeldJoints;
        }

        /// <summary>
        /// Collects the bodies of the component and its collapsed parts, then walks from the
        /// component's part up through GetAncestor&lt;IPart&gt; gathering spot weld joints at each
        /// level. Only weld points whose face belongs to one of those bodies are kept. Each point
        /// gets ids pairing it with its neighbours in the same spot weld, and coincident points are
        /// merged after sorting.
        /// </summary>
        void GetAllWeldPoints(ITransferComponent transferComponent, out IList<WeldPoint> locations, out ICollection<ISpotWeldJoint> joints)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            IPart part = transferPartComponent.Part;

            LazyList<WeldPoint> tempLocations = new LazyList<WeldPoint>();

            List<ISpotWeldJoint> tempSpotWelds = new List<ISpotWeldJoint>();

            List<IDesignBody> designBodies = new List<IDesignBody>();
            joints = new List<ISpotWeldJoint>();

            // Collapsed parts contribute bodies and, at the first level only, their joints;
            // tempSpotWelds is cleared at the end of each level.
            if(transferPartComponent.HasCollapsedParts)
            {
                foreach(var collapsedPart in transferPartComponent.CollapsedParts)
                {
                    foreach(IDesignBody body in collapsedPart.Bodies)
                    {
                        designBodies.Add(body);
                    }

                    foreach(ISpotWeldJoint jopint in collapsedPart.SpotWeldJoints)
                    {
                        tempSpotWelds.Add(jopint);
                    }
                }
            }

            foreach(ITransferComponent transferChildComponent in transferPartComponent.ChildComponents)
            {
                TransferStandardBodyComponent transferBodyComponent = transferChildComponent as TransferStandardBodyComponent;
                if(transferBodyComponent != null)
                {
                    designBodies.Add(transferBodyComponent.DesignBody);
                }
            }

            // With no bodies there is nothing for a weld point to land on, so empty results are
            // returned without walking the ancestors.
            designBodies = designBodies.Distinct().ToList();
            if(designBodies.Count == 0)
            {
                locations = EmptyList<WeldPoint>.Default;
                joints = EmptyCollection<ISpotWeldJoint>.Default;
                return;
            }

            // Joints are searched at the component's own part level and at every ancestor level,
            // because a joint defined higher in the assembly can still weld faces of bodies owned
            // here.
            while(part != null)
            {
                tempSpotWelds.AddRange(part.SpotWeldJoints);
                // Distinct removes a joint listed both by a collapsed part and by the part itself,
                // so it is not processed twice at the first level.
                tempSpotWelds = tempSpotWelds.Distinct().ToList();

                foreach(ISpotWeldJoint tempSpotWeldJoint in tempSpotWelds)
                {
                    if(tempSpotWeldJoint.IsSuppressed)
                    {
                        continue;
                    }

                    LazyList<WeldPoint> tempSpotWeldLocations = new LazyList<WeldPoint>();
                    ushort jointId = 0;
                    ushort pointId = 0;

                    // This can fail with certain name invariants
                    try
                    {
                        // A joint whose DesignFaces is empty, or whose faces cannot be read
                        // without an exception, is skipped without any warning.
                        if(tempSpotWeldJoint.DesignFaces.Count == 0)
                        {
                            continue;
                        }
                    }
                #region Deal with name invariants exception
                    catch(Exception)
                    {
                        continue;
                    }
                    #endregion

                    foreach(SpotWeld spotWeld in tempSpotWeldJoint.SpotWelds)
                    {
                        IDictionary<IDesignFace, SurfaceEvaluation> weldPoints = spotWeld.WeldPoints;

                        // A spot weld with any point on a suppressed body is dropped whole, so its
                        // other points get no ids either.
                        if(IsValidSpotWeld(spotWeld))
                        {
                            int count = weldPoints.Count;
                            int index = -1;

                            foreach(var item in weldPoints)
                            {
                                // pointId counts every point of every valid spot weld in this
                                // joint, including points skipped below, so ids stay stable no
                                // matter which bodies this component owns.
                                pointId++;
                                index++;

                                var face = item.Key;
                                // Points on faces of bodies this component does not own are
                                // skipped, but they have already advanced pointId.
                                if(!designBodies.Contains(face.Parent))
                                {
                                    continue;
                                }

                                Point point = item.Value.Point;

                                WeldPoint weldPoint = new WeldPoint(face, point, weldPoints);

                                // The joint's refresh id is fetched only once it has a kept point;
                                // a joint with no kept points never asks the id table.
                                if(jointId == 0)
                                {
                                    jointId = _transferManager.AssyRefreshData.AssyRefreshIdTable.GetJointId(tempSpotWeldJoint);
                                }

                                if(index > 0)
                                {
                                    // The high 16 bits hold the joint id and the low 16 bits the
                                    // point counter. A point shares one id with its predecessor
                                    // and one with its successor within the spot weld. Example
                                    // with jointId 3 and a two-point weld: point 1 gets (3<<16)+1
                                    // = 196609 as its successor id, and point 2 gets the same
                                    // 196609 as its predecessor id. A following weld with points 3
                                    // and 4 shares (3<<16)+3.
                                    uint id = (((uint)jointId) << 16) + (((uint)pointId) - 1);
                                    weldPoint.AddId(id);
                                }
                                if(index < count - 1)
                                {
                                    uint id = (((uint)jointId) << 16) + ((uint)pointId);
                                    weldPoint.AddId(id);
                                }

                                tempSpotWeldLocations.Add(weldPoint);
                            }
                        }
                    }

                    if(tempSpotWeldLocations.Count > 0)
                    {
                        tempLocations.AddRange(tempSpotWeldLocations);
                        joints.Add(tempSpotWeldJoint);
                    }
                }
                
                // Clearing here means collapsed-part joints are taken only at the first level;
                // each ancestor level then adds only its own joints.
                tempSpotWelds.Clear();
                part = part.GetAncestor<IPart>();
            }

            locations = new List<WeldPoint>(tempLocations.Count);
            if(tempLocations.Count > 0)
            {
                // Points on different bodies are ordered by body update state; points on the same
                // body are ordered by position within a tolerance of 1e-13. This places equal
                // points next to each other for the merge below.
                tempLocations.Sort((a, b) =>
                {
                    if(a == b)
                    {
                        return 0;
                    }

                    DesignBody aBody = a.Face.Master.Parent;
                    DesignBody bBody = b.Face.Master.Parent;
                    if(aBody != bBody)
                    {
                        return UpdateStateHelper.Compare(aBody.UpdateState, bBody.UpdateState);
                    }

                    return PointHelper.Compare(a.Point, b.Point, 1e-13);
                });

                // Each point is compared with the result of GetTail on the kept list. An equal
                // point is not added; its ids are added to the kept point, so a location shared by
                // two welds ends up as one point carrying both welds' ids.
                foreach(WeldPoint location in tempLocations)
                {
                    if(locations.Count > 0)
                    {
                        WeldPoint prevWeldPoint = locations.GetTail<WeldPoint>();
                        if(location.Equals(prevWeldPoint))
                        {
                            foreach(uint id in location.Ids)
                            {
                                prevWeldPoint.AddId(id);
                            }
                            continue;
                        }
                    }

                    locations.Add(location);
                }
            }

            // Shared part components are given a further filter that drops points coinciding with
            // another point.
            if(transferComponent is TransferSharedPartComponent)
            {
                locations = FilterWeldPointsFromSharedTopology(locations);
            }
        }

        /// <summary>
        /// Keeps only points whose position no other point in the list shares. Example with A and B
        /// at one position and C elsewhere: A finds B, removes B from weldPoints and is not kept.
        /// B, still in the outer sequence, finds A, removes it and is not kept. C is kept. With
        /// three coincident points A, B and C, the removals leave C alone in weldPoints, and C is
        /// kept.
        /// </summary>
        static IList<WeldPoint> FilterWeldPointsFromSharedTopology(IList<WeldPoint> weldPoints)
        {
            List<WeldPoint> weldPointLocations = new List<WeldPoint>();

            foreach(WeldPoint wp1 in weldPoints.Copy<WeldPoint>())
            {
                bool antipodalPointFound = false;
                foreach(WeldPoint wp2 in weldPoints)
                {
                    if(wp1 == wp2)
                    {
                        continue;
                    }

                    // Positions are compared with Point.Equals; Remove changes weldPoints itself
                    // while the outer loop enumerates the result of Copy.
                    if(wp1.Point.Equals(wp2.Point))
                    {
                        weldPoints.Remove(wp2);
                        antipodalPointFound = true;
                        break;
                    }
                }

                // A point is kept only when no other point in the list, as it stands at that
                // moment, shares its position.
                if(!antipodalPointFound)
                {
                    weldPointLocations.Add(wp1);
                }
            }
            return weldPointLocations;
        }

        /// <summary>
        /// Returns false as soon as any weld point lies on a face whose parent is suppressed; a
        /// spot weld with no weld points counts as valid.
        /// </summary>
        bool IsValidSpotWeld(SpotWeld spotWeld)
        {
            foreach(var item in spotWeld.WeldPoints)
            {
                if(((IHasSuppressState)item.Key.Parent).IsSuppressed)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Attaches each not-suppressed point curve of the associated parts, as a pinned point, to
        /// the first standard body component with a face containing it, or failing that to the
        /// first beam component whose beam contains it. Matched curves are removed from the
        /// per-part cache, so another component sharing the part cannot pin them again.
        /// </summary>
        void ProcessPinnedPoint(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach(IPart part in transferPartComponent.AllAssociatedParts)
            {
                ICollection<KeyValuePair<IDesignCurve, PointCurve>> designCurveToPointCurves;
                // The cache is filled on first sight of a part, then shrinks as curves are
                // matched; parts with no point curves cache an empty list and are skipped quickly
                // afterwards.
                if(!_chachedPartToPairCurveToPoint.TryGetValue(part, out designCurveToPointCurves))
                {
                    designCurveToPointCurves = new List<KeyValuePair<IDesignCurve, PointCurve>>();
                    foreach(IDesignCurve designCurve in part.Curves)
                    {
                        PointCurve pointCurve = designCurve.Shape.GetGeometry<PointCurve>();
                        if(pointCurve == null || designCurve.IsSuppressed)
                        {
                            continue;
                        }

                        designCurveToPointCurves.Add(new KeyValuePair<IDesignCurve, PointCurve>(designCurve, pointCurve));
                    }

                    _chachedPartToPairCurveToPoint.Add(part, designCurveToPointCurves);
                }

                // A part whose point curves have all been matched earlier is skipped here, before
                // its bodies and beams are scanned.
                if(designCurveToPointCurves.Count == 0)
                {
                    continue;
                }

                // With neither beams nor bodies nothing can host a pinned point, and the curves
                // stay cached for another component.
                if(part.Beams.Count == 0 && part.Bodies.Count == 0)
                {
                    continue;
                }

                var designBodyToTransferStandardBodyComponent = new List<KeyValuePair<IDesignBody, TransferStandardBodyComponent>>();
                var beamToTransferComponent = new List<KeyValuePair<IBeam, TransferBeamBodyComponent>>();
                var designCurveToPointCurveToRemove = new List<KeyValuePair<IDesignCurve, PointCurve>>();

                foreach(IDesignBody body in part.Bodies)
                {
                    TransferStandardBodyComponent transferBodyComponent = transferPartComponent.GetParentStandardBodyComponent(body);
                    if(transferBodyComponent != null)
                    {
                        designBodyToTransferStandardBodyComponent.Add(new KeyValuePair<IDesignBody, TransferStandardBodyComponent>(body, transferBodyComponent));
                    }
                }

                foreach(IBeam beam in part.Beams)
                {
                    TransferBeamBodyComponent beamBodyComponent = transferPartComponent.GetParentBeamBodyComponent(beam);
                    if(beamBodyComponent != null)
                    {
                        beamToTransferComponent.Add(new KeyValuePair<IBeam, TransferBeamBodyComponent>(beam, beamBodyComponent));
                    }
                }

                #region Check which body contains current Pinned Point
                // Bodies are searched first, so a point lying on both a body face and a beam is
                // pinned to the body.
                foreach(KeyValuePair<IDesignCurve, PointCurve> map in designCurveToPointCurves)
                {
                    Point position = map.Value.Position;
                    IDesignCurve designCurve = map.Key;

                    bool isFound = false;
                    foreach(KeyValuePair<IDesignBody, TransferStandardBodyComponent> item in designBodyToTransferStandardBodyComponent)
                    {
                        IDesignBody body = item.Key;
                        TransferStandardBodyComponent transferBodyComponent = item.Value;

                        foreach(IDesignFace face in body.Faces)
                        {
                            // The face must contain the point and must map back to this same body
                            // component; the first such face wins, and the point is pinned once.
                            if(face.Shape.ContainsPoint(position) && transferPartComponent.GetParentStandardBodyComponent(face) == transferBodyComponent)
                            {
                                transferBodyComponent.PinnedPoints.Add(new TransferPinnedPoint(designCurve, face, position));
                                isFound = true;
                                designCurveToPointCurveToRemove.Add(map);
                                break;
                            }
                        }

                        if(isFound)
                        {
                            break;
                        }
                    }

                    // Only points not found on any body face are tested against beams; the first
                    // beam whose shape contains the point takes it.
                    if(!isFound)
                    {
                        foreach(var item in beamToTransferComponent)
                        {
                            var beam = item.Key;
                            var beamBodyComponent = item.Value;

                            if(beam.Shape.ContainsPoint(position))
                            {
                                beamBodyComponent.PinnedPoints.Add(new TransferPinnedPoint(designCurve, beam, position));
                                designCurveToPointCurveToRemove.Add(map);
                                break;
                            }
                        }
                    }
                }
                #endregion 

                // Matched pairs are removed after the loop, since removing from the list while
                // enumerating it would throw; unmatched curves stay for later components.
                foreach(KeyValuePair<IDesignCurve, PointCurve> pair in designCurveToPointCurveToRemove)
                {
                    designCurveToPointCurves.Remove(pair);
                }

                _chachedPartToPairCurveToPoint[part] = designCurveToPointCurves;
            }
        }

        /// <summary>
        /// Adds work points to part components (when their weight class supports supplemental data)
        /// and to assembly components, only when the preference enables them. Assembly work points
        /// are later copied into the collection by ApplyFlattenAssemblyPreference when flattening
        /// drops the assembly.
        /// </summary>
        void ProcessWorkPoints(ITransferComponent transferComponent)
        {
            if(!Preferences.ImportWorkPoints)
            {
                return;
            }

            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent != null)
            {
                if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
                {
                    return;
                }

                transferPartComponent.WorkPoints.AddRange(ProcessWorkPoints(transferPartComponent.Part));
            }

            TransferAssemblyComponent transferAssemblyComponent = transferComponent as TransferAssemblyComponent;
            if(transferAssemblyComponent != null)
            {
                transferAssemblyComponent.WorkPoints.AddRange(ProcessWorkPoints(transferAssemblyComponent.Part));
            }
        }

        /// <summary>
        /// Returns one work point per not-suppressed point curve of the part's master, named
        /// "WorkPoint:" plus the curve name made unique, with coordinates mapped through the
        /// inverse of TransformToMaster. Master curves with point geometry are cached per part.
        /// </summary>
        List<TransferWorkPoint> ProcessWorkPoints(IPart part)
        {
            List<TransferWorkPoint> workPoints = new List<TransferWorkPoint>();
            List<DesignCurve> designCurves = new List<DesignCurve>();
            // The cache key is the part occurrence, so two occurrences of one master scan the
            // master curves separately but each only once.
            if(_storedDesignCurves.ContainsKey(part))
            {
                designCurves = _storedDesignCurves[part];
            }
            else
            {
                designCurves = part.Master.Curves
                    .Where(c => c.Shape.GetGeometry<PointCurve>() != null)
                    .ToList();

                _storedDesignCurves.Add(part, designCurves);
            }

            // TransformToMaster maps this occurrence into master space, so its inverse takes
            // master-space positions to the occurrence's own frame.
            Matrix transMat = part.TransformToMaster.Inverse;
            foreach(var designCurve in designCurves)
            {
                PointCurve pointCurve = designCurve.Shape.GetGeometry<PointCurve>();
                if(pointCurve == null)
                {
                    continue;
                }

                string name = "WorkPoint:" + designCurve.Name;

                // A unique name is taken even for curves whose occurrence is suppressed, so
                // skipped curves still use up names in the shared generator.
                name = UniqueNameGenerator.GetUniqueName(name);
                if(!designCurve.GetOccurrence(part).IsSuppressed)
                {
                    Point pnt = transMat * pointCurve.Position;

                    var doubleCollPoint = new AnsDoubleColl();
                    doubleCollPoint.Add(pnt.X);
                    doubleCollPoint.Add(pnt.Y);
                    doubleCollPoint.Add(pnt.Z);

                    workPoints.Add(new TransferWorkPoint(designCurve, name, doubleCollPoint));
                }
            }

            return workPoints;
        }

        /// <summary>
        /// Adds pinned, not-suppressed datum points of every associated part to the standard body
        /// component that owns the face or edge they depend on. Edges are attached through their
        /// first face, and each determinant that resolves to a body component adds its own entry.
        /// </summary>
        void ProcessDatumPoints(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach(IPart part in transferPartComponent.AllAssociatedParts)
            {
                foreach(IDatumPoint datumPoint in part.DatumPoints)
                {
                    if(datumPoint.IsSuppressed || !datumPoint.Pinned)
                    {
                        continue;
                    }

                    foreach(IDocObject determinant in datumPoint.Determinants)
                    {
                        // A determinant that is neither a face nor an edge, or whose face or edge
                        // maps to no body component, adds nothing.
                        if(determinant is IDesignFace)
                        {
                            IDesignFace designFace = determinant as IDesignFace;
                            TransferStandardBodyComponent bodyComp = transferPartComponent.GetParentStandardBodyComponent(designFace);
                            if(bodyComp != null)
                            {
                                bodyComp.DatumPoints.Add(new TransferPinnedPoint(datumPoint, designFace));
                            }
                        }
                        else if(determinant is IDesignEdge)
                        {
                            IDesignEdge designEdge = determinant as IDesignEdge;
                            TransferStandardBodyComponent bodyComp = transferPartComponent.GetParentStandardBodyComponent(designEdge);
                            // Edges with no faces are skipped, because the pinned point must be
                            // tied to a face.
                            if(bodyComp != null && designEdge.Faces.Count > 0)
                            {
                                bodyComp.DatumPoints.Add(new TransferPinnedPoint(datumPoint, designEdge.Faces.FirstOrDefault()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one cross-section definition per distinct profile of the component's beams. An
        /// equal definition already in the collection is reused. A different definition with a
        /// clashing profile name is renamed through the unique name generator, with a warning,
        /// before it is added.
        /// </summary>
        void ProcessCrossSectionDefiniton(ITransferComponent transferComponent)
        {
            TransferPartComponent transferPartComponent = transferComponent as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!transferPartComponent.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach(var beamBodyComponent in transferPartComponent.BeamBodyChildren)
            {
                if(beamBodyComponent?.CrossSection == null)
                {
                    continue;
                }

                TransferCrossSectionDefinition potentialCrossSection = new TransferCrossSectionDefinition(beamBodyComponent.CrossSection);
                bool foundTheSame = false;

                // The scan continues after a rename, so the renamed definition is also compared
                // with the remaining entries and can still match one exactly.
                foreach(TransferCrossSectionDefinition existingCS in _transferComponentCollection.TransferCrossSectionDefinitions)
                {
                    if(potentialCrossSection.Equals(existingCS))
                    {
                        foundTheSame = true;
                        break;
                    }

                    // The existing name is passed to the generator first and the result is
                    // discarded, so the generator knows that name before a new one is made for
                    // this definition.
                    if(potentialCrossSection.IsNonUniqueDefinition(existingCS))
                    {
                        UniqueNameGenerator.GetUniqueName(existingCS.ProfileName);
                        _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.IdenticalCrossSectionNamesWarning, potentialCrossSection.ProfileName));
                        string updatedName = UniqueNameGenerator.GetUniqueName(potentialCrossSection.ProfileName);
                        potentialCrossSection.SetUniqueCrossSectionName(updatedName);
                    }
                }

                // When an equal definition already exists, the renamed or original candidate is
                // dropped and nothing is added.
                if(!foundTheSame)
                {
                    _transferComponentCollection.TransferCrossSectionDefinitions.Add(potentialCrossSection);
                }
            }
        }

        /// <summary>
        /// Adds each coordinate system of the part master as seen from this occurrence, skipping
        /// null occurrences, read-only ones and any whose moniker is already collected. A unique
        /// name is taken before the prefix filter and suppression check, and entries that pass are
        /// stored with a "CoordinateSystem:" prefix. Unlike the other steps, this checks the weight
        /// class on the preferences, not on the component.
        /// </summary>
        void ProcessCoordinateSystems(ITransferComponent rootPart)
        {
            TransferPartComponent transferPartComponent = rootPart as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!Preferences.ImportCoordinateSys)
            {
                return;
            }

            if(!Preferences.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach(CoordinateSystem coordinateSys in transferPartComponent.PartMaster.CoordinateSystems)
            {
                ICoordinateSystem coordSysOcc = coordinateSys.GetOccurrence(transferPartComponent.Part);

                // The moniker check makes every coordinate system appear once in the collection,
                // even when several components reach the same occurrence.
                if(coordSysOcc == null || coordSysOcc.IsReadOnly || _transferComponentCollection.TransferCoordinateSystems.Exists(
                    delegate(TransferCoordinateSystem cs)
                    {
                        return (cs.CoordinateSystem.Moniker == coordSysOcc.Moniker);
                    }))
                {
                    continue;
                }

                // The unique name is taken before filtering, so filtered or suppressed coordinate
                // systems still use up names, and the prefix filter is tested against the unique
                // name rather than the original.
                string csName = UniqueNameGenerator.GetUniqueName(coordinateSys.Name);

                // Suppression is read through IHasSuppressState on the occurrence, so a coordinate
                // system suppressed only in this occurrence is skipped.
                if(IsNameAPrefixFilterMatch(csName, Preferences.CoordinateSystemPrefixes) && !((IHasSuppressState)coordSysOcc).IsSuppressed)
                {
                    string name = "CoordinateSystem:" + csName;
                    _transferComponentCollection.TransferCoordinateSystems.Add(new TransferCoordinateSystem(name, coordinateSys, transferPartComponent));
                }
            }
        }

        /// <summary>
        /// Adds each reference datum plane of the part master as seen from this occurrence, once
        /// per moniker, under a unique name. Suppressed occurrences are skipped, and unlike
        /// coordinate systems no prefix filter applies.
        /// </summary>
        void ProcessPlanes(ITransferComponent rootPart)
        {
            TransferPartComponent transferPartComponent = rootPart as TransferPartComponent;
            if(transferPartComponent == null)
            {
                return;
            }

            if(!Preferences.IsSupplementalDataSupportedWeightClass)
            {
                return;
            }

            foreach(DatumPlane datumPlane in transferPartComponent.PartMaster.DatumPlanes)
            {
                // Only planes marked as reference are considered; all other datum planes are
                // ignored.
                if(datumPlane.IsReference)
                {
                    IDatumPlane planeOcc = datumPlane.GetOccurrence(transferPartComponent.Part);
                    if(planeOcc == null || _transferComponentCollection.TransferPlanes.Exists(
                        delegate(TransferPlane p)
                        {
                            return (p.Plane.Moniker == planeOcc.Moniker);
                        }))
                    {
                        continue;
                    }

                    string name = UniqueNameGenerator.GetUniqueName(datumPlane.Name);

                    // As with coordinate systems, the unique name is taken before the suppression
                    // check, so suppressed planes still use up names.
                    if(!((IHasSuppressState)planeOcc).IsSuppressed)
                    {
                        _transferComponentCollection.TransferPlanes.Add(new TransferPlane(name, datumPlane, transferPartComponent));
                    }
                }
            }
        }
    #endregion
}
}
