/*
 * Builds a part-manager assembly tree from a collection of transfer components and attaches
 * geometry, attributes, parameters and a refresh key to it. Transfer is the only public method: it
 * validates the collection, creates the root assembly, and writes assembly-level material
 * definitions, cross-section definitions and parameters. It then recurses through
 * ProcessComponent, which creates sub-assemblies and hands each part to ProcessPartComponent.
 * Bodies, meshes and beams are built once per master through the four trackers and a BRepCreator,
 * and their attributes go into a per-master list that each valid instance of that master writes
 * onto its own part. Coordinate systems, planes, work points, an optional warning and the
 * serialized refresh-id table are handled last, in that order.
 */
using Ans.Utilities;
using Ans.XML.Components;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsFeReps;
using Melmedex.Common.Interop.AnsOblaLioObjects;
using Melmedex.Common.Interop.AnsStructuredStorage;
using Melmedex.Common.Interop.AnsXMLComponents;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.DSApplicationObj;
using Melmedex.Common.Interop.DSCoreInt32;
using Melmedex.Common.Interop.DSModelObj;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrObj;
using Melmedex.Common.Interop.DSPartMgrTypes;
using SyreNor.BRep;
using SyreNor.Progress;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Api.V18.Scripting;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Face = OblaLio.Api.V18.Modeler.Face;

namespace SyreNor.Transfer
{
    /// <summary>
    /// Encapsulates the transfer of id-refresh type data to an assembly that contains parts.
    /// </summary>
    class AssemblyTransferer
    {
        /// <summary>
        /// Supplies the preferences, part manager, progress monitor, plug-in and refresh data that
        /// every stage of the transfer reads.
        /// </summary>
        TransferManager _transferManager;
        /// <summary>
        /// Set from the root component's name in Transfer; it names the root assembly and is
        /// stamped as CADFile on each changed part when it is not null or empty.
        /// </summary>
        string _cadFilePath;
        /// <summary>
        /// Assigned at the start of Transfer, so the helpers that read definitions, parameters,
        /// planes and work points from it must only run after that.
        /// </summary>
        TransferComponentCollection _transferComponentCollection;
        /// <summary>
        /// Created once per Transfer call; TransferMaterials looks up material definitions on it,
        /// so those definitions must be written before any body is processed.
        /// </summary>
        IPmAssembly _rootAssembly;
        /// <summary>
        /// Sticky flag: once any smart-update part is found unchanged it stays true, and Transfer
        /// posts a single warning at the end rather than one per part.
        /// </summary>
        bool _smartUpdateNotUpdatedWarning;
        /// <summary>
        /// Attribute lists keyed by part master; every valid instance of a master appends to and
        /// replays the same list, so body attributes are built once and reused.
        /// </summary>
        Dictionary<IPart, List<AttributeData>> _attributeCache = new Dictionary<IPart, List<AttributeData>>();
        /// <summary>
        /// Imprinted vertices recorded per body master by TransferSpotWelds, so a later instance
        /// whose own vertex id is 0 can find the vertex by label.
        /// </summary>
        Dictionary<DesignBody, List<ImprintedVertex>> _bodyImprintedVertices = new Dictionary<DesignBody, List<ImprintedVertex>>();
        /// <summary>
        /// Values written into the part-level shared-topology attribute by
        /// SetSharedTopologyAttribute; the numbers are explicit and are not consecutive.
        /// </summary>
        private enum eSharedTopologyAttribute
        {
            SharedTopologyNone = 1,
            SharedTopologyAuto = 2,
            SharedTopologyMerge = 5,
        }

        /// <summary>
        /// Each tracker is keyed by a master (body, mesh, beam or part) and is checked before
        /// creation, so geometry shared by several instances is built only once.
        /// </summary>
        CreatedBRepTracker _createdBRepTracker;
        CreatedMeshTracker _createdMeshTracker;
        CreatedBeamTracker _createdBeamTracker;
        CreatedPartTracker _createdPartTracker;

        /// <summary>
        /// Initializes a new instance of the AssemblyTransferer class.
        /// </summary>
        /// <param name="transferManager"></param>
        public AssemblyTransferer(TransferManager transferManager)
        {
            _transferManager = transferManager;

            // All four trackers are built with the same preferences from the transfer manager.
            _createdBRepTracker = new CreatedBRepTracker(_transferManager.Preferences);
            _createdMeshTracker = new CreatedMeshTracker(_transferManager.Preferences);
            _createdBeamTracker = new CreatedBeamTracker(_transferManager.Preferences);
            _createdPartTracker = new CreatedPartTracker(_transferManager.Preferences);
        }

        /// <summary>
        /// Takes the id-refresh data and adds it to the PmAssembly.
        /// </summary>
        public void Transfer(Part rootPart, TransferComponentCollection componentCollection)
        {
            // Kept in a field because the definition, parameter, plane, coordinate-system and
            // work-point helpers read from it rather than taking it as an argument.
            _transferComponentCollection = componentCollection;

            // throw an exception if there is nothing to transfer. This is needed to support
            // the "Import with nothing selected" functionality.
            if (_transferComponentCollection.RootAssemblyComponent.ChildComponents.Count == 0)
                throw new InvalidOperationException(Properties.Resources.NothingToTransfer);

            // aex bug 533184: need to throw an exception if there are no parts to transfer!
            bool foundParts = false;
            // A child of the root counts as holding something to transfer only if it has children
            // of its own; a root whose children are all empty throws the same exception as an
            // empty root.
            foreach (ITransferComponent child in _transferComponentCollection.RootAssemblyComponent.ChildComponents)
                if (child.ChildComponents.Count > 0) { foundParts = true; break; }
            if (!foundParts) throw new InvalidOperationException(Properties.Resources.NothingToTransfer);

            // set up progress monitoring here. Need to count parts and create new progress status.
            ProgressTaskHelper.ActivateComponentTransferProgressTask(_transferManager.ProgressMonitor).Initialize(componentCollection);

            // The root component's name serves both as the visible root assembly name and as the
            // CAD file path stored on changed parts.
            TransferAssemblyComponent rootAssemblyComponent = _transferComponentCollection.RootAssemblyComponent;
            _cadFilePath = rootAssemblyComponent.Name;

            // The root assembly must exist before the definition and parameter steps, which all
            // write attributes or parameters onto it.
            _rootAssembly = _transferManager.PartManager.CreateAndAddRootAssembly();
            _rootAssembly.Name = _cadFilePath;
            _rootAssembly.CADSource = "OblaLio";

            // gather up part instances
            ProcessInstances(rootAssemblyComponent.ChildComponents);

            // Material definitions are written before the component walk because TransferMaterials
            // only adds a body's material attribute when a definition of that name already exists
            // on the root assembly.
            TransferMaterialDefintions();

            // Cross-section definitions are likewise written before the components are walked, so
            // the body-level cross-section attributes created later refer to definitions that
            // already exist.
            TransferCrossSectionDefinition();

            // Only parameters that are not part-specific go on the root assembly here;
            // part-specific ones are added to each changed part in CreatePmPart.
            TransferAssemblyParameters();

            // Each top-level child is processed against the root assembly; sub-assemblies recurse
            // from there, so the whole tree is built depth-first.
            foreach (ITransferComponent child in rootAssemblyComponent.ChildComponents)
            {
                ProcessComponent(_rootAssembly, child);
            }

            // Coordinate systems, planes and root work points are added after all parts exist;
            // they depend only on the collection and the root assembly.
            TransferCoordinateSystems();

            TransferPlanes();

            TransferWorkPoints();

            // Posted once, after every part has had the chance to set the flag.
            if (_smartUpdateNotUpdatedWarning)
                _transferManager.PlugIn.PostWarningMessage(Properties.Resources.SmartUpdateWarning);

            // The refresh-id table is serialized last so it includes the ids assigned by
            // GetUniqueId while parts and assemblies were named.
            string refKey = _transferManager.AssyRefreshData.AssyRefreshIdTable.Serialize();

            // Stored on the root assembly as raw bytes by SetRefKey.
            SetRefKey(_rootAssembly, refKey);
        }

