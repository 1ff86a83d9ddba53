/*
 * Builds a part-manager assembly tree from a collection of transfer components and fills it with
 * geometry, attributes, parameters and reference data. Transfer is the entry point and must run
 * first: it checks the input, marks instance groups as changed, writes root-level material and
 * cross-section definitions, and then walks the component tree recursively, creating an assembly
 * per assembly component and a part per part component. Per-master trackers and an attribute cache
 * keyed by part master let later instances reuse the body cells, BRep creator and attribute data
 * of the first created copy instead of rebuilding them. Coordinate systems, planes, work points,
 * additive supports and the serialized refresh key go onto the root assembly after all parts
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using SyreNor.BRep;
using SyreNor.Progress;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace SyreNor.Transfer
{
    /// <summary>
    /// Holds its state across one Transfer call: the root assembly, the component collection, the
    /// trackers and caches all fill up as parts are processed, so the order in which parts are
    /// visited decides which one becomes the master copy for its instances.
    /// </summary>
    internal class AssemblyTransferer
    {
        #region Private Members

        /// <summary>
        /// Supplies the part manager, preferences, progress monitor, plug-in messaging and
        /// refresh-id data that every step below reads.
        /// </summary>
        private TransferManager _transferManager;
        /// <summary>
        /// Set from the root component's name in Transfer; it names the root assembly and is
        /// written as the CAD file of each changed part when it is not null or empty.
        /// </summary>
        private string _cadFilePath;
        private TransferComponentCollection _transferComponentCollection;
        /// <summary>
        /// Created in Transfer before any component is processed; material and cross-section checks
        /// query its attributes by name, so it must exist first.
        /// </summary>
        private IPmAssembly _rootAssembly;
        /// <summary>
        /// Latches to true once any part is a smart update that was not changed, and never resets
        /// within a transfer; Transfer then posts a single warning at the end.
        /// </summary>
        private bool _smartUpdateNotUpdatedWarning;

        /// <summary>
        /// Maps a part master to the attribute list built while its bodies were created. Valid
        /// instances of the same master receive the same list, so a later instance whose bodies are
        /// skipped still gets the body attributes collected for the first one.
        /// </summary>
        private readonly Dictionary<IPart, List<AttributeData>> _attributeCache = new Dictionary<IPart, List<AttributeData>>();
        /// <summary>
        /// Each tracker records the body cell created for a body master, so a repeated master is
        /// skipped and its topology id is looked up instead; tracker 36 records the created part
        /// and its BRep creator per part master.
        /// </summary>
        private CreatedBRepTracker _createdBRepTracker;
        private CreatedMeshTracker _createdMeshTracker;
        private CreatedBeamTracker _createdBeamTracker;
        private CreatedPartTracker _createdPartTracker;
        private CreatedWeldTracker _createdWeldTracker;

        // this map keeps track of body and its imprinted vertices
        private readonly Dictionary<DesignBody, List<ImprintedVertex>> _bodyImprintedVertices = new Dictionary<DesignBody, List<ImprintedVertex>>();
        #endregion

        #region Constructors

        /// <summary>
        /// Builds all five trackers from the same preferences object, so they share the transfer
        /// settings from the start of the transfer.
        /// </summary>
        public AssemblyTransferer
        (
            TransferManager transferManager
        )
        {
            _transferManager = transferManager;
            _createdBRepTracker = new CreatedBRepTracker(_transferManager.Preferences);
            _createdMeshTracker = new CreatedMeshTracker(_transferManager.Preferences);
            _createdBeamTracker = new CreatedBeamTracker(_transferManager.Preferences);
            _createdPartTracker = new CreatedPartTracker(_transferManager.Preferences);
            _createdWeldTracker = new CreatedWeldTracker(_transferManager.Preferences);
        }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// Runs the whole transfer for one component collection; the rootPart argument is not read
        /// here. The calls below must stay in this order because later steps read state the earlier
        /// ones set.
        /// </summary>
        public void Transfer
        (
            Part rootPart,
            TransferComponentCollection componentCollection
        )
        {
            _transferComponentCollection = componentCollection;

            // Throws InvalidOperationException when the root has no children at all.
            if (_transferComponentCollection.RootAssemblyComponent.ChildComponents.Count == 0)
            {
                throw new InvalidOperationException(Properties.Resources.NothingToTransfer);
            }

            // Also throws when children exist but no part component is found under the root, for
            // example a tree holding only empty sub-assemblies.
            if (TransferAssemblyComponent.GetAllPartComponents(_transferComponentCollection.RootAssemblyComponent).Count == 0)
            {
                throw new InvalidOperationException(Properties.Resources.NothingToTransfer);
            }

            // Initializes the progress task with the whole collection before any part starts,
            // because ProcessPartComponent fetches this same task to report each part.
            ProgressTaskHelper
                .ActivateComponentTransferProgressTask(_transferManager.ProgressMonitor)
                .Initialize(componentCollection);

            TransferAssemblyComponent root = _transferComponentCollection.RootAssemblyComponent;

            // The root component's name serves both as the root assembly name and as the CAD file
            // path stamped on changed parts.
            _cadFilePath = root.Name;
            _rootAssembly = _transferManager.PartManager.CreateAndAddRootAssembly();
            _rootAssembly.Name = _cadFilePath;
            _rootAssembly.CADSource = "OblaLio";

            // Must run before ProcessComponent: it can set IsChanged on instances, and
            // ProcessPartComponent and CreatePmPart branch on that flag.
            ProcessInstances(root.ChildComponents);

            // Definitions go on the root before any body is processed because TransferMaterials
            // and the cross-section lookups only add a reference attribute when a root attribute
            // with that name already exists.
            TransferMaterialDefintions();
            TransferCrossSectionDefinition();
            TransferAssemblyParameters();

            // Only the root's direct children are walked here; ProcessComponent recurses into
            // nested assemblies itself.
            foreach (ITransferComponent childComponent in root.ChildComponents)
            {
                ProcessComponent(_rootAssembly, childComponent);
            }

            // These root-level items do not depend on part geometry, so they are written after the
            // whole tree has been built.
            TransferCoordinateSystems();
            TransferPlanes();
            TransferWorkPoints();
            TransferAdditiveSupports();

            if (_smartUpdateNotUpdatedWarning)
            {
                _transferManager.PlugIn.PostWarningMessage(Properties.Resources.SmartUpdateWarning);
            }

            // The refresh-id table is serialized last so it includes the ids handed out by the
            // GetUniqueId calls made while naming every part and assembly.
            string refKey = _transferManager.AssyRefreshData.AssyRefreshIdTable.Serialize();
            SetRefKey(_rootAssembly, refKey);
        }

        #endregion

        #region Private Helper Functions

        /// <summary>
        /// Walks one node of the component tree. An assembly component gets a new child assembly,
        /// and its children are processed first; its work points and name are set only after that.
        /// A part component is created under the current parent. A component of neither type is
        /// ignored.
        /// </summary>
        private void ProcessComponent
        (
            IPmAssembly parentAssembly,
            ITransferComponent transferComponent
        )
        {
            // Defaults to the parent so that a part component is added directly under the assembly
            // that was passed in.
            IPmAssembly assembly = parentAssembly;
            
            if (transferComponent is TransferAssemblyComponent assemblyComponent)
            {
                // Create assembly
                //
                assembly = _transferManager.PartManager.CreateAndAddAssembly(parentAssembly);
                assembly.Name = transferComponent.Name;

                foreach (ITransferComponent childComponent in transferComponent.ChildComponents)
                {
                    ProcessComponent(assembly, childComponent);
                }

                // Assembly-level work points are written straight onto the new assembly, unlike
                // part work points, which go through the attribute list.
                TransferWorkPoints(assembly, assemblyComponent);
                
                SetAssemblyNameAndMoniker(assembly, assemblyComponent);
            }

            // Checked separately from the assembly case rather than as an else branch; a component
            // is expected to match only one of the two types.
            if (transferComponent is TransferPartComponent partComponent)
            {
                // Create part
                //
                ProcessPartComponent(assembly, partComponent);
            }
        }

        /// <summary>
        /// Creates one part and its bodies. When the part changed, it runs three ordered passes
        /// over the child components: it fixes beam reverse edges, collects tessellation for
        /// standard bodies, then creates bodies of each kind. The pmPart is then built with the
        /// collected attributes. Part-level attributes are removed from the shared list afterwards,
        /// so only body attributes carry over to later instances of the same master.
        /// </summary>
        private void ProcessPartComponent
        (
            IPmAssembly parentAssembly,
            TransferPartComponent partComponent
        )
        {
            // Retrieves the task that Transfer activated; StartPart and EndPart bracket all the
            // work for this part.
            ComponentTransferProgressTask task = ProgressTaskHelper
                .GetComponentTransferProgressTask(_transferManager.ProgressMonitor);

            task.StartPart(partComponent);

            // The trackers apply their per-part actions before any Contains check below, since
            // those checks decide whether a body is created again or reused.
            _createdPartTracker.ApplyPartActions(partComponent);
            _createdBRepTracker.ApplyPartActions(partComponent);
            _createdMeshTracker.ApplyPartActions(partComponent);
            _createdBeamTracker.ApplyPartActions(partComponent);

            // An invalid instance gets a fresh list that nobody else shares, so its attributes are
            // used only for its own pmPart.
            List<AttributeData> createdAttributes = new List<AttributeData>();
            if (partComponent.IsValidInstance)
            {
                // The first valid instance of a master creates the cached list; every later valid
                // instance with the same master reuses it.
                if (!_attributeCache.ContainsKey(partComponent.PartMaster))
                {
                    _attributeCache.Add(partComponent.PartMaster, new List<AttributeData>());
                }

                createdAttributes = _attributeCache[partComponent.PartMaster];
            }

            // Stays null for an unchanged part; CreatePmPart then takes its first branch and skips
            // every step that would dereference the creator.
            BRepCreator brepCreator = null;
            // No geometry is built for unchanged parts; they still get a pmPart, a name and a
            // transform further down.
            if (partComponent.IsChanged)
            {
                // A master that was already created reuses the first instance's creator, so
                // topology ids resolve against the geometry that was actually produced.
                brepCreator = GetOrCreateBRepCreator(partComponent);

                // If there's reverse edges for beam body, need to do modification before any body geometry creation
                // Because the beam body tessellation data is included in body component Transform/Save process
                foreach (ITransferComponent bodyComponent in partComponent.ChildComponents)
                {
                    if (bodyComponent is TransferBeamBodyComponent beamBodyComponent)
                    {
                        beamBodyComponent.UpdateReverseEdges(brepCreator);
                    }
                }

                // Collect tessellation data for standard body components
                //
                foreach (ITransferComponent bodyComponent in partComponent.ChildComponents)
                {
                    // All standard-body tessellations are gathered before any body is created, so
                    // the creation pass below runs with every body's tessellation already in the
                    // creator.
                    if (bodyComponent is TransferStandardBodyComponent standardBodyComponent)
                    {
                        CollectTessellationOnStandardBodyComponent(partComponent, standardBodyComponent, brepCreator);
                    }
                }

                // Create bodies
                //
                foreach (ITransferComponent bodyComponent in partComponent.ChildComponents)
                {
                    // These type checks are independent ifs, so each child is routed only by its
                    // own type; a child of none of the four types is skipped.
                    if (bodyComponent is TransferStandardBodyComponent standardBodyComponent)
                    {
                        ProcessStandardBodyComponent(partComponent, standardBodyComponent, brepCreator, createdAttributes);
                    }

                    if (bodyComponent is TransferMeshBodyComponent meshBodyComponent)
                    {
                        ProcessMeshBodyComponent(partComponent, meshBodyComponent, brepCreator, createdAttributes);
                    }

                    if (bodyComponent is TransferWeldBodyComponent weldBodyComponent)
                    {
                        ProcessWeldBodyComponent(weldBodyComponent, brepCreator, createdAttributes);
                    }

                    if (bodyComponent is TransferBeamBodyComponent beamBodyComponent)
                    {
                        ProcessBeamBodyComponent(beamBodyComponent, brepCreator, createdAttributes);
                    }
                }
                
                // Clear reverse edges for beam body
                brepCreator.ClearReverseEdges();
            }

            // Part-level attributes belong to this part only, so they are taken back out of the
            // list shared by the master once the part has been created.
            int partLevelStart = createdAttributes.Count;

            SetSharedTopologyAttribute(partComponent, createdAttributes);

            // Consumes the list as it stands: body attributes from this or an earlier instance,
            // plus the part-level entries added after partLevelStart, including work points added
            // inside CreatePmPart.
            CreatePmPart(parentAssembly, partComponent, brepCreator, createdAttributes);

            // Removes every entry added since partLevelStart. Example: if the cache held 6 body
            // attributes and 2 part-level ones were added, RemoveRange(6, 2) restores the list to
            // its 6 body entries for the next instance.
            createdAttributes.RemoveRange(partLevelStart, createdAttributes.Count - partLevelStart);

            if (!_smartUpdateNotUpdatedWarning)
            {
                // Once the flag is true this branch is skipped, so one matching part is enough to
                // trigger the final warning.
                _smartUpdateNotUpdatedWarning = partComponent.IsSmartUpdate && !partComponent.IsChanged;
            }

            task.EndPart();
        }

        /// <summary>
        /// Returns a new creator for a master that has not produced a pmPart yet. Otherwise it
        /// returns the creator stored with the first created part, which the next instance then
        /// uses again.
        /// </summary>
        private BRepCreator GetOrCreateBRepCreator
        (
            TransferPartComponent partComponent
        )
        {
            if (!_createdPartTracker.Contains(partComponent.PartMaster))
            {
                return new BRepCreator(_transferManager, partComponent);
            }

            return _createdPartTracker.GetValue(partComponent.PartMaster).Creator;
        }

        /// <summary>
        /// Adds a standard body's tessellation to the creator under the part's transform.
        /// Featherweight parts get no geometry. A body master that already has a cell is skipped,
        /// because its geometry already exists.
        /// </summary>
        private void CollectTessellationOnStandardBodyComponent
        (
            TransferPartComponent partComponent,
            TransferStandardBodyComponent bodyComponent,
            BRepCreator brepCreator
        )
        {
            if (partComponent.IsFeatherWeight)
            {
                return;
            }

            if (_createdBRepTracker.Contains(bodyComponent.DesignBodyMaster))
            {
                return;
            }

            bodyComponent.CollectTessellations(brepCreator, partComponent.Transform);
        }

        /// <summary>
        /// Creates the BRep body for one standard body master and attaches thickness, material and
        /// optional shared-topology attributes to it. Body actions are applied before the Contains
        /// check, so a reused master is still updated by its tracker before it returns.
        /// </summary>
        private void ProcessStandardBodyComponent
        (
            TransferPartComponent partComponent,
            TransferStandardBodyComponent bodyComponent,
            BRepCreator brepCreator,
            List<AttributeData> createdAttributes
        )
        {
            if (partComponent.IsFeatherWeight)
            {
                return;
            }
            
            _createdBRepTracker.ApplyBodyActions(bodyComponent);

            if (_createdBRepTracker.Contains(bodyComponent.DesignBodyMaster))
            {
                return;
            }

            // A null result posts a warning and returns before the tracker entry. The master is
            // then not marked as created, and no attributes are added for it.
            var bodyCell = bodyComponent.CreateBRepBody(brepCreator, partComponent.Transform);

            if (bodyCell == null)
            {
                _transferManager.PlugIn.PostWarningMessage(Properties.Resources.BrepCreationFailure);
                return;
            }

            _createdBRepTracker.Add(bodyComponent.DesignBodyMaster, bodyCell);

            // Face thickness (requires body component creation)
            TransferFaceThicknesses(bodyComponent, brepCreator, createdAttributes);

            // Materials
            TransferMaterials(bodyComponent, bodyCell.Id, createdAttributes);

            // Shared-topology attributes per face, edge and vertex are only produced when this
            // incubator option is on.
            if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
            {
                TransferSharedTopologyAttributes(bodyComponent, brepCreator, createdAttributes);
            }
        }

        /// <summary>
        /// Builds mesh named-selection groups for every mesh component, including repeats of an
        /// already created master, because the grouping is stored on the component itself. Only
        /// after that does it create the body once per mesh master and add its material.
        /// </summary>
        private void ProcessMeshBodyComponent
        (
            TransferPartComponent partComponent,
            TransferMeshBodyComponent meshComponent,
            BRepCreator brepCreator,
            List<AttributeData> createdAttributes
        )
        {
            if (partComponent.IsFeatherWeight)
            {
                return;
            }
            
            GatherFacesForMeshNamedSelections(partComponent, meshComponent);

            _createdMeshTracker.ApplyMeshActions(meshComponent);

            if (_createdMeshTracker.Contains(meshComponent.DesignMeshMaster))
            {
                return;
            }

            // Unlike standard bodies, the result is recorded without a null check before its Id is
            // read.
            var bodyCell = meshComponent.CreateBRepBody(brepCreator, _transferManager.Preferences);

            _createdMeshTracker.Add(meshComponent.DesignMeshMaster, bodyCell);

            // Materials
            TransferMaterials(meshComponent, bodyCell.Id, createdAttributes);
        }

        /// <summary>
        /// Creates one beam body per beam master and attaches material, axial-offset and optional
        /// shared-topology attributes. There is no featherweight check here, unlike standard and
        /// mesh bodies.
        /// </summary>
        private void ProcessBeamBodyComponent
        (
            TransferBeamBodyComponent beamComponent,
            BRepCreator bRepCreator,
            List<AttributeData> createdAttributes
        )
        {
            _createdBeamTracker.ApplyBeamActions(beamComponent);

            if (_createdBeamTracker.Contains(beamComponent.BeamBodyMaster))
            {
                return;
            }

            var bodyCell = beamComponent.CreateBRepBeam(bRepCreator, _transferManager.Preferences);

            _createdBeamTracker.Add(beamComponent.BeamBodyMaster, bodyCell);

            // Materials
            TransferMaterials(beamComponent, bodyCell.Id, createdAttributes);

            // Axial offset
            TransferAxialOffsets(beamComponent, bodyCell.Id, createdAttributes);

            if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
            {
                TransferSharedTopologyAttributes(beamComponent, bRepCreator, createdAttributes);
            }
        }

        /// <summary>
        /// Weld bodies are tracked by the first entry of WeldBodies, so two components whose first
        /// weld body is the same are treated as one created body.
        /// </summary>
        private void ProcessWeldBodyComponent
        (
            TransferWeldBodyComponent weldComponent,
            BRepCreator bRepCreator,
            List<AttributeData> createdAttributes
        )
        {
            _createdWeldTracker.ApplyWeldBodyActions(weldComponent);

            if (_createdWeldTracker.Contains(weldComponent.WeldBodies.First()))
            {
                return;
            }

            var bodyCell = weldComponent.CreateBRepBeam(bRepCreator, _transferManager.Preferences);
            _createdWeldTracker.Add(weldComponent.WeldBodies.First(), bodyCell);

            // The single weld attribute is keyed to the new cell's topology id.
            TransferCadWelds(bodyCell.Id, weldComponent, createdAttributes);
        }

        /// <summary>
        /// Creates the pmPart in one of three ways. Parts without bodies get nothing. An unchanged,
        /// featherweight or unselected part gets an empty part. The first changed part of a master
        /// gets finished geometry from the creator and is recorded. A later part of the same master
        /// becomes an instance of that recorded part.
        /// </summary>
        private void CreatePmPart
        (
            IPmAssembly parentAssembly,
            TransferPartComponent partComponent,
            BRepCreator brepCreator,
            List<AttributeData> createdAttributes
        )
        {
            // Returning here leaves no pmPart at all, so no name, transform or attributes are
            // written for a part without bodies.
            if (!partComponent.HasBodies)
            {
                return;
            }
            
            IPmPart pmPart;

            // Passing null creates a part with no geometry; this branch also covers every case
            // where brepCreator was never created.
            if (!partComponent.IsChanged || partComponent.IsFeatherWeight || !partComponent.IsSelectedForUpdate)
            {
                pmPart = _transferManager.PartManager.CreateAndAddPart(parentAssembly, null);
            }
            else if (!_createdPartTracker.Contains(partComponent.PartMaster))
            {
                // Done finalizes the creator's geometry; the flag tells it whether every body's
                // tessellation was included.
                pmPart = _transferManager.PartManager.CreateAndAddPart
                (
                    parentAssembly,
                    brepCreator.Done(partComponent.IsAllTessellationDataIncluded())
                );

                // Keeps the part component, pmPart and creator together; GetOrCreateBRepCreator
                // and later instances of the same master read this record.
                _createdPartTracker.Add(partComponent.PartMaster, new PartInfo(partComponent, pmPart, brepCreator));
            }
            else
            {
                PartInfo info = _createdPartTracker.GetValue(partComponent.PartMaster);

                IPmPart original = info.Part;

                // The instance refers to the original pmPart rather than a copy of the geometry;
                // the component is linked back to the master's component, and the progress phase
                // advances.
                pmPart = _transferManager.PartManager.CreateAndAddInstancePart(parentAssembly, original);

                partComponent.MasterPartComponent = info.PartComponent;

                ProgressTaskHelper.GetComponentTransferProgressTask(_transferManager.ProgressMonitor).UpdatePhase();
            }

            // Metadata, named selections, work points, spot welds, parameters and body attributes
            // are written only for changed parts, including instance parts of a changed master.
            if (partComponent.IsChanged)
            {
                if (!string.IsNullOrEmpty(_cadFilePath))
                {
                    pmPart.CADFile = _cadFilePath;
                }

                pmPart.TimeStamp = partComponent.Timestamp.Serialize();
                pmPart.CADSource = "OblaLio";
                pmPart.LengthUnit = _transferManager.GetTransferUnit();
                // Stores the linear resolution as a scalar attribute with topology id 0.
                pmPart.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeScalarDbl, "PartTolerance:", 0U).Value = Accuracy.LinearResolution;

                TransferNamedSelections(pmPart, partComponent, brepCreator);
                TransferWorkPoints(partComponent, createdAttributes);
                TransferSpotWelds(pmPart, partComponent);
                TransferPartParameters(pmPart, partComponent);
                
                ProcessBodyLevelPartAttributes(pmPart, partComponent, brepCreator);
            }

            // Name and transform are set in every branch, so even empty or instance parts are
            // placed and identified.
            SetPartNameAndMoniker(pmPart, partComponent);
            TransferTransformation(pmPart, partComponent);

            // Writes the shared body attributes and this part's own entries; the caller removes
            // the part-level ones afterwards.
            foreach (AttributeData attributeData in createdAttributes)
            {
                AttributeHelper.CreateAttribute(pmPart, attributeData);
            }
        }

        /// <summary>
        /// Adds name, color, baffle, enclosure, thickness and cross-section attributes for each
        /// body child, keyed by that body's topology id. A body whose id resolves to 0 gets none of
        /// them.
        /// </summary>
        private void ProcessBodyLevelPartAttributes
        (
            IPmPart pmPart,
            TransferPartComponent partComponent,
            BRepCreator bRepCreator
        )
        {
            if (partComponent.IsFeatherWeight)
            {
                return;
            }
            
            foreach (TransferBodyComponent bodyComponent in partComponent.BodyChildren)
            {
                // The id comes from the component's own cell or, for a repeated master, from the
                // tracker's cell.
                uint topoID = GetBodyTopoCell(bodyComponent);

                if (topoID != 0)
                {
                    pmPart.CreateAndAddAttribute
                    (
                        ePMAttributeType.ePMAttributeTypeCharStr,
                        "Body Name:",
                        topoID
                    ).Value = bodyComponent.FullBodyName;

                    // Body line and face colors 
                    string colorName = "Color:" +
                        string.Format("{0}.{1}.{2}",
                        (int)bodyComponent.Color[1],
                        (int)bodyComponent.Color[2],
                        (int)bodyComponent.Color[3]);

                    pmPart.ExtColorAttributeContainer.CreateOrAddTopoIdToColorAttribute(colorName,
                        topoID,
                        (byte)bodyComponent.Color[1],
                        (byte)bodyComponent.Color[2],
                        (byte)bodyComponent.Color[3]);

                    // flag Baffle Systems
                    if (bodyComponent.IsBaffleSystem)
                    {
                        pmPart.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeBaffleBodyFlag, "Baffle", topoID);
                    }

                    if (bodyComponent.IsEnclosure)
                    {
                        pmPart.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeFluidEnclosure, "EnclosureBody", topoID);
                    }

                    // Set thickness and Mid-Surface offset on Surface Bodies
                    //
                    if (Accuracy.LengthIsPositive(bodyComponent.BodyThickness))
                    {
                        pmPart.CreateAndAddAttribute(
                            ePMAttributeType.ePMAttributeTypeSheetThickness,
                            "Sheet Thickness",
                            topoID
                        ).Value = bodyComponent.BodyThickness;

                        IAnsDoubleColl doubleCollParam = GetDoubleCollWrapper(
                            new double[]
                            {
                                (int)bodyComponent.SurfaceOffsetType
                            }
                        );

                        pmPart.CreateAndAddAttribute(
                            ePMAttributeType.ePMAttributeTypeThicknessOffset,
                            "Sheet Thickness Offset",
                            topoID
                        ).Value = doubleCollParam;
                    }

                    // Cross Sections
                    //
                    if (bodyComponent is TransferBeamBodyComponent transferBeamBody)
                    {
                        List<AttributeData> csAttrs = TransferCrossSectionAttributes(transferBeamBody, topoID, bRepCreator);
                        foreach (AttributeData attrData in csAttrs)
                        {
                            AttributeHelper.CreateAttribute(pmPart, attrData);
                        }
                    }
                }
            }
        }
        
        private uint GetStandardBodyTopoCell(TransferStandardBodyComponent bodyComponent)
        {
            uint id = 0U;
            if (bodyComponent.BodyCell != null)
            {
                id = bodyComponent.BodyCell.Id;
            }
            else if (_createdBRepTracker.Contains(bodyComponent.DesignBodyMaster))
            {
                id = _createdBRepTracker.GetValue(bodyComponent.DesignBodyMaster).Id;
            }

            return id;
        }

        private uint GetBeamBodyTopoCell(TransferBeamBodyComponent beamComponent)
        {
            uint id = 0U;
            if (beamComponent.BodyCell != null)
            {
                id = beamComponent.BodyCell.Id;
            }
            else if(_createdBeamTracker.Contains(beamComponent.BeamBodyMaster))
            {
                id = _createdBeamTracker.GetValue(beamComponent.BeamBodyMaster).Id;
            }

            return id;
        }
        
        private uint GetWeldBodyTopoCell(TransferWeldBodyComponent weldComponent)
        {
            uint id = 0U;
            if (weldComponent.BodyCell != null)
            {
                id = weldComponent.BodyCell.Id;
            }
            else if (_createdWeldTracker.Contains(weldComponent.WeldBodies.First()))
            {
                id = _createdWeldTracker.GetValue(weldComponent.WeldBodies.First()).Id;
            }

            return id;
        }

        private uint GetMeshBodyTopoCell(TransferMeshBodyComponent meshComponent)
        {
            uint id = 0U;
            if (meshComponent.BodyCell != null)
            {
                id = meshComponent.BodyCell.Id;
            }
            else if(_createdMeshTracker.Contains(meshComponent.DesignMeshMaster))
            {
                id = _createdMeshTracker.GetValue(meshComponent.DesignMeshMaster).Id;
            }

            return id;
        }

        /// <summary>
        /// Dispatches on the runtime body type; a body that matches none of the four types returns
        /// 0, so the caller skips it.
        /// </summary>
        private uint GetBodyTopoCell(TransferBodyComponent bodyComponent)
        {
            if (bodyComponent is TransferStandardBodyComponent standardBodyComponent)
            {
                return GetStandardBodyTopoCell(standardBodyComponent);
            }

            if (bodyComponent is TransferBeamBodyComponent beamBodyComponent)
            {
                return GetBeamBodyTopoCell(beamBodyComponent);
            }

            if (bodyComponent is TransferMeshBodyComponent meshBodyComponent)
            {
                return GetMeshBodyTopoCell(meshBodyComponent);
            }

            if (bodyComponent is TransferWeldBodyComponent weldBodyComponent)
            {
                return GetWeldBodyTopoCell(weldBodyComponent);
            }

            return 0;
        }
        
        /// <summary>
        /// The name is the refresh-data unique id joined by a fixed separator to the component
        /// name, for example id "17" and name "Bracket" give "17" + separator + "Bracket". Calling
        /// GetUniqueId also registers the component in the refresh table that Transfer serializes
        /// at the end.
        /// </summary>
        private void SetPartNameAndMoniker
        (
            IPmPart pmPart,
            TransferPartComponent partComponent
        )
        {
            string name = partComponent.Name;
            string id = _transferManager.AssyRefreshData.GetUniqueId(partComponent);
            
            string combinedString = name;

            pmPart.Name = id + "@#$%=" + combinedString;
        }


        /// <summary>
        /// Same scheme as for parts, so assemblies and parts carry ids from the same refresh table.
        /// </summary>
        private void SetAssemblyNameAndMoniker
        (
            IPmAssembly pmAssembly,
            TransferAssemblyComponent assemblyComponent
        )
        {
            string name = assemblyComponent.Name;
            string id = _transferManager.AssyRefreshData.GetUniqueId(assemblyComponent);
            
            string combinedString = name;

            pmAssembly.Name = id + "@#$%=" + combinedString;
        }

        /// <summary>
        /// Writes the inverse of the component's transform into the pmPart, element by element over
        /// all 4×4 rows and columns.
        /// </summary>
        private void TransferTransformation
        (
            IPmPart pmPart,
            TransferPartComponent part
        )
        {
            OblaLio.Api.V23.Geometry.Matrix mat = part.Transform.Inverse;
            // The existing transform object is read, filled and assigned back, so the part ends up
            // with the new values.
            IAnsTransform transform = pmPart.Transform;

            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    transform.set_At(row, col, mat[row, col]);
                }
            }

            pmPart.Transform = transform;
        }

        /// <summary>
        /// For every face in every thickness selection, adds two attributes under the face's
        /// topology id: the selection's thickness and the mid-surface offset type of the body
        /// master.
        /// </summary>
        private void TransferFaceThicknesses
        (
            TransferStandardBodyComponent bodyComponent,
            BRepCreator bRepCreator,
            List<AttributeData> createdAttributes
        )
        {
            foreach (TransferFaceThickness tft in bodyComponent.FaceThicknesses)
            {
                foreach (Face face in tft.FaceSelections)
                {
                    uint faceTopoID = bRepCreator.GetTopoId(face);

                    createdAttributes.Add(AttributeHelper.CreateAttributeData(
                        ePMAttributeType.ePMAttributeTypeFaceThickness,
                        "FaceThickness",
                        faceTopoID,
                        tft.Thickness
                    ));

                    IAnsDoubleColl doubleCollParam = GetDoubleCollWrapper(
                        new double[]
                        {
                            (int)bodyComponent.DesignBody.Master.MidSurface.OffsetType
                        }
                    );

                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeThicknessOffset, "Sheet Thickness Offset", faceTopoID, doubleCollParam));
                }
            }
        }

        /// <summary>
        /// Splits the mesh faces of the named selections into groups of faces that belong to
        /// exactly the same set of selections, so the consumer gets ready-made groups. Example: if
        /// A holds faces 1 and 2 and B holds face 2, the result is {A}→{1} and {A,B}→{2}.
        /// </summary>
        private void GatherFacesForMeshNamedSelections
        (
            TransferPartComponent partComponent,
            TransferMeshBodyComponent meshComponent
        )
        {
            // Only named selections that reference mesh faces take part.
            IEnumerable<TransferNamedSelection> nsWithMeshFaces = partComponent.TransferNamedSelections.Where(ns => !ns.MeshFaces.IsEmpty());

            //Grab all distinct Groups of NamedSelections without double adding faces
            //Each hashset contains all the NameSelections that a mesh node or edge is found in
            //This is used on the consuming side to construct the final hashset of multiple NameSelections
            //We do this ahead of time because it is very costly to do on the consuming side
            Dictionary<HashSet<TransferNamedSelection>, HashSet<int>> nsNodesOrEdges = new Dictionary<HashSet<TransferNamedSelection>, HashSet<int>>(new NSHashSetComparer());
            // Maps each face id to the mutable set of selections found for it so far; the other
            // dictionary stores copies of such sets as keys.
            Dictionary<int, HashSet<TransferNamedSelection>> nodesOrEdges = new Dictionary<int, HashSet<TransferNamedSelection>>();
            
            foreach (TransferNamedSelection transferNamedSelection in nsWithMeshFaces)//Single NameSelection
            {
                foreach (MeshFace meshFace in transferNamedSelection.MeshFaces)//Single Face
                {
                    int faceId = meshFace.Index;

                    //Get the meshface again to make sure its the same type so we dont leave in floats for faces but had imported it as a Node/Edge
                    if (!(meshComponent.MeshBodyInfo.AllMeshFaceIdsToMeshFace.TryGetValue(faceId, out MeshFace transferNamedSelectionMeshFace) && transferNamedSelectionMeshFace.Equals(meshFace)))
                        continue;

                    // A face seen before moves out of its old group's id set, its selection set
                    // grows, and it joins the group for the enlarged set. A copy is inserted as
                    // the new key, so later changes to groups never change a key already stored.
                    if (nodesOrEdges.TryGetValue(faceId, out HashSet<TransferNamedSelection> groups))
                    {
                        nsNodesOrEdges[groups].Remove(faceId);

                        //Add transferNamedSelection to nodesOrEdges[node/edge] 
                        groups.Add(transferNamedSelection);

                        //Copy all values from nodesOrEdges to nsNodesOrEdges using the Result of nsNodesOrEdges as the key
                        if(nsNodesOrEdges.TryGetValue(groups, out HashSet<int> faces))
                            faces.Add(faceId);
                        else
                            nsNodesOrEdges.Add(new HashSet<TransferNamedSelection>(groups), new HashSet<int>() { faceId });
                    }
                    else
                    {
                        // A first sighting starts a one-selection group. The lookup with a new set
                        // relies on the comparer matching sets by their contents.
                        nodesOrEdges.Add(faceId, new HashSet<TransferNamedSelection>() { transferNamedSelection });

                        if (nsNodesOrEdges.TryGetValue(new HashSet<TransferNamedSelection>() { transferNamedSelection }, out HashSet<int> groupsNS))
                            groupsNS.Add(faceId);
                        else
                            nsNodesOrEdges.Add(new HashSet<TransferNamedSelection>() { transferNamedSelection }, new HashSet<int>() { faceId });
                    }
                }
            }
            //Copy all values
            foreach (var nodesSet in nsNodesOrEdges.Values)
            {
                meshComponent.NSToMeshFaceIds.Add(nodesSet);
                meshComponent.NSMeshFaceIds.AddUnique(nodesSet);
            }
        }

        /// <summary>
        /// Resolves every selection of every named selection to topology ids through the creator,
        /// in a fixed order by selection kind. It then adds each non-zero id to the part's named
        /// selection of that name, stamped with the selection's order id.
        /// </summary>
        private void TransferNamedSelections
        (
            IPmPart pmPart,
            TransferPartComponent partComponent,
            BRepCreator bRepCreator
        )
        {
            foreach (TransferNamedSelection ns in partComponent.TransferNamedSelections)
            {
                string nsName = ns.Name;

                var groups = new List<uint>();
                
                AllSelections selections = ns.GetSelections(partComponent);
                
                foreach (SimpleLabel label in selections.BodySelection)
                {
                    // Body without face is allowed, not empty
                    uint topoID = bRepCreator.GetTopoId(label);
                    groups.Add(topoID);
                }

                foreach (Face face in selections.FaceSelection)
                {
                    uint topoId = bRepCreator.GetTopoId(face);
                    groups.Add(topoId);
                }

                foreach (Edge edge in selections.EdgeSelection)
                {
                    uint topoID = bRepCreator.GetTopoId(edge);
                    groups.Add(topoID);
                }

                foreach (Vertex vertex in selections.VertexSelection)
                {
                    uint topoID = bRepCreator.GetTopoId(vertex);
                    groups.Add(topoID);
                }

                foreach (Point point in selections.DatumPointSelections)
                {
                    // NOTE: This only works for actual imprinted vertices as any vertex imprinted on geometry
                    // will get a mapping of a 0 from the bRepCreator.  GetTopoID(Vertex) would not work here and
                    // only works for actual geometry vertices.
                    uint imprintedVertexTopoID = bRepCreator.GetTopoIdForImprintedVertex(point);
                    groups.Add(imprintedVertexTopoID);
                }

                foreach (SimpleLabel meshBodyLabel in selections.MeshBodySelection)
                {
                    // Mesh with node or element is allowed, not empty
                    uint topoID = bRepCreator.GetTopoId(meshBodyLabel);
                    groups.Add(topoID);
                }

                foreach (MeshFace meshFace in selections.MeshFaces)
                {
                    uint meshFaceId = bRepCreator.GetTopoId(meshFace);
                    groups.Add(meshFaceId);
                }

                foreach (BeamEdgeSelection beamEdgeSelection in selections.BeamEdgeSelection)
                {
                    uint topoID = bRepCreator.GetBeamEdgeTopoId(beamEdgeSelection);
                    groups.Add(topoID);
                }

                foreach (Vertex vertex in selections.BeamVertexSelection)
                {
                    uint topoID = bRepCreator.GetTopoId(vertex);
                    groups.Add(topoID);
                }

                IPmNamedSelectionContainerCOM nsContainer = pmPart.NamedSelectionContainer;

                // Ids of 0, meaning the creator has no topology for that item, are dropped rather
                // than added to the selection.
                foreach (uint tmpValue in groups)
                {
                    if (tmpValue != 0)
                    {
                        nsContainer.CreateOrAddTopoIdToNamedSelection
                        (
                            nsName, tmpValue
                        ).OrderId = (uint)ns.OrderId;
                    }
                }
            }
        }

        /// <summary>
        /// A component without a material gets nothing. A fluid material adds an enclosure
        /// attribute. The material reference is added only if the root already holds a material
        /// definition with that name, which TransferMaterialDefintions writes earlier.
        /// </summary>
        private void TransferMaterials
        (
            TransferComponent transferComponent,
            uint topoID,
            List<AttributeData> createdAttributes
        )
        {
            if (transferComponent.TransferMaterial == null)
            {
                return;
            }

            if (transferComponent.TransferMaterial.IsFluid)
            {
                createdAttributes.Add(
                    AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeFluidEnclosure, "EnclosureBody", topoID, null));
            }

            if (_rootAssembly.get_AttributesByName(ePMAttributeType.ePMAttributeTypeMaterialProperty, transferComponent.TransferMaterial.MaterialName).Count > 0)
            {
                createdAttributes.Add(AttributeHelper.CreateAttributeData(
                    ePMAttributeType.ePMAttributeTypeMaterialProperty,
                    "Material Property",
                    topoID,
                    transferComponent.TransferMaterial.MaterialName
                ));
            }
        }

        /// <summary>
        /// Picks the underlying body from the first face in FaceUsage; a component with no faces
        /// produces no attributes.
        /// </summary>
        private void TransferSharedTopologyAttributes
        (
            TransferStandardBodyComponent bodyComponent,
            BRepCreator bRepCreator,
            List<AttributeData> createdAttributes
        )
        {
            // solid faces and sheet faces of a sheet/solid body might not share the same underlying body, 
            // thus will need to process them seperately
            Face face = bodyComponent.FaceUsage.Keys.FirstOrDefault();
            if (face == null)
            {
                return;
            }

            Body body = face.Body;

            // Process underlying body
            CreateSharedTopologyAttributes(body, bodyComponent.ShareTopologyGroupsInfo, bRepCreator, createdAttributes);

            // For a closed body, each sheet body that GetAllSheetsBelongToSolid returns is
            // processed as well with the same group info.
            if (bodyComponent.IsClosed)
            {
                // Process underlying solid bodies
                foreach (Body sheetBody in bodyComponent.GetAllSheetsBelongToSolid())
                {
                    CreateSharedTopologyAttributes(sheetBody, bodyComponent.ShareTopologyGroupsInfo, bRepCreator, createdAttributes);
                }
            }
        }

        /// <summary>
        /// Same as the standard-body version, but the underlying body comes from the first edge in
        /// EdgeUsage.
        /// </summary>
        private void TransferSharedTopologyAttributes
        (
            TransferBeamBodyComponent beamComponent,
            BRepCreator bRepCreator,
            List<AttributeData> createdAttributes
        )
        {
            Edge edge = beamComponent.EdgeUsage.Keys.FirstOrDefault();
            if (edge == null)
            {
                return;
            }

            Body body = edge.Body;

            // Process underlying body
            CreateSharedTopologyAttributes(body, beamComponent.ShareTopologyGroupsInfo, bRepCreator, createdAttributes);
        }

        // Find all shared face/edge/vertex of body based on ShareTopologyGroupsInfo and create attributes for them
        private void CreateSharedTopologyAttributes
        (
            Body body,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            BRepCreator bRepCreator,
            List<AttributeData> createdAttributes
        )
        {
            // Only group indexes above 0 produce an attribute, whose value is that index; faces,
            // edges and vertices with index 0 or below are left out.
            foreach (Face face in body.Faces)
            {
                int groupIndex = shareTopologyGroupsInfo.GetSharedFaceIndex(face);
                if (groupIndex > 0)
                {
                    uint faceTopoID = bRepCreator.GetTopoId(face);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(
                        ePMAttributeType.ePMAttributeTypeGeneric,
                        "SharedTopology:",
                        faceTopoID,
                        groupIndex
                    ));
                }
            }

            foreach (Edge edge in body.Edges)
            {
                int groupIndex = shareTopologyGroupsInfo.GetSharedEdgeIndex(edge);
                if (groupIndex > 0)
                {
                    uint edgeTopoID = bRepCreator.GetTopoId(edge);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(
                        ePMAttributeType.ePMAttributeTypeGeneric,
                        "SharedTopology:",
                        edgeTopoID,
                        groupIndex
                    ));
                }
            }

            foreach (Vertex vertex in body.Vertices)
            {
                int groupIndex = shareTopologyGroupsInfo.GetSharedVertexIndex(vertex);
                if (groupIndex > 0)
                {
                    uint vertexTopoID = bRepCreator.GetTopoId(vertex);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(
                        ePMAttributeType.ePMAttributeTypeGeneric,
                        "SharedTopology:",
                        vertexTopoID,
                        groupIndex
                    ));
                }
            }
        }

        /// <summary>
        /// Writes one material-property attribute per definition name on the root. A name that
        /// already exists is skipped, so a repeated name in the list keeps the first definition. An
        /// empty XML string leaves the attribute without a value.
        /// </summary>
        private void TransferMaterialDefintions()
        {
            foreach (TransferMaterialDefinition mat in _transferComponentCollection.TransferMaterialDefinitions)
            {
                if (_rootAssembly.get_AttributesByName(ePMAttributeType.ePMAttributeTypeMaterialProperty, mat.MaterialDefinitionName).Count <= 0)
                {
                    string materialContent = mat.CreateMaterialDefinitionXml();

                    IPmAttribute attribute;

                    _rootAssembly.CreateAndAddAttribute(
                        ePMAttributeType.ePMAttributeTypeMaterialProperty,
                        mat.MaterialDefinitionName, out attribute);

                    if (!string.IsNullOrEmpty(materialContent))
                    {
                        attribute.Value = materialContent;
                    }
                }
            }
        }

        /// <summary>
        /// Rigid beams get a flag attribute with no value; other beams get nothing.
        /// </summary>
        private void TransferAxialOffsets
        (
            TransferBeamBodyComponent beamComponent,
            uint topoID,
            List<AttributeData> createdAttributes
        )
        {
            if (beamComponent.IsRigid)
            {
                createdAttributes.Add(
                    AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeAxialOffsetFlag, "AxialOffset", topoID, null));
            }
        }

        // All cross section transfer attributes for beam body. Currently there is two attributes:
        // 1. Profile, to specify body profile information, i.e. cross section shape and dimensions
        // 2. Alignment, to specify rotation angles for cross section at each beam edge
        // NOTE: When beam is using 'Section Table', CrossSection will be null and IsCrossSectionValid will fail
        private List<AttributeData> TransferCrossSectionAttributes
        (
            TransferBeamBodyComponent beamComponent,
            uint topoID,
            BRepCreator bRepCreator
        )
        {
            // Returns a new list that the caller writes to the pmPart; nothing here goes into the
            // shared attribute cache.
            var createdAttributes = new List<AttributeData>();
            if (beamComponent.CrossSection != null && beamComponent.IsCrossSectionValid)
            {
                // Create profile attribute
                createdAttributes.Add(
                    AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeCrossSectionDefinition,
                    beamComponent.CrossSection.CrossSectionName,
                    topoID,
                    null));

                IAnsDoubleColl doubleCollBodyDBL = beamComponent.CrossSection.GetDoubleCollWrapper(beamComponent.CrossSection.BodyDBL);
                createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeCrossSectionOffset, "Offset2:", topoID, doubleCollBodyDBL));

                // Create alignment attribute
                foreach (KeyValuePair<Edge, TransferCrossSection> alignInfo in beamComponent.EdgeToCrossSectionCollection)
                {
                    uint edgeTopoID = bRepCreator.GetBeamEdgeTopoId(new BeamEdgeSelection(beamComponent, alignInfo.Key));
                    // When the direct lookup gives 0 and the beam master was already created, the
                    // id is looked up again by the beam moniker and edge.
                    if (edgeTopoID == 0 && _createdBeamTracker.Contains(beamComponent.BeamBodyMaster))
                    {
                        // This might infer the body is instanced
                        edgeTopoID = bRepCreator.GetInstancedBeamEdgeTopoId(alignInfo.Value.Beam.Moniker.ToString(), alignInfo.Key);
                    }

                    double[] alignDoubleColl = alignInfo.Value.CreateBeamDoubleColl();
                    IAnsDoubleColl doubleCollAlignment = alignInfo.Value.GetDoubleCollWrapper(alignDoubleColl);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeCrossSectionAlignment, "Alignment2:", edgeTopoID, doubleCollAlignment));

                    // Dump cross section alignment xml
                    const string dumpXmlVarName = "DUMP_CS_XML";
                    // Only when the environment variable equals "1" is the alignment XML saved to
                    // a file whose name includes the edge topology id.
                    if (Environment.GetEnvironmentVariable(dumpXmlVarName) == "1")
                    {
                        string alignmentXml = alignInfo.Value.AlignmentXML;
                        var doc = new Ans.XML.Components.XMLDocument();
                        doc.LoadFromXML(alignmentXml, true, false);
                        string alignmentXmlFile = @"D:\Temp\CrossSecAlignment_" + edgeTopoID + ".xml";
                        doc.SaveFile(alignmentXmlFile, true);
                    }
                }

                // Create model type attribute
                eWireBodyType modelType = eWireBodyType.eNGardingCS;
                switch (beamComponent.BeamType)
                {
                    case BeamType.Girth:
                    {
                        modelType = eWireBodyType.eNGardingCS;
                        break;
                    }
                    case BeamType.WeakAxis:
                    {
                        modelType = eWireBodyType.eSTiffener;
                        break;
                    }
                    case BeamType.StrongAxis:
                    {
                        modelType = eWireBodyType.eNStiffener;
                        break;
                    }
                    case BeamType.SideWall:
                    {
                        modelType = eWireBodyType.eRingFrameCS;
                        break;
                    }
                    case BeamType.Base:
                    {
                        modelType = eWireBodyType.eBottomPanelCS;
                        break;
                    }
                    case BeamType.Link:
                    {
                        modelType = eWireBodyType.eDeckPanelCS;
                        break;
                    }
                }

                createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeLineModelType, "Line ModelType", topoID, modelType));
            }

            return createdAttributes;
        }

        /// <summary>
        /// Adds a definition attribute on the root for each cross-section name not already present,
        /// with the value produced by CreateSectionDefinition.
        /// </summary>
        private void TransferCrossSectionDefinition()
        {
            foreach (TransferCrossSectionDefinition sec in _transferComponentCollection.TransferCrossSectionDefinitions)
            {
                if (_rootAssembly.get_AttributesByName(ePMAttributeType.ePMAttributeTypeCrossSectionDefinition, sec.CrossSectionName).Count == 0)
                {
                    IPmAttribute attribute;

                    _rootAssembly.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeCrossSectionDefinition,
                        sec.CrossSectionName, out attribute);

                    attribute.Value = sec.CreateSectionDefinition();
                }
            }
        }

        /// <summary>
        /// Both regular and replay parameters go onto the root assembly; part-specific ones are
        /// rejected by TryGetTransferParameter and written per part instead.
        /// </summary>
        private void TransferAssemblyParameters()
        {
            PmParameter pmParameter;

            foreach (TransferParameter param in _transferComponentCollection.TransferParameters)
            {
                if (TryGetTransferParameter(param, out pmParameter))
                {
                    _rootAssembly.AddParameter(pmParameter);
                }
            }

            foreach (TransferReplayParameter param in _transferComponentCollection.TransferReplayParameters)
            {
                if (TryGetTransferParameter(param, out pmParameter))
                {
                    _rootAssembly.AddParameter(pmParameter);
                }
            }
        }

        /// <summary>
        /// Returns false with a null output for part-specific parameters. Otherwise it builds a
        /// parameter whose value and range depend on the dimension type; unknown types share the
        /// Length case.
        /// </summary>
        private static bool TryGetTransferParameter
        (
            TransferParameter parameter,
            out PmParameter pmParameter
        )
        {
            pmParameter = null;

            // Part parameters are transferred with the part.
            if (parameter.IsPartSpecificParameter)
            {
                return false;
            }

            pmParameter = new PmParameter
            {
                Name = parameter.Name
            };

            pmParameter.Type = parameter.ParamType;
            switch (parameter.DimType)
            {
                case DimensionType.PlaneAngle:
                {
                    // Plane angles use the model value; every other case uses the user value.
                    pmParameter.Value = parameter.DimModelValue;
                    pmParameter.MinValue = Double.MinValue;
                    pmParameter.MaxValue = Double.MaxValue;
                    break;
                }
                case DimensionType.Angle:
                {
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = 0.0;
                    // Ordinary angles are limited to 0 through 2π; area and unitless values to 0
                    // and above.
                    pmParameter.MaxValue = 2.0 * Math.PI; // 2pi radians
                    break;
                }
                case DimensionType.Area:
                {
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = 0.0;
                    pmParameter.MaxValue = Double.MaxValue;
                    break;
                }
                case DimensionType.Length:
                default:
                {
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = Double.MinValue;
                    pmParameter.MaxValue = Double.MaxValue;
                    break;
                }
                case DimensionType.Unitless:
                {
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = 0.0;
                    pmParameter.MaxValue = Double.MaxValue;
                    break;
                }
                case DimensionType.Numeric:
                {
                    // Numeric values are truncated to an int; for example, 3.7 becomes 3, within 0
                    // to Int32.MaxValue.
                    pmParameter.Value = (int)parameter.DimUserValue;
                    pmParameter.MinValue = 0;
                    pmParameter.MaxValue = Int32.MaxValue;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds every part-specific parameter of the collection to the given part, using the
        /// parameter's own minimum and maximum rather than the ranges chosen by
        /// TryGetTransferParameter.
        /// </summary>
        private void TransferPartParameters
        (
            IPmPart part,
            TransferPartComponent partComponent
        )
        {
            foreach (TransferParameter param in _transferComponentCollection.TransferParameters)
            {
                if (param.IsPartSpecificParameter)
                {
                    PmParameter pmParameter = new PmParameter
                    {
                        Type = param.ParamType,
                        Name = param.Name,
                        Value = param.DimUserValue,
                        MaxValue = param.MaxValue,
                        MinValue = param.MinValue
                    };

                    part.AddParameter(pmParameter);
                }
            }
        }
        
        /// <summary>
        /// Each coordinate system becomes a vector attribute on the root, named after the system.
        /// </summary>
        private void TransferCoordinateSystems()
        {
            foreach (TransferCoordinateSystem coord in _transferComponentCollection.TransferCoordinateSystems)
            {
                IPmAttribute attribute;

                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeVector, coord.Name, out attribute);
                attribute.Value = coord.Vector;
            }
        }

        /// <summary>
        /// Each plane is created in the root's plane container; the persistence key comes from the
        /// plane's moniker.
        /// </summary>
        private void TransferPlanes()
        {
            foreach (TransferPlane plane in _transferComponentCollection.TransferPlanes)
            {
                (_rootAssembly as IHasPlaneContainer).PlaneContainer.CreateAndAddPlane(out IPmPlane pmPlane);

                pmPlane.DisplayName = plane.Name;
                pmPlane.Origin = plane.Origin;
                pmPlane.Normal = plane.Normal;
                pmPlane.PersistenceKey = plane.Plane.Moniker.ToString();
            }
        }

        /// <summary>
        /// Each support becomes a generic root attribute whose name is "AdditiveSupport: " followed
        /// by the support name.
        /// </summary>
        private void TransferAdditiveSupports()
        {
            foreach (TransferAdditiveSupport support in _transferComponentCollection.TransferAdditiveSupports)
            {
                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeGeneric, "AdditiveSupport: " + support.Name, out var attribute);
                attribute.Value = support.AttributeContent;
            }
        }

        private void TransferCadWelds(uint topoId, TransferWeldBodyComponent weldBody, List<AttributeData> createdAttributes)
        {
            // Records one weld-string attribute named after the weld body's full name and keyed to
            // its topology id.
            createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeSmartWeldString, weldBody.FullBodyName, topoId, weldBody.AttributeContent));
        }

        // Create spot welds as topology attributes
        //
        private void TransferSpotWelds(IPmPart pmPart, TransferPartComponent partComponent)
        {
            // NOTE: spot welds should only be applied on body components
            foreach (TransferStandardBodyComponent bodyComponent in partComponent.StandardBodyChildren)
            {
                // A weld without an imprinted vertex or with a resolved vertex id of 0 is skipped
                // entirely.
                foreach (TransferSpotWeld spotWeld in bodyComponent.SpotWelds)
                {
                    ImprintedVertex iv = spotWeld.ImprintedVertex;

                    uint spotWeldVertexId = GetSpotWeldVertexID(bodyComponent, spotWeld);

                    if (iv == null || spotWeldVertexId == 0U)
                    {
                        continue;
                    }

                    IPmAttribute spotWeldAttribute;
                    // One "Spot Weld" integer attribute is created on the vertex for each
                    // weld-point id, so a point with three ids gives three attributes.
                    foreach (uint spotWeldId in spotWeld.WeldPoint.Ids)
                    {
                        spotWeldAttribute = pmPart.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypeInt,
                            "Spot Weld", spotWeldVertexId);
                        spotWeldAttribute.Value = spotWeldId;
                    }
                    
                    // Records the imprinted vertex under the body master, so later instances whose
                    // vertex id is 0 can be matched by label in GetSpotWeldVertexID.
                    if (_bodyImprintedVertices.TryGetValue(bodyComponent.DesignBodyMaster, out var imprintedVertices))
                    {
                        imprintedVertices.Add(iv);
                    }
                    else
                    {
                        _bodyImprintedVertices.Add(bodyComponent.DesignBodyMaster, new List<ImprintedVertex>{ iv });
                    }
                }
            }
        }

        /// <summary>
        /// Gets the topo id of the vertex at which this spot weld was imprinted on.
        /// When getting the topoId from the component level, we can look it up directly from the saved spot weld information.
        /// When transferring in the instanced bodies, we have to search to find the correct id from the list of vertices
        /// associated with the body.
        /// </summary>
        /// <param name="bodyComponent"></param>
        /// <param name="spotWeld"></param>
        /// <returns></returns>
        private uint GetSpotWeldVertexID
        (
            TransferStandardBodyComponent bodyComponent,
            TransferSpotWeld spotWeld
        )
        {
            ImprintedVertex iv = spotWeld.ImprintedVertex;
            if (iv is null)
            {
                return 0;
            }
                
            uint spotWeldVertexId = iv.VertexId;
            if (spotWeldVertexId != 0)
            {
                return spotWeldVertexId;
            }

            // Returns the id of the first recorded vertex with the same label, or 0 when the
            // master has no recorded vertices or none matches.
            if (_bodyImprintedVertices.TryGetValue(bodyComponent.DesignBodyMaster, out var imprintedVertices))
            {
                foreach (var vertex in imprintedVertices)
                {
                    if (vertex.Label == iv.Label)
                    {
                        return vertex.VertexId;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Root work points from the collection become point attributes on the root assembly.
        /// </summary>
        private void TransferWorkPoints()
        {
            foreach (TransferWorkPoint wp in _transferComponentCollection.TransferWorkPoints)
            {
                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypePointAttribute, wp.Name, out var attribute);
                attribute.Value = wp.Vector;
            }
        }

        private void TransferWorkPoints(IPmAssembly pmAssembly, TransferAssemblyComponent assemblyComponent)
        {
            foreach (TransferWorkPoint wp in assemblyComponent.WorkPoints)
            {
                pmAssembly.CreateAndAddAttribute(ePMAttributeType.ePMAttributeTypePointAttribute, wp.Name, out var attribute);
                attribute.Value = wp.Vector;
            }
        }

        /// <summary>
        /// Part work points are added with topology id 0 after partLevelStart, so they apply to
        /// this pmPart and are then removed from the shared list.
        /// </summary>
        private void TransferWorkPoints
        (
            TransferPartComponent partComponent,
            List<AttributeData> createdAttributes
        )
        {
            foreach (TransferWorkPoint wp in partComponent.WorkPoints)
            {
                createdAttributes.Add(
                    AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypePointAttribute, wp.Name, 0, wp.Vector)
                );
            }
        }

        /// <summary>
        /// These numbers are the values written into the shared-topology attribute.
        /// </summary>
        private enum eSharedTopologyAttribute
        {
            SharedTopologyNone = 1,
            SharedTopologyAuto = 2,
            SharedTopologyMerge = 5,
        }

        private void SetSharedTopologyAttribute
        (
            TransferPartComponent partComponent,
            List<AttributeData> createdAttributes
        )
        {
            ShareTopologyType value = partComponent.SharedTopologyAttribute;

            // Each of the three known types adds one attribute with topology id 0; any other value
            // adds nothing.
            switch (value)
            {
                case ShareTopologyType.Auto_Share_Topology:
                {
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeSharedTopology, "SharedTopology:", 0, eSharedTopologyAttribute.SharedTopologyAuto));
                    break;
                }
                case ShareTopologyType.Merge_Share_Topology:
                {
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeSharedTopology, "SharedTopology:", 0, eSharedTopologyAttribute.SharedTopologyMerge));
                    break;
                }
                case ShareTopologyType.None:
                {
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.ePMAttributeTypeSharedTopology, "SharedTopology:", 0, eSharedTopologyAttribute.SharedTopologyNone));
                    break;
                }
            }
        }

        /// <summary>
        /// Within the given list, handles each master once, through its first valid instance. If
        /// any valid instance of that master changed, every instance's IsChanged is set to whether
        /// it is a valid instance, so the whole group transfers together.
        /// </summary>
        private void ProcessInstances(List<ITransferComponent> transferComponents)
        {
            var processedMasterParent = new List<IPart>();
            bool MasterPartChanged = false;

            // Only direct part components of the list are considered; nested assemblies are not
            // entered here.
            var instanceParts = from transferComponent in transferComponents
                let partComponent = transferComponent as TransferPartComponent
                where partComponent != null
                select partComponent;

            foreach (var instancePart in instanceParts)
            {
                // A master whose first seen instance is invalid is not recorded, so a later valid
                // instance of that master is still evaluated.
                if (!processedMasterParent.Contains(instancePart.PartMaster))
                {
                    if (instancePart.IsValidInstance)
                    {
                        processedMasterParent.Add(instancePart.PartMaster);
                        var anyMasterChanged = instancePart.Instances.Any(instance => instance.IsValidInstance && instance.IsChanged);
                        if (anyMasterChanged)
                        {
                            MasterPartChanged = true;
                        }

                        if (MasterPartChanged)
                        {
                            //if this master part changed and the flag is on we want to make sure that all its instances changed to 
                            //this is how we decided we always want to transfer entire part  
                            foreach (var instance in instancePart.Instances)
                            {
                                instance.IsChanged = instance.IsValidInstance;
                            }
                        }
                    }

                    // Reset for every master, so one changed group does not mark the next one.
                    MasterPartChanged = false;
                }
            }
        }
        
        private void SetRefKey(IPmAssembly pmAssembly, string refKey)
        {
            // The key is encoded with the default encoding, and its byte length is passed along
            // with the bytes.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(refKey);
            pmAssembly.SetRefKey((uint)bytes.Length, bytes);
        }
        
        /// <summary>
        /// Copies the values into a new collection in their original order.
        /// </summary>
        private static IAnsDoubleColl GetDoubleCollWrapper(double[] doubleColl)
        {
            IAnsDoubleColl wrapper = new AnsDoubleColl();
            foreach(double coll in doubleColl)
            {
                wrapper.Add(coll);
            }

            return wrapper;
        }
        #endregion
    }
}