        /// <summary>
        /// Walks one transfer component: an assembly component gets a new child assembly and its
        /// children are processed into it, a part component is built into the current assembly, and
        /// any other component adds nothing.
        /// </summary>
        void ProcessComponent(IPmAssembly parentAssembly, ITransferComponent transferComponent)
        {
            // Defaults to the parent so that a part component is added directly under the assembly
            // that contains it.
            IPmAssembly pmAssemblyComponent = parentAssembly;
            if (transferComponent is TransferAssemblyComponent assyComponent)
            {
                pmAssemblyComponent = _transferManager.PartManager.CreateAndAddAssembly(parentAssembly);
                // This plain name is replaced by SetAssemblyNameAndMoniker once the children and
                // work points have been added.
                pmAssemblyComponent.Name = transferComponent.Name;

                foreach (ITransferComponent child in transferComponent.ChildComponents)
                {
                    ProcessComponent(pmAssemblyComponent, child);
                }

                // Assembly-level work points go on the new sub-assembly itself, not on the root.
                TransferWorkPoints(pmAssemblyComponent, assyComponent);

                SetAssemblyNameAndMoniker(pmAssemblyComponent, assyComponent);
            }

            // Checked separately from the assembly case, so a component is handled by whichever of
            // the two type tests it passes.
            if (transferComponent is TransferPartComponent partComponent)
            {
                ProcessPartComponent(pmAssemblyComponent, partComponent);
            }
        }

        /// <summary>
        /// Builds one part: applies tracker actions, creates its bodies through a BRepCreator when
        /// the part is changed, adds part-level attributes, creates the part-manager part, then
        /// removes the part-level attributes again so the master's cached list keeps only body
        /// data.
        /// </summary>
        void ProcessPartComponent(IPmAssembly parentAssembly, TransferPartComponent partComponent)
        {
            // The progress task was activated and initialized in Transfer; this only fetches it
            // and brackets the part with StartPart and EndPart.
            ComponentTransferProgressTask progressTask = ProgressTaskHelper.GetComponentTransferProgressTask(_transferManager.ProgressMonitor);
            // start this part's progress…
            progressTask.StartPart(partComponent);

            // Every tracker gets its part-level actions before any body is looked up, so the
            // Contains checks that follow see their updated state.
            _createdPartTracker.ApplyPartActions(partComponent);
            _createdBRepTracker.ApplyPartActions(partComponent);
            _createdMeshTracker.ApplyPartActions(partComponent);
            _createdBeamTracker.ApplyPartActions(partComponent);

            // These attributes are normal geometric attributes that need to move on to the parts.
            // That said, since we have nominal instancing support inside the plugin itself, we can
            // create the attributes once per part master (including master geometry, not geometry
            // modified by a scaffold, for example, as masters will be shared!). To do that, we need
            // to create the attribute cache and create the attributes once at master part level and
            // shuttle it down to each instance so that we can create it on the spot when we are
            // creating the instance.
            //
            // Note - this does bring a wrinkle to XML autogrowth/hoisting. That is only applied once
            // to the cached attributes and not to each time the attribute is generated via instancing.
            // We buy the memory perf win and get only 1 copy of the attribute object.
            List<AttributeData> createdAttributes = new List<AttributeData>();
            // Only valid instances share the cached list; any other part gets the fresh empty list
            // above and its attributes are discarded after creation.
            if (partComponent.IsValidInstance)
            {
                if (!_attributeCache.ContainsKey(partComponent.PartMaster))
                    _attributeCache.Add(partComponent.PartMaster, new List<AttributeData>());

                // For the second instance of a master this list already holds the body attributes
                // added while the first instance was built, because the body processors return
                // early for masters already created.
                createdAttributes = _attributeCache[partComponent.PartMaster];
            }

            // create a brep object for anything to add to later
            BRepCreator bRepCreator = null;
            // Unchanged parts skip body creation entirely, so bRepCreator stays null and
            // CreatePmPart takes its branch that passes no geometry.
            if (partComponent.IsChanged)
            {
                bRepCreator = GetOrCreateBRepCreator(partComponent);

                // This is here for performance reasons!
                // Process the reverse edge dictionary beforehand - BRepCreator can mantain its state across calls to
                // FabricateCrossSection() for the WireBodies, so we still benefit from per-body priming
                foreach (ITransferComponent child in partComponent.ChildComponents)
                {
                    // All beam bodies prime the creator's reverse-edge data before any body is
                    // built, so later beam bodies reuse it; the data is cleared once the loop
                    // ends.
                    if (child is TransferBeamBodyComponent beamComponent)
                        beamComponent.UpdateReverseEdges(bRepCreator);
                }

                // A child is dispatched by type to the standard, mesh or beam processor; children
                // of other types are ignored.
                foreach (ITransferComponent child in partComponent.ChildComponents)
                {
                    if (child is TransferStandardBodyComponent standardBodyComponent)
                        ProcessStandardBodyComponent(partComponent, standardBodyComponent, bRepCreator, createdAttributes);

                    if (child is TransferMeshBodyComponent meshBodyComponent)
                        ProcessMeshBodyComponent(partComponent, meshBodyComponent, bRepCreator, createdAttributes);

                    if (child is TransferBeamBodyComponent beamBodyComponent)
                        ProcessBeamBodyComponent(beamBodyComponent, bRepCreator, createdAttributes);
                }

                // We need to remove the reverseedge dictionary if we cached it on the body or there is the potential
                // for a lot of memory overhead
                bRepCreator.ClearReverseEdges();
            }

            // Part-level attributes belong to this part only, so they are taken back out of the
            // list shared by the master once the part has been created.
            int partLevelStart = createdAttributes.Count;

            // This attribute has to be added to all bodies at once
            SetSharedTopologyAttribute(partComponent, createdAttributes);

            // create the part here
            CreatePmPart(parentAssembly, partComponent, bRepCreator, createdAttributes);

            // Trims the list back to its length before part-level attributes were added. Example:
            // a master list of 5 body attributes gains 1 shared-topology and 2 work-point entries
            // to reach 8, and RemoveRange(5, 3) restores it to 5 for the next instance.
            createdAttributes.RemoveRange(partLevelStart, createdAttributes.Count - partLevelStart);

            // Set only once; later parts cannot clear it, so a single unchanged smart-update part
            // is enough to trigger the warning.
            if (!_smartUpdateNotUpdatedWarning)
                _smartUpdateNotUpdatedWarning = (partComponent.IsSmartUpdate && !partComponent.IsChanged);

            progressTask.EndPart();
        }

        /// <summary>
        /// Returns a new creator for a master that has no created part yet, otherwise the creator
        /// stored with the existing part, so every instance of a master resolves topology ids
        /// against the same creator.
        /// </summary>
        BRepCreator GetOrCreateBRepCreator(TransferPartComponent partComponent)
        {
            if (!_createdPartTracker.Contains(partComponent.PartMaster))
            {
                // user is fully transferring a part that was not yet transferred.
                // Create a new BrpCreator.
                return new BRepCreator(_transferManager, partComponent);
            }
            else
            {
                // user is partially transferring or refreshing a part that's already
                // been created. Use the master's BRepCreator.
                return _createdPartTracker.GetValue(partComponent.PartMaster).Creator;
            }
        }

        /// <summary>
        /// Builds one standard body once per design-body master, then queues its face-thickness,
        /// material and, if enabled, shared-topology attributes into the given list.
        /// </summary>
        void ProcessStandardBodyComponent(TransferPartComponent partComponent, TransferStandardBodyComponent bodyComponent, BRepCreator brepCreator, List<AttributeData> createdAttributes)
        {
            // Featherweight parts build no standard bodies and queue no body attributes.
            if (partComponent.IsFeatherWeight)
            {
                return;
            }

            // Tracker actions are applied before the Contains check because they may change
            // whether this master counts as already created.
            _createdBRepTracker.ApplyBodyActions(bodyComponent);

            if (_createdBRepTracker.Contains(bodyComponent.DesignBodyMaster))
                // this body is already created.
                return;

            // The body is built with the part's transform; its resulting cell id becomes the
            // topology id for the material attributes.
            IABrTopoCell bodyCell = bodyComponent.CreateBRepBody(brepCreator, _transferManager.Preferences, partComponent.Transform);
            _createdBRepTracker.Add(bodyComponent.DesignBodyMaster, bodyCell);

            TransferFaceThicknesses(bodyComponent, brepCreator, createdAttributes);
            TransferMaterials(bodyComponent, bodyCell.Id, createdAttributes);
            if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
                TransferSharedTopologyAttributes(bodyComponent, brepCreator, createdAttributes);
        }

        /// <summary>
        /// Mesh counterpart of ProcessStandardBodyComponent; the named-selection face grouping runs
        /// before the created-check, so it is repeated for each instance even when the mesh itself
        /// is reused.
        /// </summary>
        void ProcessMeshBodyComponent(TransferPartComponent partComponent, TransferMeshBodyComponent meshComponent, BRepCreator brepCreator, List<AttributeData> createdAttributes)
        {
            if (partComponent.IsFeatherWeight)
            {
                return;
            }

            GatherFacesForMeshNamedSelections(partComponent, meshComponent);

            _createdMeshTracker.ApplyMeshActions(meshComponent);

            if (_createdMeshTracker.Contains(meshComponent.DesignMeshMaster))
                // this body is already created.
                return;

            IABrTopoCell bodyCell = meshComponent.CreateBRepBody(brepCreator, _transferManager.Preferences);
            _createdMeshTracker.Add(meshComponent.DesignMeshMaster, bodyCell);

            TransferMaterials(meshComponent, bodyCell.Id, createdAttributes);
        }

        /// <summary>
        /// Beam counterpart; unlike standard and mesh bodies there is no featherweight check, and
        /// besides materials it queues an axial-offset attribute for rigid beams.
        /// </summary>
        void ProcessBeamBodyComponent(TransferBeamBodyComponent beamComponent, BRepCreator bRepCreator, List<AttributeData> createdAttributes)
        {
            // As with the other body kinds, actions are applied before checking whether the beam
            // master was already created.
            _createdBeamTracker.ApplyBeamActions(beamComponent);
            if (_createdBeamTracker.Contains(beamComponent.BeamBodyMaster))
                // this beam is already created.
                return;

            IABrTopoCell beamCell = beamComponent.CreateBRepBeam(bRepCreator, _transferManager.Preferences);
            _createdBeamTracker.Add(beamComponent.BeamBodyMaster, beamCell);

            TransferMaterials(beamComponent, beamCell.Id, createdAttributes);
            TransferAxialOffsets(beamComponent, beamCell.Id, createdAttributes);
            if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
                TransferSharedTopologyAttributes(beamComponent, bRepCreator, createdAttributes);
        }

        /// <summary>
        /// Creates the part-manager part in one of three ways: a part with no geometry, the first
        /// full part for a master together with its tracker entry, or an instance of that master's
        /// existing part. It then adds metadata for changed parts and writes every queued
        /// attribute.
        /// </summary>
        void CreatePmPart(IPmAssembly parentAssembly, TransferPartComponent partComponent, BRepCreator brepCreator, List<AttributeData> createdAttributes)
        {
            // Parts without bodies produce nothing, including no name, transform or attributes.
            if (!partComponent.HasBodies)
                // no bodies under this part component - an empty part.
                // When this happens, we do not create instances of empty part declarations
                return;

            IPmPart pmPart;

            // Unchanged, featherweight or unselected parts are created with a null geometry
            // argument.
            if (!partComponent.IsChanged || partComponent.IsFeatherWeight || !partComponent.IsSelectedForUpdate)
            {
                // part is not changed - meaning it is a masterless part (created to string empty assemblies
                // together).
                // Create it here and do not set any data on it as no data needed.
                pmPart = _transferManager.PartManager.CreateAndAddPart(parentAssembly, null);
            }
            else if (!_createdPartTracker.Contains(partComponent.PartMaster))
            {
                // part is full-transfer and this part is being encountered for the first time.
                // Go ahead and create it, finish up the body creator and banke the part info.
                pmPart = _transferManager.PartManager.CreateAndAddPart(parentAssembly, brepCreator.Done());

                // Recording the part, its component and its creator lets later instances of this
                // master reuse both the part and the creator through GetOrCreateBRepCreator.
                _createdPartTracker.Add(partComponent.PartMaster, new PartInfo(partComponent, pmPart, brepCreator));
            }
            else
            {
                // This is the case where we don't create the geometry - either because it wasn't selected
                // or we are going to create it weithin a scaffold that points back to this master.
                // Create an instance of the part to our parent.
                PartInfo partInfo = _createdPartTracker.GetValue(partComponent.PartMaster);
                IPmPart masterPart = partInfo.Part;
                // The instance points at the master's part, and the component keeps a link to the
                // master component that created it.
                pmPart = _transferManager.PartManager.CreateAndAddInstancePart(parentAssembly, masterPart);
                partComponent.MasterPartComponent = partInfo.PartComponent;

                // Instanced parts advance the progress phase here, since no geometry was built for
                // them.
                ProgressTaskHelper.GetComponentTransferProgressTask(_transferManager.ProgressMonitor).UpdatePhase();
            }

            // Metadata, named selections, work points, spot welds, parameters and body attributes
            // are added only for changed parts, whichever of the three creation branches was
            // taken.
            if (partComponent.IsChanged)
            {
                if (!string.IsNullOrEmpty(_cadFilePath))
                    pmPart.CADFile = _cadFilePath;

                pmPart.TimeStamp = partComponent.Timestamp.Serialize();
                pmPart.CADSource = "OblaLio";
                pmPart.LengthUnit = _transferManager.GetTransferUnit();
                // Topology id 0 is used here, as for the other part-level attributes in this code;
                // the value is the current linear resolution.
                IPmAttribute tolAttrib = pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrOther, "PartTolerance:", 0);
                tolAttrib.Value = Accuracy.LinearResolution;

                TransferNamedSelections(pmPart, partComponent, brepCreator);
                // Work points are queued into the shared list with topology id 0, so they are
                // among the entries written below and then trimmed by ProcessPartComponent.
                TransferWorkPoints(partComponent, createdAttributes);

                TransferSpotWelds(pmPart, partComponent);

                TransferPartParameters(pmPart, partComponent);

                ProcessBodyLevelPartAttributes(pmPart, partComponent, brepCreator);
            }

            // Naming and the transform are applied to every created part, including those created
            // without geometry.
            SetPartNameAndMoniker(pmPart, partComponent);
            TransferTransformation(pmPart, partComponent);
            // Writes both the master's cached body attributes and this part's own part-level
            // entries onto this part.
            foreach (AttributeData data in createdAttributes)
            {
                AttributeHelper.CreateAttribute(pmPart, data);
            }
        }

        /// <summary>
        /// Adds one set of attributes per body child with a resolvable topology id: name, colour,
        /// baffle and enclosure flags, positive sheet thickness and, for beams, the cross-section
        /// attributes.
        /// </summary>
        private void ProcessBodyLevelPartAttributes(IPmPart pmPart, TransferPartComponent partComponent, BRepCreator bRepCreator)
        {
            if (partComponent.IsFeatherWeight)
            {
                // FW parts just has bodies created but none of their data do so...
                return;
            }

            foreach (TransferBodyComponent bodyComponent in partComponent.BodyChildren)
            {
                uint bodyTopoCell = GetBodyTopoCell(bodyComponent);
                // A body whose cell is neither on the component nor in its tracker resolves to 0
                // and gets no attributes.
                if (bodyTopoCell != 0)
                {
                    pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrBodyName, "Body Name:", bodyTopoCell).Value = bodyComponent.FullBodyName;
                    // Channels 1 to 3 of the colour, truncated to integers, form the attribute
                    // name; for example channels 12.7, 40 and 255 give "Color:12.40.255". Channel
                    // 0 is not used in the name.
                    string colorName = "Color:" + string.Format("{0}.{1}.{2}", (int)bodyComponent.Color[1u], (int)bodyComponent.Color[2u], (int)bodyComponent.Color[3u]);
                    pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrColor, colorName, bodyTopoCell).Value = bodyComponent.Color;

                    if (bodyComponent.IsBaffleSystem)
                        pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrIgnoreBrpTopoCell, "Baffle", bodyTopoCell);

                    if (bodyComponent.IsEnclosure)
                        pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrEnclosureBody, "EnclosureBody", bodyTopoCell);

                    // Only a thickness that Accuracy judges positive is written, so zero or
                    // near-zero thickness adds no attribute.
                    if (Accuracy.LengthIsPositive(bodyComponent.BodyThickness))
                        pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrSheetThickness, "Sheet Thickness", bodyTopoCell).Value = bodyComponent.BodyThickness;

                    if (bodyComponent is TransferBeamBodyComponent beamBodyComponent)
                    {
                        // Cross-section attributes are built per call and written straight onto
                        // this part; they are not cached on the master.
                        foreach (AttributeData crossSectionAttrData in TransferCrossSectionAttributes(beamBodyComponent, bodyTopoCell, bRepCreator))
                        {
                            AttributeHelper.CreateAttribute(pmPart, crossSectionAttrData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the cell stored on the component and falls back to the cell recorded for its
        /// design-body master; 0 means neither is available.
        /// </summary>
        uint GetStandardBodyTopoCell(TransferStandardBodyComponent bodyComponent)
        {
            uint bodyTopoCellID = 0;
            if (bodyComponent.BodyCell != null)
            {
                bodyTopoCellID = bodyComponent.BodyCell.Id;
            }
            else if (_createdBRepTracker.Contains(bodyComponent.DesignBodyMaster))
            {
                bodyTopoCellID = _createdBRepTracker.GetValue(bodyComponent.DesignBodyMaster).Id;
            }

            return bodyTopoCellID;
        }

        /// <summary>
        /// Same lookup as GetStandardBodyTopoCell, using the beam tracker and the beam-body master.
        /// </summary>
        uint GetBeamBodyTopoCell(TransferBeamBodyComponent beamComponent)
        {
            uint bodyTopoCellID = 0;
            if (beamComponent.BodyCell != null)
            {
                bodyTopoCellID = beamComponent.BodyCell.Id;
            }
            else if (_createdBeamTracker.Contains(beamComponent.BeamBodyMaster))
            {
                bodyTopoCellID = _createdBeamTracker.GetValue(beamComponent.BeamBodyMaster).Id;
            }

            return bodyTopoCellID;
        }

        /// <summary>
        /// Same lookup as GetStandardBodyTopoCell, using the mesh tracker and the design-mesh
        /// master.
        /// </summary>
        uint GetMeshBodyTopoCell(TransferMeshBodyComponent meshComponent)
        {
            uint bodyTopoCellID = 0;
            if (meshComponent.BodyCell != null)
            {
                bodyTopoCellID = meshComponent.BodyCell.Id;
            }
            else if (_createdMeshTracker.Contains(meshComponent.DesignMeshMaster))
            {
                bodyTopoCellID = _createdMeshTracker.GetValue(meshComponent.DesignMeshMaster).Id;
            }

            return bodyTopoCellID;
        }

        /// <summary>
        /// Dispatches on the concrete body type; a body of any other type yields 0, which callers
        /// treat as "skip".
        /// </summary>
        uint GetBodyTopoCell(TransferBodyComponent bodyComponent)
        {
            uint bodyTopoCellID = 0;
            TransferStandardBodyComponent standardBodyCompoent = bodyComponent as TransferStandardBodyComponent;
            if (standardBodyCompoent != null)
            {
                bodyTopoCellID = GetStandardBodyTopoCell(standardBodyCompoent);
            }
            else
            {
                TransferBeamBodyComponent beamBodyComponent = bodyComponent as TransferBeamBodyComponent;
                if (beamBodyComponent != null)
                {
                    bodyTopoCellID = GetBeamBodyTopoCell(beamBodyComponent);
                }
                else
                {
                    TransferMeshBodyComponent meshBodyComponent = bodyComponent as TransferMeshBodyComponent;
                    if (meshBodyComponent != null)
                    {
                        bodyTopoCellID = GetMeshBodyTopoCell(meshBodyComponent);
                    }
                }
            }

            return bodyTopoCellID;
        }


        /// <summary>
        /// Stores the refresh unique id and the visible name in one string joined by the literal
        /// separator "@#$%="; for id "k1" and name "Bolt" the stored name is "k1@#$%=Bolt".
        /// </summary>
        void SetPartNameAndMoniker(IPmPart pmPart, TransferPartComponent partComponent)
        {
            string userVisibleName = partComponent.Name;
            // GetUniqueId is called on the refresh data, so naming parts and assemblies happens
            // before Transfer serializes the refresh-id table.
            string nameKey = _transferManager.AssyRefreshData.GetUniqueId(partComponent);

            string serializedName = userVisibleName;
            pmPart.Name = nameKey + "@#$%=" + serializedName;
        }

        /// <summary>
        /// Same naming scheme as parts, applied after the assembly's children have been processed.
        /// </summary>
        void SetAssemblyNameAndMoniker(IPmAssembly pmAssembly, TransferAssemblyComponent assemblyComponent)
        {
            // make the name
            string userVisibleName = assemblyComponent.Name;
            string nameKey = _transferManager.AssyRefreshData.GetUniqueId(assemblyComponent);

            string serializedName = userVisibleName;
            pmAssembly.Name = nameKey + "@#$%=" + serializedName;
        }

        /// <summary>
        /// Copies the inverse of the part's transform element by element into the part-manager
        /// transform and assigns the filled transform back to the part.
        /// </summary>
        void TransferTransformation(IPmPart pmPart, TransferPartComponent part)
        {
            // The parts do not carry their own transform with them to the PM data - the parts
            // are created in place.

            // We do, however, need to set the part transform so that
            // BOTH the PartTree and the Graphics Window place the part in the right position.
            Matrix inverseMatrix = part.Transform.Inverse;
            IAnsTransform pmTransform = pmPart.Transform;
            // Rows and columns 0 to 3 cover the full 4x4 matrix.
            for (int row = 0; row < 4; ++row)
            {
                for (int column = 0; column < 4; ++column)
                {
                    pmTransform.set_At(row, column, inverseMatrix[row, column]);
                }
            }
            pmPart.Transform = pmTransform;
        }

        /// <summary>
        /// Adds one face-thickness attribute per selected face, each carrying its group's
        /// thickness, into the master's attribute list.
        /// </summary>
        void TransferFaceThicknesses(TransferStandardBodyComponent bodyComponent, BRepCreator bRepCreator, List<AttributeData> createdAttributes)
        {
            foreach (TransferFaceThickness faceThickness in bodyComponent.FaceThicknesses)
            {
                foreach (Face face in faceThickness.FaceSelections)
                {
                    uint topoId = bRepCreator.GetTopoId(face);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrFaceThickness, "FaceThickness", topoId, faceThickness.Thickness));
                }
            }
        }

        /// <summary>
        /// Groups the mesh face indices of this mesh body by the exact set of named selections that
        /// contain them and adds each group to the component. Example: selection A with faces 1 and
        /// 2 and selection B with faces 2 and 3 give the groups {1} for A, {2} for A and B, and {3}
        /// for B.
        /// </summary>
        void GatherFacesForMeshNamedSelections(TransferPartComponent partComponent, TransferMeshBodyComponent meshComponent)
        {
            // Only named selections that contain mesh faces take part in the grouping.
            var nsGroups = partComponent.TransferNamedSelections.Where(ns => ns.MeshFaces.IsEmpty() == false);

            // Keys are sets of named selections, and lookups use freshly built sets, so matching
            // depends on the NSHashSetComparer passed to this dictionary.
            Dictionary<HashSet<TransferNamedSelection>, HashSet<int>> faceMTIsToFaceIDs = new Dictionary<HashSet<TransferNamedSelection>, HashSet<int>>(new NSHashSetComparer());
            // Tracks, for each face index already seen, the set of selections found to contain it
            // so far.
            Dictionary<int, HashSet<TransferNamedSelection>> faceMTIsToNSs = new Dictionary<int, HashSet<TransferNamedSelection>>();

            foreach (TransferNamedSelection ns in nsGroups)
            {
                foreach (MeshFace face in ns.MeshFaces)
                {
                    int faceMTI = face.Index;

                    // coreface may be from a cloned and simplified meshbody
                    // is the face still meaningful, representative of the original meshbodies face?
                    if (meshComponent.MeshBodyInfo.AllMeshFaceIdsToMeshFace.TryGetValue(faceMTI, out MeshFace oldMeshBodyFace) &&
                        oldMeshBodyFace.Equals(face))
                    {
                        if (faceMTIsToNSs.TryGetValue(faceMTI, out HashSet<TransferNamedSelection> nsSet))
                        {
                            // A face seen again leaves its old group, its selection set grows by
                            // the current selection, and it joins the group for the enlarged set,
                            // created as a copy of that set when missing.
                            faceMTIsToFaceIDs[nsSet].Remove(faceMTI);
                            nsSet.Add(ns);

                            if (faceMTIsToFaceIDs.TryGetValue(nsSet, out HashSet<int> mtis))
                            {
                                mtis.Add(faceMTI);
                            }
                            else
                            {
                                faceMTIsToFaceIDs.Add(new HashSet<TransferNamedSelection>(nsSet), new HashSet<int>() { faceMTI });
                            }
                        }
                        else
                        {
                            // First sighting of a face: it starts in the group keyed by the
                            // current selection alone.
                            faceMTIsToNSs.Add(faceMTI, new HashSet<TransferNamedSelection>() { ns });
                            if (faceMTIsToFaceIDs.TryGetValue(new HashSet<TransferNamedSelection>() { ns }, out HashSet<int> mtis))
                            {
                                mtis.Add(faceMTI);
                            }
                            else
                            {
                                faceMTIsToFaceIDs.Add(new HashSet<TransferNamedSelection>() { ns }, new HashSet<int> { faceMTI });
                            }
                        }
                    }
                }
            }

            foreach (HashSet<int> mtis in faceMTIsToFaceIDs.Values)
            {
                // Each group is added to the per-selection list, and through AddUnique to the
                // combined list.
                meshComponent.NSToMeshFaceIds.Add(mtis);
                meshComponent.NSMeshFaceIds.AddUnique(mtis);
            }
        }

        /// <summary>
        /// For each named selection, collects topology ids for every kind of selected entity
        /// through the creator and writes one named-selection attribute per nonzero id, valued with
        /// the selection's order id.
        /// </summary>
        void TransferNamedSelections(IPmPart pmPart, TransferPartComponent partComponent, BRepCreator bRepCreator)
        {
            foreach (TransferNamedSelection namedSelection in partComponent.TransferNamedSelections)
            {
                string attrName = "NamedSelection:" + namedSelection.Name;
                List<uint> topoIds = new List<uint>();

                // The selections are resolved for this particular part component.
                AllSelections selections = namedSelection.GetSelections(partComponent);

                foreach (SimpleLabel body in selections.BodySelection)
                {
                    uint bodyId = bRepCreator.GetTopoId(body);
                    topoIds.Add(bodyId);
                }
                foreach (Face face in selections.FaceSelection)
                {
                    uint faceId = bRepCreator.GetTopoId(face);
                    topoIds.Add(faceId);
                }
                foreach (Edge edge in selections.EdgeSelection)
                {
                    uint edgeId = bRepCreator.GetTopoId(edge);
                    topoIds.Add(edgeId);
                }
                foreach (Vertex vertex in selections.VertexSelection)
                {
                    uint vertexId = bRepCreator.GetTopoId(vertex);
                    topoIds.Add(vertexId);
                }
                foreach (SimpleLabel meshBody in selections.MeshBodySelection)
                {
                    uint meshBodyId = bRepCreator.GetTopoId(meshBody);
                    topoIds.Add(meshBodyId);
                }
                foreach (MeshFace meshFace in selections.MeshFaces)
                {
                    uint meshFaceId = bRepCreator.GetTopoId(meshFace);
                    topoIds.Add(meshFaceId);
                }
                foreach (BeamEdgeSelection beamEdge in selections.BeamEdgeSelection)
                {
                    // Beam edges go through GetBeamEdgeTopoId, while beam vertices use the
                    // ordinary GetTopoId.
                    uint beamEdgeId = bRepCreator.GetBeamEdgeTopoId(beamEdge);
                    topoIds.Add(beamEdgeId);
                }
                foreach (Vertex beamVertex in selections.BeamVertexSelection)
                {
                    uint beamVertexId = bRepCreator.GetTopoId(beamVertex);
                    topoIds.Add(beamVertexId);
                }

                foreach (uint topoId in topoIds)
                {
                    // Seeing as how faces can easily be owned by two parts, this is no longer
                    // necessarily an error!
                    if (topoId != 0)
                    {
                        pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrNamedSelection, attrName, topoId).Value = namedSelection.OrderId;
                    }
                }
            }
        }

        /// <summary>
        /// Queues material-related attributes for one body, mesh or beam cell; an invalid or
        /// missing material adds nothing.
        /// </summary>
        void TransferMaterials(TransferComponent transferComponent, uint topoID, List<AttributeData> createdAttributes)
        {
            if (transferComponent.TransferMaterial != null && transferComponent.TransferMaterial.IsValid)
            {
                // Fluid materials also queue an enclosure-body attribute with a null value.
                if (transferComponent.TransferMaterial.IsFluid)
                {
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrEnclosureBody, "EnclosureBody", topoID, null));
                }

                // make sure the named material exists in the Parts DOM. If it does not, then we cannot apply it. This will
                // cause all bodies lacking materals to fail at DM level. A failing path is also possible if the Material XML
                // is not able to be transfered.
                var materialFromDOM = _rootAssembly.get_AttributesByName(ePMAttributeType.PMAttrMaterialProperty, transferComponent.TransferMaterial.MaterialName);
                // A material whose name has no definition on the root assembly gets no material
                // attribute; definitions come from TransferMaterialDefintions earlier in Transfer.
                if (materialFromDOM.Count > 0)
                {
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrMaterialProperty, "Material Property", topoID, transferComponent.TransferMaterial.MaterialName));
                }
            }
        }

        /// <summary>
        /// Finds the source body through the first face in the face-usage map and queues
        /// shared-topology attributes for it; a body with no face usage adds nothing.
        /// </summary>
        void TransferSharedTopologyAttributes(TransferStandardBodyComponent bodyComponent, BRepCreator bRepCreator, List<AttributeData> createdAttributes)
        {
            Face cell = bodyComponent.FaceUsage.Keys.FirstOrDefault();
            if (cell == null)
                return;

            Body body = cell.Body;
            CreateSharedTopologyAttributes(body, bodyComponent.ShareTopologyGroupsInfo, bRepCreator, createdAttributes);

            // For closed bodies, each sheet returned by GetAllSheetsBelongToSolid is processed
            // with the same group info.
            if (bodyComponent.IsClosed)
            {
                foreach (Body b in bodyComponent.GetAllSheetsBelongToSolid())
                {
                    CreateSharedTopologyAttributes(b, bodyComponent.ShareTopologyGroupsInfo, bRepCreator, createdAttributes);
                }
            }
        }

        /// <summary>
        /// Beam version: the source body is found through the first edge in the edge-usage map.
        /// </summary>
        void TransferSharedTopologyAttributes(TransferBeamBodyComponent beamComponent, BRepCreator bRepCreator, List<AttributeData> createdAttributes)
        {
            Edge cell = beamComponent.EdgeUsage.Keys.FirstOrDefault();
            if (cell == null)
                return;

            Body body = cell.Body;
            CreateSharedTopologyAttributes(body, beamComponent.ShareTopologyGroupsInfo, bRepCreator, createdAttributes);
        }

        /// <summary>
        /// Queues one shared-topology attribute for every face, edge and vertex of the body whose
        /// group index is greater than 0; for example, a face in group 3 gets an attribute valued 3
        /// on its topology id.
        /// </summary>
        void CreateSharedTopologyAttributes(Body body, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo, BRepCreator bRepCreator, List<AttributeData> createdAttributes)
        {

            foreach (Face face in body.Faces)
            {
                int groupID = shareTopologyGroupsInfo.GetSharedFaceIndex(face);
                if (groupID > 0)
                {
                    uint topoID = bRepCreator.GetTopoId(face);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrSharedTopology, "SharedTopology:", topoID, groupID));
                }
            }

            foreach (Edge edge in body.Edges)
            {
                int groupID = shareTopologyGroupsInfo.GetSharedEdgeIndex(edge);
                if (groupID > 0)
                {
                    uint topoID = bRepCreator.GetTopoId(edge);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrSharedTopology, "SharedTopology:", topoID, groupID));
                }
            }

            foreach (Vertex vertex in body.Vertices)
            {
                int groupID = shareTopologyGroupsInfo.GetSharedVertexIndex(vertex);
                if (groupID > 0)
                {
                    uint topoID = bRepCreator.GetTopoId(vertex);
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrSharedTopology, "SharedTopology:", topoID, groupID));
                }
            }
        }

        /// <summary>
        /// Writes each material definition once onto the root assembly; a name that already has a
        /// definition, whether from earlier in this loop or before it, is skipped.
        /// </summary>
        void TransferMaterialDefintions()
        {
            IPmAttribute matDefAttrib = null;
            foreach (TransferMaterialDefinition matDef in _transferComponentCollection.TransferMaterialDefinitions)
            {
                var materialDefAttr = _rootAssembly.get_AttributesByName(ePMAttributeType.PMAttrMaterialProperty, matDef.MaterialDefinitionName);
                if (materialDefAttr.Count > 0)
                    continue;

                string materialDefinitionXML = matDef.CreateMaterialDefinitionXml();
                // The attribute is returned through the shared ref variable, which each iteration
                // reuses.
                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.PMAttrMaterialProperty, matDef.MaterialDefinitionName, ref matDefAttrib, 0);
                // An empty or null XML string leaves the new attribute without a value.
                if (!string.IsNullOrEmpty(materialDefinitionXML))
                {
                    matDefAttrib.Value = materialDefinitionXML;
                }

            }
        }

        /// <summary>
        /// Only rigid beams get an axial-offset attribute, and its value is null.
        /// </summary>
        void TransferAxialOffsets(TransferBeamBodyComponent beamComponent, uint topoID, List<AttributeData> createdAttributes)
        {
            if (beamComponent.IsRigid)
            {
                createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrBeamAxialOffset, "AxialOffset", topoID, null));
            }
        }

        /// <summary>
        /// Builds cross-section attributes for one beam body: the section name, an offset
        /// collection, one alignment per edge and a line-body type. A missing or invalid cross
        /// section yields an empty list.
        /// </summary>
        List<AttributeData> TransferCrossSectionAttributes(TransferBeamBodyComponent beamComponent, uint topoID, BRepCreator bRepCreator)
        {
            List<AttributeData> csAttrDatas = new List<AttributeData>();

            if (beamComponent.CrossSection != null && beamComponent.IsCrossSectionValid)
            {
                csAttrDatas.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrCrossSectionProperty, beamComponent.CrossSection.CrossSectionName, topoID, null));

                IAnsDoubleColl doublecoll = beamComponent.CrossSection.GetDoubleCollWrapper(beamComponent.CrossSection.BodyDBL);
                csAttrDatas.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrOriginOffset, "Offset2:", topoID, doublecoll));

                foreach (var kv in beamComponent.EdgeToCrossSectionCollection) // k is Edge, v is TransferCrossSection
                {
                    uint beamEdgeTopoId = bRepCreator.GetBeamEdgeTopoId(new BeamEdgeSelection(beamComponent, kv.Key));
                    // When the edge has no id of its own and the beam master has already been
                    // built, the id is looked up through the instanced-edge lookup keyed by the
                    // beam's moniker and the edge.
                    if (beamEdgeTopoId == 0 && _createdBeamTracker.Contains(beamComponent.BeamBodyMaster))
                        beamEdgeTopoId = bRepCreator.GetInstancedBeamEdgeTopoId(kv.Value.Beam.Moniker.ToString(), kv.Key);

                    double[] beamdoubles = kv.Value.CreateBeamDoubleColl();
                    IAnsDoubleColl alignmentDoublecoll = kv.Value.GetDoubleCollWrapper(beamdoubles);
                    csAttrDatas.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrPointAlignment, "Alignment2:", beamEdgeTopoId, alignmentDoublecoll));

                    // In order to debug issues with the alignment direction reported by DS, this environment variable allows the
                    // alignment to be dumped to a file for each edge.
                    if (Environment.GetEnvironmentVariable("DUMP_CS_XML") == "1")
                    {
                        string strXML = kv.Value.AlignmentXML;
                        IXMLDocument doc = new XMLDocument();
                        doc.LoadFromXML(strXML, true, false);
                        string file = @"D:\Temp\CrossSecAlignment_" + beamEdgeTopoId + ".xml";
                        doc.SaveFile(file, true);
                    }
                }

                // Types not covered by the switch keep this sketch default.
                var bodyType = eWireBodyType.PMWIRE_AE_LINE_BODY_SKETCH;
                switch (beamComponent.BeamType)
                {
                    case OblaLio.Api.V18.BeamType.Tube:
                        bodyType = eWireBodyType.PMWIRE_AE_LINE_BODY_TUBE;
                        break;
                    case OblaLio.Api.V18.BeamType.General:
                        bodyType = eWireBodyType.PMWIRE_AE_LINE_BODY_ARBITRARY;
                        break;
                    case OblaLio.Api.V18.BeamType.BeamProfile:
                        bodyType = eWireBodyType.PMWIRE_AE_LINE_BODY_STANDARD;
                        break;
                    case OblaLio.Api.V18.BeamType.Sketch:
                        bodyType = eWireBodyType.PMWIRE_AE_LINE_BODY_SKETCH;
                        break;
                    default:
                        break;
                }
                csAttrDatas.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrLineBodyType, "Line ModelType", topoID, bodyType));
            }

            return csAttrDatas;
        }

        /// <summary>
        /// Writes each cross-section definition once onto the root assembly, skipping names already
        /// defined, so body-level attributes added later find their section.
        /// </summary>
        void TransferCrossSectionDefinition()
        {
            IPmAttribute crossSectionAttr = null;
            foreach (TransferCrossSectionDefinition crossSectionDefinition in _transferComponentCollection.TransferCrossSectionDefinitions)
            {
                if (_rootAssembly.get_AttributesByName(ePMAttributeType.PMAttrCrossSectionProperty, crossSectionDefinition.CrossSectionName).Count > 0)
                    continue;

                // We cant leave the attributes we add to the cross section attributes stuff until later as its needed as a check
                // for later attributes at body level.
                // We need to know that there is a cross section attribute to add or we will create a silly amount
                // of redundant attributes that we don't intend
                //to the later created CrossSectionAttribute.
                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.PMAttrCrossSectionProperty, crossSectionDefinition.CrossSectionName, ref crossSectionAttr, 0);
                // The value is set through the ref variable that CreateAndAddAttribute just
                // filled.
                crossSectionAttr.Value = crossSectionDefinition.CreateSectionDefinition();
            }
        }

        /// <summary>
        /// Adds the regular and the replay parameters to the root assembly; TryGetTransferParameter
        /// filters out part-specific ones.
        /// </summary>
        void TransferAssemblyParameters()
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
        /// Converts a parameter that is not part-specific into a PmParameter with a value and range
        /// chosen by its dimension type; part-specific ones return false with a null result.
        /// </summary>
        private static bool TryGetTransferParameter(TransferParameter parameter, out PmParameter pmParameter)
        {
            pmParameter = null;
            if (parameter.IsPartSpecificParameter)
            {
                return false;
            }

            pmParameter = new PmParameter { Name = parameter.Name };
            pmParameter.Type = parameter.ParamType;

            switch (parameter.DimType)
            {
                // Force uses the model value and an unlimited range; every other type uses the
                // user value.
                case OblaLio.Api.V18.DimensionType.Force:
                    pmParameter.Value = parameter.DimModelValue;
                    pmParameter.MinValue = double.MinValue;
                    pmParameter.MaxValue = double.MaxValue;
                    break;
                case OblaLio.Api.V18.DimensionType.Angle:
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = 0.0;
                    // Angles are limited to 0 through 2π.
                    pmParameter.MaxValue = 2 * Math.PI;
                    break;
                case OblaLio.Api.V18.DimensionType.Length:
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = 0.0;
                    pmParameter.MaxValue = double.MaxValue;
                    break;
                // Unitless and any unlisted dimension type share this unlimited range; case order
                // inside the switch does not matter.
                case OblaLio.Api.V18.DimensionType.Unitless:
                default:
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = double.MinValue;
                    pmParameter.MaxValue = double.MaxValue;
                    break;
                case OblaLio.Api.V18.DimensionType.Area:
                    pmParameter.Value = parameter.DimUserValue;
                    pmParameter.MinValue = 0.0;
                    pmParameter.MaxValue = double.MaxValue;
                    break;
                case OblaLio.Api.V18.DimensionType.Integer:
                    // The cast truncates toward zero, so a user value of 3.7 is stored as 3.
                    pmParameter.Value = (int)parameter.DimUserValue;
                    pmParameter.MinValue = 0;
                    pmParameter.MaxValue = int.MaxValue;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Adds every part-specific parameter in the collection to the given part, keeping each
        /// parameter's own minimum and maximum; the loop does not filter by part.
        /// </summary>
        void TransferPartParameters(IPmPart part, TransferPartComponent partComponent)
        {
            foreach (TransferParameter transferParameter in _transferComponentCollection.TransferParameters)
            {
                if (transferParameter.IsPartSpecificParameter)
                {
                    PmParameter newParam = new PmParameter
                    {
                        Type = transferParameter.ParamType,
                        Name = transferParameter.Name,
                        Value = transferParameter.DimUserValue,
                        MaxValue = transferParameter.MaxValue,
                        MinValue = transferParameter.MinValue,
                    };
                    part.AddParameter(newParam);
                }
            }
        }

        /// <summary>
        /// One coordinate-system attribute per entry, valued with its vector, created on the root
        /// assembly through a reused ref variable.
        /// </summary>
        void TransferCoordinateSystems()
        {
            IPmAttribute csAttr = null;
            foreach (TransferCoordinateSystem coordinateSystem in _transferComponentCollection.TransferCoordinateSystems)
            {
                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.PMAttrCommonCoordinateSystem, coordinateSystem.Name, ref csAttr, 0);
                csAttr.Value = coordinateSystem.Vector;
            }
        }

        /// <summary>
        /// Creates a plane on the root assembly for each transfer plane, copying its name, origin
        /// and normal and using the plane's moniker string as the persistence key.
        /// </summary>
        void TransferPlanes()
        {
            IPmPlane pmPlane = null;
            foreach (TransferPlane plane in _transferComponentCollection.TransferPlanes)
            {
                (_rootAssembly as IPmComponent).PlaneContainer.CreateAndAddPlane(ref pmPlane);
                pmPlane.DisplayName = plane.Name;
                pmPlane.Origin = plane.Origin;
                pmPlane.Normal = plane.Normal;
                pmPlane.PersistenceKey = plane.Plane.Moniker.ToString();
            }
        }

        /// <summary>
        /// For each imprinted spot weld with a resolvable vertex, writes one external-id attribute
        /// per weld-point id and records the imprinted vertex under the body master.
        /// </summary>
        void TransferSpotWelds(IPmPart pmPart, TransferPartComponent partComponent)
        {
            foreach (TransferStandardBodyComponent bodyComponent in partComponent.StandardBodyChildren)
            {
                foreach (TransferSpotWeld spotWeld in bodyComponent.SpotWelds)
                {
                    ImprintedVertex imprintedVertex = spotWeld.ImprintedVertex;
                    if (imprintedVertex == null)
                        continue; // unimprinted spot welds = no vertex so can't refresh them

                    // Returns 0 when the weld's vertex has no id and no vertex with the same label
                    // was recorded earlier for this body master.
                    uint vertexId = GetSpotWeldVertexID(bodyComponent, spotWeld);

                    if (vertexId != 0)
                    {
                        foreach (uint id in spotWeld.WeldPoint.Ids)
                        {
                            pmPart.CreateAndAddAttribute(ePMAttributeType.PMAttrExternalID, "Spot Weld", vertexId).Value = id;
                        }

                        // The list is created on first use, so every body master with a resolved
                        // weld has exactly one list.
                        if (!_bodyImprintedVertices.TryGetValue(bodyComponent.DesignBodyMaster, out List<ImprintedVertex> imprintedVertices))
                        {
                            imprintedVertices = new List<ImprintedVertex>();
                            _bodyImprintedVertices.Add(bodyComponent.DesignBodyMaster, imprintedVertices);
                        }

                        imprintedVertices.Add(imprintedVertex);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the imprinted vertex's own id when nonzero; otherwise returns the id of the first
        /// vertex with the same label recorded by an earlier part for this body master, or 0.
        /// </summary>
        uint GetSpotWeldVertexID(TransferStandardBodyComponent bodyComponent, TransferSpotWeld spotWeld)
        {
            ImprintedVertex imprintedVertex = spotWeld.ImprintedVertex;
            if (imprintedVertex != null)
            {
                uint vertexId = imprintedVertex.VertexId;
                if (vertexId != 0)
                {
                    return vertexId;
                }
                else if (_bodyImprintedVertices.TryGetValue(bodyComponent.DesignBodyMaster, out List<ImprintedVertex> imprintedVertices))
                {
                    foreach (ImprintedVertex aVertex in imprintedVertices)
                    {
                        if (aVertex.Label == imprintedVertex.Label)
                        {
                            return aVertex.VertexId;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Root work points become assembly work-point attributes on the root assembly, created
        /// through one reused ref variable.
        /// </summary>
        void TransferWorkPoints()
        {
            IPmAttribute workPointAttribute = null;
            foreach (TransferWorkPoint workPoint in _transferComponentCollection.TransferWorkPoints)
            {
                _rootAssembly.CreateAndAddAttribute(ePMAttributeType.PMAttrAssemblyWorkPoint, workPoint.Name, ref workPointAttribute, 0);
                workPointAttribute.Value = workPoint.Vector;
            }
        }

        /// <summary>
        /// Same as the root version, but for an assembly component's own work points on its
        /// part-manager assembly.
        /// </summary>
        void TransferWorkPoints(IPmAssembly pmAssembly, TransferAssemblyComponent assemblyComponent)
        {
            IPmAttribute workPointAttribute = null;
            foreach (TransferWorkPoint workPoint in assemblyComponent.WorkPoints)
            {
                pmAssembly.CreateAndAddAttribute(ePMAttributeType.PMAttrAssemblyWorkPoint, workPoint.Name, ref workPointAttribute, 0);
                workPointAttribute.Value = workPoint.Vector;
            }
        }

        /// <summary>
        /// Part work points are queued with topology id 0 in the shared list and written by
        /// CreatePmPart.
        /// </summary>
        void TransferWorkPoints(TransferPartComponent partComponent, List<AttributeData> createdAttributes)
        {
            foreach (TransferWorkPoint workPoint in partComponent.WorkPoints)
            {
                createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrAssemblyWorkPoint, workPoint.Name, 0, workPoint.Vector));
            }
        }

        /// <summary>
        /// Maps the part's sharing mode to one part-level attribute: None to SharedTopologyNone,
        /// Connections to SharedTopologyMerge and Share to SharedTopologyAuto; any other mode adds
        /// nothing.
        /// </summary>
        void SetSharedTopologyAttribute(TransferPartComponent partComponent, List<AttributeData> createdAttributes)
        {
            switch (partComponent.SharedTopologyAttribute)
            {
                default:
                    break;
                case ShareTopology.None:
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrPartPartShare, "SharedTopology:", 0,
                        eSharedTopologyAttribute.SharedTopologyNone));
                    break;
                case ShareTopology.Connections:
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrPartPartShare, "SharedTopology:", 0,
                        eSharedTopologyAttribute.SharedTopologyMerge));
                    break;
                case ShareTopology.Share:
                    createdAttributes.Add(AttributeHelper.CreateAttributeData(ePMAttributeType.PMAttrPartPartShare, "SharedTopology:", 0,
                        eSharedTopologyAttribute.SharedTopologyAuto));
                    break;
            }
        }

        /// <summary>
        /// For each distinct part master among the given components, if its first component is a
        /// valid instance and any of its instances is both valid and changed, marks every instance
        /// as changed exactly when it is valid.
        /// </summary>
        void ProcessInstances(List<ITransferComponent> transferComponents)
        {
            List<IPart> masters = new List<IPart>();
            bool changedInstanceFound  = false;

            // Only direct part components of the given list are examined; assemblies and their
            // nested parts are not visited here.
            foreach (TransferPartComponent partComponent in transferComponents.Select(transferComponent => transferComponent as TransferPartComponent).Where(partComponent => partComponent != null))
            {
                // A master is evaluated once, on its first component; later components with the
                // same master are skipped.
                if (!masters.Contains(partComponent.PartMaster))
                {
                    masters.Add(partComponent.PartMaster);

                    if (partComponent.IsValidInstance)
                    {
                        if (partComponent.Instances.Any(instance => (instance.IsValidInstance && instance.IsChanged)))
                        {
                            changedInstanceFound = true;
                        }

                        if (changedInstanceFound)
                        {
                            foreach (TransferPartComponent instancePart in partComponent.Instances)
                            {
                                // Example: instances a (valid, changed), b (valid, unchanged) and
                                // c (invalid) end with a and b changed and c unchanged.
                                instancePart.IsChanged = instancePart.IsValidInstance;
                            }
                        }
                    }
                    // Reset so the next master starts its own test.
                    changedInstanceFound = false;
                }
            }
        }

        /// <summary>
        /// Encodes the key with Encoding.Default and passes the byte count, not the character
        /// count, with the bytes.
        /// </summary>
        void SetRefKey(IPmAssembly pmAssembly, string refKey)
        {
            byte[] refKeyBytes = Encoding.Default.GetBytes(refKey);
            pmAssembly.SetRefKey((UInt32)refKeyBytes.Length, refKeyBytes);
        }
    }
}
