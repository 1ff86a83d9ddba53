/*
 * Builds and maintains the model-manager view of a document: one assembly per valid component, and
 * one part per nominal, mesh or beam body, with BRep topology handed to MelmedexBRepManager.
 * Import walks the root part recursively (ProcessRootPart, ProcessComponent, ProcessPartBodies)
 * and records each moniker-to-reference mapping in the connectivity manager's dictionaries. The
 * update, rename, suppression and delete methods later look those mappings up by moniker.
 * Supplemental data is cached before the body pass and imported after it. Every removal goes
 * through DeleteAssemblyReference or DeletePartReference, which raise events around clearing the
 * dictionaries and the engine object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Melmedex.Common.Interop.AnsCoreObjects;
using CyroTra.Properties;
using CyroTra.Utilities;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.BRep;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.CyroTra.ComponentProcessing
{
    /// <summary>
    /// Service that Manages Bodies
    /// </summary>
    public class MelmedexComponentManager
    {
        /// <summary>
        /// Concrete model manager, obtained by casting the constructor argument with as. The
        /// argument must be a CyroTra instance, or this field is null and every member that reads
        /// it dereferences null.
        /// </summary>
        private readonly CyroTra _modelManager;
        private readonly MelmedexBRepManager _brepManager;

        /// <summary>
        /// Counts UpdateProgress calls since InitializeProgress reset it to zero. It is used as the
        /// absolute step number on the tracker, so it must only ever increase during one import.
        /// </summary>
        private int progressStep;
        /// <summary>
        /// A 250 ms delay task that throttles progress reporting. While it is running, calls only
        /// bump progressStep. The first call after it completes reports progress and clears the
        /// task, so the next call starts a new window.
        /// </summary>
        private System.Threading.Tasks.Task progressThrottle;

        /// <summary>
        /// Interface for component manager.
        /// </summary>
        /// <param name="modelManager"></param>
        public MelmedexComponentManager(ICyroTra modelManager)
        {
            // The BRep manager is built from the interface argument, not from the cast field, so
            // it does not depend on the cast succeeding.
            _modelManager = modelManager as CyroTra;
            _brepManager = new MelmedexBRepManager(modelManager);
        }

        /// <summary>
        /// Interface for the brep manager.
        /// </summary>
        public MelmedexBRepManager BRepManager
        {
            get { return _brepManager; }
        }

        /// <summary>
        /// Create the root assembly and add to dictionary
        /// </summary>
        public IMelmedexAssemblyReference CreateRootAssembly()
        {
            // Wraps the configuration's existing root assembly, names it after the root part and
            // registers it under the root part moniker. Later lookups by a part's parent moniker,
            // such as for bodies that sit directly in the root part, find the root assembly only
            // through this entry, so this must run before those lookups.
            var rootPart = StaticUtilities.GetRootPartFromDocument(Document);
            var rootPartMoniker = rootPart.Moniker;
            var partName = Part.GetPartName(rootPart);
            var rootAssembly = new MelmedexAssemblyReference(_modelManager.ModelManagerQuery, _modelManager.RootConfiguration.RootAssembly);
            _modelManager.ModelManagerEngine.SetComponentDisplayName(rootAssembly, partName);
            ConnectivityManager.AssemblyReferenceDictionary.Add(rootPartMoniker as IMoniker, rootAssembly);
            return rootAssembly;
        }

        /// <summary>
        /// Import or synchronize the model from ModelManager.
        /// </summary>
        public void Import(IMelmedexAssemblyReference rootAssemblyReference, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            // Only the OblaLio runtime gets a progress tracker and an elapsed-time trace. Every
            // other runtime runs the same import with a null tracker, and UpdateProgress also
            // returns early outside this runtime.
            if (RuntimeHelper.Current == RuntimeEnvironment.OblaLio)
            {
                var importStopwatch = new Stopwatch();
                importStopwatch.Start();

                // The using block disposes the tracker when the import ends, including when it
                // throws. In that case the stopwatch trace below is skipped.
                using (var progress = InitializeProgress())
                {
                    Import(rootAssemblyReference, groupInformationProvider, progress);
                }
                importStopwatch.Stop();
                Trace.WriteLine($"Disco: ModelManager Import - complete in {importStopwatch.ElapsedMilliseconds}ms");
            }
            else
            {
                Import(rootAssemblyReference, groupInformationProvider, null);
            }
        }

        /// <summary>
        /// Import or synchronize the model from ModelManager.
        /// </summary>
        /// <param name="rootAssemblyReference">The root assembly reference.</param>
        /// <param name="groupInformationProvider">The group information provider.</param>
        /// <param name="progressTracker">The progress tracker.</param>
        public void Import(IMelmedexAssemblyReference rootAssemblyReference, IMelmedexGroupInformationProvider groupInformationProvider, ProgressTrackerTask progressTracker)
        {
            // Order matters here: spot welds and named selections are cached before
            // ProcessRootPart creates the parts and assemblies. The imports that take the root
            // assembly reference run after it, over the structure the body pass has just
            // registered.
            _modelManager.WriteLogEntryLine(@"Beginning Model Manager Import...");
            var start = SwissClock.SecondsTick;
            // The flag is read once, so both gated blocks see the same value for the whole import.
            var isObjectSynchDisabled = CyroTra.IsObjectSynchDisabled;
            var rootPart = StaticUtilities.GetRootPartFromDocument(Document);
            _modelManager.SupplementalDataManager.MelmedexSpotWeldData.CacheAllSpotWelds();
            if (!isObjectSynchDisabled)
            {
                _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CacheNamedSelections(rootAssemblyReference, groupInformationProvider);
            }
            // Consumes the single extra step that GetNumberOfSteps reserves by starting its count
            // at 1.
            progressTracker?.Step(1);
            ProcessRootPart(rootPart);

            if (!isObjectSynchDisabled)
            {
                _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.ImportNamedSelections(rootAssemblyReference, groupInformationProvider);
                _modelManager.SupplementalDataManager.MelmedexParameterData.ImportDrivenParameters(rootAssemblyReference, groupInformationProvider);
                _modelManager.SupplementalDataManager.MelmedexParameterData.ImportDrivenScriptParameters(rootAssemblyReference, groupInformationProvider);
                _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.ImportCoordinateSystems(rootAssemblyReference);
                _modelManager.SupplementalDataManager.MelmedexPlaneData.ImportPlanes(rootAssemblyReference);
                _modelManager.SupplementalDataManager.ImportWorkPoints(rootAssemblyReference);
                _modelManager.SupplementalDataManager.ProcessMaterialDefinitions(rootAssemblyReference);       
            }
            // Cross-section definitions are processed whether or not object synchronization is
            // disabled.
            _modelManager.SupplementalDataManager.MelmedexCrossSectionData.ProcessCrossSectionDefinitions(rootAssemblyReference);

            // SwissClock.SecondsTick is in seconds, so the difference is logged directly as
            // seconds.
            var elapsed = SwissClock.SecondsTick - start;
            _modelManager.WriteLogEntryLine(@"Completed Model Manager Import in " + elapsed + @" seconds");
            progressTracker?.SetMessage(Resources.ProgressModelPreparationComplete);
        }


        /// <summary>
        /// Used to clean the model for solver and data integration synchronization.
        /// </summary>
        public void ClearForForcedSyncronization()
        {
            // First pass: for every part reference, its attributes are deleted through the
            // supplemental data manager, then the part itself goes through DeletePartReference so
            // the part events fire and the dictionaries are cleared.
            foreach (var partReference in _modelManager.ConnectivityManager.PartReferenceDictionary.GetAllPartReferences())
            {
                foreach (var attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReference(partReference))
                {
                    _modelManager.SupplementalDataManager.DeletePartAttribute(partReference, attributeReference);
                }
                DeletePartReference(partReference);
            }
            var rootPart = StaticUtilities.GetRootPartFromDocument(_modelManager.Document);
            // Second pass over assemblies, walking parts in reverse of the order
            // GetAllPartsFromRoot returns them. Each registered assembly loses its attributes and
            // driven parameters.
            var parts = StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true);
            parts.Reverse();
            foreach (var part in parts)
            {
                var assemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
                if (assemblyReference != null)
                {
                    foreach (var attributeReference in _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.GetAttributesByAssemblyReference(assemblyReference))
                    {
                        _modelManager.SupplementalDataManager.DeleteAssemblyAttribute(assemblyReference, attributeReference);
                    }
                    foreach (var parameterReference in _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.GetParametersByAssemblyReference(assemblyReference))
                    {
                        _modelManager.SupplementalDataManager.MelmedexParameterData.DeleteDrivenParameter(assemblyReference, parameterReference);
                    }
                    // The root assembly loses its attributes and parameters but keeps its
                    // reference and dictionary entry. That entry is the one CreateRootAssembly
                    // registered and the one a following Import writes into.
                    if (part != rootPart)
                    {
                        DeleteAssemblyReference(assemblyReference);
                    }
                }
            }
        }

        /// <summary>
        /// Update nominal bodies.
        /// </summary>
        /// <param name="addedBodies">Added bodies collection.</param>
        /// <param name="changedBodies">Changed bodies collection.</param>
        /// <param name="deletedBodies">Deleted bodies collection.</param>
        public void UpdateNominalBodies(List<INominalBody> addedBodies, List<INominalBody> changedBodies, List<INominalBody> deletedBodies)
        {
            // Each tracker checks its own body for changes, and only valid results are applied in
            // place by the BRep manager. Deletions run next. Added bodies come last and get a new
            // part only when no part reference is mapped to their moniker yet, so bodies that are
            // already mapped are not duplicated.
            foreach (var tracker in NominalBodyUpdateTrackerManager.Trackers)
            {
                var updatesResult = tracker.CheckForUpdates();
                if (updatesResult.IsValid)
                {
                    _brepManager.UpdateNominalBody(updatesResult);
                }
            }
            DeleteNominalBodyParts(deletedBodies);
            foreach (var nominalBody in addedBodies)
            {
                var bodyPartReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
                if (bodyPartReference == null)
                {
                    // Added bodies without an IPart parent are skipped.
                    var parentPart = nominalBody.GetParent<IPart>();
                    if (parentPart != null)
                    {
                        var component = StaticUtilities.GetOwnerComponentForPart(Document, parentPart);
                        // This lookup returns null when no assembly was registered for the parent
                        // part. The null is passed on unchanged as the parent of the new part.
                        var parentAssemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(parentPart.Moniker);
                        ProcessPartNominalBody(parentAssemblyReference, parentPart, component, nominalBody);
                        _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.ProcessNamedSelectionsForNominalBody(nominalBody);
                    }
                }
            }
        }
        /// <summary>
        /// Update mesh bodies.
        /// </summary>
        /// <param name="addedBodies">Added bodies collection.</param>
        /// <param name="changedBodies">Changed bodies collection.</param>
        /// <param name="deletedBodies">Deleted bodies collection.</param>
        public void UpdateMeshBodies(List<IMesh> addedBodies, List<IMesh> changedBodies, List<IMesh> deletedBodies)
        {
            // Changed meshes are rebuilt rather than updated in place: they are appended to both
            // lists, so they are deleted and then recreated. The caller's lists are modified.
            // Example: added [A], changed [B], deleted [C] become added [A, B] and deleted [C, B].
            addedBodies.AddRange(changedBodies);
            deletedBodies.AddRange(changedBodies);

            // Deletion must come first so the old part mapped to a changed mesh's moniker is
            // removed before a new part registers under the same moniker.
            DeleteMeshBodyParts(deletedBodies);
            foreach (var meshBody in addedBodies)
            {
                var parentPart = meshBody.GetParent<IPart>();
                if (parentPart != null)
                {
                    var component = StaticUtilities.GetOwnerComponentForPart(Document, parentPart);
                    var parentAssemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(parentPart.Moniker);
                    ProcessPartMeshBody(parentAssemblyReference, parentPart, component, meshBody);
                }
            }
        }

        /// <summary>
        /// Update beam bodies.
        /// </summary>
        /// <param name="addedBodies">Added bodies collection.</param>
        /// <param name="changedBodies">Changed bodies collection.</param>
        /// <param name="deletedBodies">Deleted bodies collection.</param>
        public void UpdateBeamBodies(List<IBeam> addedBodies, List<IBeam> changedBodies, List<IBeam> deletedBodies)
        {
            // Unlike meshes, changed beams are updated in place by the BRep manager. After new
            // beams are added, the cross-section definitions of the whole root assembly are
            // reprocessed.
            foreach (var beamBody in changedBodies)
            {
                _brepManager.UpdateBeamBody(beamBody);
            }

            DeleteBeamBodyParts(deletedBodies);
            foreach (var beamBody in addedBodies)
            {
                var parentPart = beamBody.GetParent<IPart>();
                if (parentPart != null)
                {
                    var component = StaticUtilities.GetOwnerComponentForPart(Document, parentPart);
                    var parentAssemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(parentPart.Moniker);
                    ProcessPartBeamBody(parentAssemblyReference, parentPart, component, beamBody);
                }
            }
            _modelManager.SupplementalDataManager.MelmedexCrossSectionData.ProcessCrossSectionDefinitions(_modelManager.RootAssembly);
        }

        /// <summary>
        /// Update beam bodies on the profile source part.
        /// </summary>
        /// <param name="profilePart">The profile part that contains sketches that define the beam.</param>
        public void UpdateBeamBodyProfileCrossSection(IPart profilePart)
        {
            // Scans every beam of every part in the document, so the cost grows with the total
            // beam count. A beam matches when its SectionSource is the master of the given profile
            // part, which lets an occurrence of the profile part be passed in.
            var parts = StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true);
            foreach (var part in parts)
            {
                var beams = part.GetChildren<IBeam>();
                foreach (var beam in beams)
                {
                    var partMaster = Occurrence.GetMaster(profilePart);
                    if (beam.SectionSource == partMaster)
                    {
                        _modelManager.SupplementalDataManager.MelmedexCrossSectionData.UpdateCrossSectionAttribute(beam);
                        _modelManager.SupplementalDataManager.MelmedexBodyNameData.UpdateBeamBodyNameAttribute(beam);
                        // UpdatePartBeamBodyName renames the part only when it holds exactly one
                        // body.
                        _modelManager.ComponentManager.UpdatePartBeamBodyName(beam);
                    }
                }
            }
        }

        /// <summary>
        /// Insert new part.
        /// </summary>
        /// <param name="part">Added part.</param>
        public void InsertPart(IPart part)
        {
            // Spot welds are re-cached before the new component is processed. The component is
            // always placed under the root assembly, whatever the nesting of the part. Part-scoped
            // coordinate systems, planes and work points follow, then document-wide materials and
            // cross sections.
            _modelManager.SupplementalDataManager.MelmedexSpotWeldData.CacheAllSpotWelds();
            var component = StaticUtilities.GetOwnerComponentForPart(Document, part);
            ProcessComponent(_modelManager.RootAssembly, component);
            _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.ProcessPartCoordinateSystems(_modelManager.RootAssembly, part);
            _modelManager.SupplementalDataManager.MelmedexPlaneData.ProcessPartPlanes(_modelManager.RootAssembly,part);
            _modelManager.SupplementalDataManager.ProcessPartWorkPoints(_modelManager.RootAssembly, part);
            _modelManager.SupplementalDataManager.ProcessMaterialDefinitions(_modelManager.RootAssembly);
            _modelManager.SupplementalDataManager.MelmedexCrossSectionData.ProcessCrossSectionDefinitions(_modelManager.RootAssembly);
        }

        /// <summary>
        /// Create new assembly.
        /// </summary>
        /// <param name="parentPart">Parent part.</param>
        /// <param name="createdPart">Created part.</param>
        public void CreateNewAssembly(IPart parentPart, IPart createdPart)
        {
            // Returns silently when the parent part has no registered assembly. OnAssemblyCreated
            // is raised with the parent reference before the child component is processed.
            var parentAssemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(parentPart.Moniker);
            if (parentAssemblyReference == null)
            {
                return;
            }
            _modelManager.OnAssemblyCreated(_modelManager, parentAssemblyReference);
            var component = StaticUtilities.GetOwnerComponentForPart(Document, createdPart);
            ProcessComponent(parentAssemblyReference, component);
        }

        /// <summary>
        /// Create new assembly.
        /// </summary>
        /// <param name="parentPart">Parent part.</param>
        /// <param name="createdParts">Created parts collection.</param>
        public void CreateNewAssembly(IPart parentPart, List<IPart> createdParts)
        {
            // Same as the single-part overload, except that parts without an owning component are
            // skipped instead of being passed to ProcessComponent.
            var parentAssemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(parentPart.Moniker);
            if (parentAssemblyReference == null)
            {
                return;
            }
            _modelManager.OnAssemblyCreated(_modelManager, parentAssemblyReference);
            foreach (var part in createdParts)
            {
                var component = StaticUtilities.GetOwnerComponentForPart(Document, part);
                if (component != null)
                {
                    ProcessComponent(parentAssemblyReference, component);
                }
            }
        }

        /// <summary>
        /// Delete assembly.
        /// </summary>
        /// <param name="part">Deleted part.</param>
        /// <param name="deleteParts">Determines if child parts must be deleted.</param>
        public void DeleteAssembly(IPart part, bool deleteParts)
        {
            // With deleteParts, this method deletes only the direct child part references that
            // AssemblyQuery returns for this assembly, and it does so before the assembly itself.
            // Nested child assemblies are not visited here.
            var assemblyReferenceToBeDeleted = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
            if (assemblyReferenceToBeDeleted == null)
            {
                return;
            }

            if (deleteParts)
            {
                foreach (var childPartReference in _modelManager.ModelManagerQuery.AssemblyQuery.GetChildPartReferences(assemblyReferenceToBeDeleted))
                {
                    DeletePartReference(childPartReference);
                }
            }
            
            DeleteAssemblyReference(assemblyReferenceToBeDeleted);
        }

        /// <summary>
        /// Update any changes to the assembly name.
        /// </summary>
        /// <param name="part">Assembly part.</param>
        public void UpdateAssemblyName(IPart part)
        {
            // The root assembly is skipped: it is named by CreateRootAssembly and by the document
            // path in ProcessRootPart.
            if (StaticUtilities.IsRootPart(_modelManager.Document, part))
            {
                return;
            }
            var assemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
            if (assemblyReference == null)
            {
                return;
            }
            var partDisplayName = StaticUtilities.GetPartDisplayName(_modelManager.Document, part, null);
            var assemblyDisplayName = _modelManager.ModelManagerQuery.ComponentQuery.GetComponentDisplayName(assemblyReference);
            // Nothing is written when the part display name already equals the assembly's current
            // display name.
            if (partDisplayName == assemblyDisplayName)
            {
                return;
            }
            // The stored name is the moniker, a fixed separator, then the display name. For
            // example, moniker M and name Bracket give "M@#$%=Bracket". UpdatePartBodyName builds
            // part names the same way.
            var partMonikerString = part.Moniker + "@#$%=" + partDisplayName;
            _modelManager.ModelManagerEngine.SetComponentDisplayName(assemblyReference, partMonikerString);
        }

        /// <summary>
        /// Update any changes to the nominal body name.
        /// </summary>
        /// <param name="nominalBody">Nominal body.</param>
        public void UpdatePartNominalBodyName(INominalBody nominalBody)
        {
            // Renames without checking the body count. UpdateSingleBodyPartName adds the one-body
            // rule on top of this method.
            var displayName = CaptionHelper.GetName(nominalBody, true);
            UpdatePartBodyName(nominalBody, displayName);
        }

        /// <summary>
        /// Update part name if part has a single body.
        /// </summary>
        /// <param name="nominalBody">Nominal body.</param>
        public void UpdateSingleBodyPartName(INominalBody nominalBody)
        {
            var partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
            if (partReference == null)
            {
                return;
            }
            var bodies = _modelManager.ModelManagerQuery.PartQuery.GetBodiesInPart(partReference);
            // A part that holds several bodies, such as a shared-topology part, keeps its name.
            if (bodies.Count == 1)
            {
                UpdatePartNominalBodyName(nominalBody);
            }
        }

        /// <summary>
        /// Update any changes to the mesh body name.
        /// </summary>
        /// <param name="meshBody">Mesh body.</param>
        public void UpdatePartMeshBodyName(IMesh meshBody)
        {
            var displayName = CaptionHelper.GetName(meshBody, true);
            UpdatePartBodyName(meshBody, displayName);
        }

        /// <summary>
        /// Update any changes to the beam body name.
        /// </summary>
        /// <param name="beamBody">Beam body.</param>
        public void UpdatePartBeamBodyName(IBeam beamBody)
        {
            // Beam names come from GetBeamDisplayName rather than CaptionHelper, and are applied
            // only when the beam's part holds exactly one body.
            var displayName = beamBody.GetBeamDisplayName();
            var partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference == null)
            {
                return;
            }
            var bodies = _modelManager.ModelManagerQuery.PartQuery.GetBodiesInPart(partReference);
            if (bodies.Count == 1)
            {
                UpdatePartBodyName(beamBody, displayName);
            }
        }

        /// <summary>
        /// Shared by the nominal, mesh and beam rename paths. It returns when the body has no
        /// mapped part; otherwise it stores the moniker, the fixed separator and the display name.
        /// </summary>
        private void UpdatePartBodyName(IEvaluation body, string displayName)
        {
            var partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(body.Moniker);
            if (partReference == null)
            {
                return;
            }
            var bodyMonikerString = body.Moniker + "@#$%=" + displayName;
            _modelManager.ModelManagerEngine.SetComponentDisplayName(partReference, bodyMonikerString);
        }

        /// <summary>
        /// Update any changes in the transformation of body owning components.
        /// </summary>
        /// <param name="part">Part.</param>
        public void UpdateComponentTransform(IPart part)
        {
            // Reapplies the owning component's transform to every direct child part of the part's
            // assembly. OnPartTransformChanged is raised for each part even when
            // ProcessTransformation found the transform unchanged and wrote nothing.
            var assemblyReference = ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
            if (assemblyReference == null)
            {
                return;
            }
            var component = StaticUtilities.GetOwnerComponentForPart(_modelManager.Document, part);
            var childPartReferences = _modelManager.ModelManagerQuery.AssemblyQuery.GetChildPartReferences(assemblyReference);
            foreach (var partReference in childPartReferences)
            {
                ProcessTransformation(partReference, component);
                _modelManager.OnPartTransformChanged(_modelManager, partReference);
            }
        }

        /// <summary>
        /// Update any changes in the suppression state of a part.
        /// </summary>
        /// <param name="part">Part.</param>
        public bool UpdateComponentSuppressionState(IPart part)
        {
            // Recursive post-order pass that writes suppression for this part's assembly and its
            // child parts. It returns true when any descendant body is unsuppressed. Called on the
            // root part, it returns false and changes nothing.
            if (Part.IsRootPart(part))
            {
                return false;
            }
            var hasUnsuppressedDescendant = false;
            foreach (var childComponent in part.Components)
            {
                var partOcc = childComponent.SourceOccurrence;
                if (partOcc == null)
                {
                    continue;
                }
                // Every child is recursed into, with no short-circuit, so each subtree's engine
                // state is written even after an unsuppressed descendant has been found.
                if (UpdateComponentSuppressionState(partOcc))
                {
                    hasUnsuppressedDescendant = true;
                }
            }
            var assemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
            if (assemblyReference == null)
            {
                // A part with no registered assembly only forwards its descendants' result.
                return hasUnsuppressedDescendant;
            }

            foreach (var partReference in _modelManager.ModelManagerQuery.AssemblyQuery.GetChildPartReferences(assemblyReference))
            {
                // For each child part, the entities mapped to it are resolved as a nominal body, a
                // mesh or a beam. The loop stops at the first unsuppressed one. isSuppressed is
                // not reset between entities, so an entity that resolves to none of these types
                // keeps the previous entity's value. Example: [suppressed, unsuppressed] ends with
                // the part unsuppressed. If the first entity resolves to nothing, it counts as
                // unsuppressed.
                var isSuppressed = false;
                foreach (var partRefEntMoniker in _modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partReference))
                {
                    var nominalbody = MonikerUtilities.MonikerResolve(partRefEntMoniker, _modelManager.Document) as INominalBody;
                    if (nominalbody != null)
                    {
                        isSuppressed = SuppressAttributeHelper.IsSuppressed(nominalbody);
                    }

                    var meshBody = MonikerUtilities.MonikerResolve(partRefEntMoniker, _modelManager.Document) as IMesh;
                    if (meshBody != null)
                    {
                        isSuppressed = SuppressAttributeHelper.IsSuppressed(meshBody);
                    }

                    var beamBody = MonikerUtilities.MonikerResolve(partRefEntMoniker, _modelManager.Document) as IBeam;
                    if (beamBody != null)
                    {
                        isSuppressed = SuppressAttributeHelper.IsSuppressed(beamBody);
                    }

                    if (!isSuppressed)
                    {
                        hasUnsuppressedDescendant = true;
                        break;
                    }
                }
                _modelManager.ModelManagerEngine.SuppressPart(partReference, isSuppressed);
            }
            // The assembly is suppressed exactly when nothing below it was found unsuppressed.
            // That includes an assembly with no child parts and no unsuppressed descendants.
            _modelManager.ModelManagerEngine.SuppressAssembly(assemblyReference, !hasUnsuppressedDescendant);
            return hasUnsuppressedDescendant;
        }

        /// <summary>
        /// Update body suppression state.
        /// </summary>
        /// <param name="nominalBody">Suppressed body.</param>
        public void UpdateNominalBodySuppressionState(INominalBody nominalBody)
        {
            // Returns early when the engine's part state already matches the body. Otherwise it
            // writes the part state, recomputes the parent assembly state, updates spot-weld
            // visibility and raises OnSuppressionChanged. The mesh and beam variants below do
            // neither the early return, the spot-weld update nor the event.
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
            var isSuppressed = _modelManager.ModelManagerQuery.PartQuery.IsPartSuppressed(partReference);
            var bodyIsSuppressed = SuppressAttributeHelper.IsSuppressed(nominalBody);
            if (isSuppressed == bodyIsSuppressed)
            {
                return;
            }
            _modelManager.ModelManagerEngine.SuppressPart(partReference, bodyIsSuppressed);
            // The parent assembly is found by the body's Parent moniker. For a body directly in
            // the root part this is the root assembly, which IsSuppressedAssembly always reports
            // as not suppressed.
            var assemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(nominalBody.Parent.Moniker);
            if (assemblyReference != null)
            {
                var childAssemblyIsSuppressed = IsSuppressedAssembly(nominalBody.Parent);
                _modelManager.ModelManagerEngine.SuppressAssembly(assemblyReference, childAssemblyIsSuppressed);
            }
            _modelManager.SupplementalDataManager.MelmedexSpotWeldData.UpdateNominalBodySpotWeldVisibility(nominalBody);
            _modelManager.OnSuppressionChanged(_modelManager, partReference, bodyIsSuppressed);
        }

        /// <summary>
        /// Update body suppression state.
        /// </summary>
        /// <param name="meshBody">Suppressed mesh body.</param>
        public void UpdateMeshBodySuppressionState(IMesh meshBody)
        {
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(meshBody.Moniker);
            var bodyIsSuppressed = SuppressAttributeHelper.IsSuppressed(meshBody);
            _modelManager.ModelManagerEngine.SuppressPart(partReference, bodyIsSuppressed);
            var assemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(meshBody.Parent.Moniker);
            if (assemblyReference != null)
            {
                var childAssemblyIsSuppressed = IsSuppressedAssembly(meshBody.Parent);
                _modelManager.ModelManagerEngine.SuppressAssembly(assemblyReference, childAssemblyIsSuppressed);
            }
        }

        /// <summary>
        /// Update body suppression state.
        /// </summary>
        /// <param name="beamBody">Suppressed beam body.</param>
        public void UpdateBeamBodySuppressionState(IBeam beamBody)
        {
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            // Beam suppression is read from IsSuppressed() on the beam rather than from
            // SuppressAttributeHelper.
            var bodyIsSuppressed = beamBody.IsSuppressed();
            _modelManager.ModelManagerEngine.SuppressPart(partReference, bodyIsSuppressed);
            var assemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(beamBody.Parent.Moniker);
            if (assemblyReference != null)
            {
                var childAssemblyIsSuppressed = IsSuppressedAssembly(beamBody.Parent);
                _modelManager.ModelManagerEngine.SuppressAssembly(assemblyReference, childAssemblyIsSuppressed);
            }
        }
        /// <summary>
        /// Delete nominal body parts.
        /// </summary>
        /// <param name="nominalBody">The nominal body.</param>
        public void DeleteNominalBodyPart(INominalBody nominalBody)
        {
            // Tracking stops after the part is removed, so UpdateNominalBodies no longer polls a
            // tracker for this body.
            DeleteBodyPart(nominalBody);

            NominalBodyUpdateTrackerManager.StopTracking(nominalBody);
        }

        /// <summary>
        /// Delete nominal body parts.
        /// </summary>
        /// <param name="nominalBodies">The nominal bodies collection.</param>
        public void DeleteNominalBodyParts(List<INominalBody> nominalBodies)
        {
            // Each Delete*Parts method first purges parts of entities the part dictionary reports
            // as deleted, then handles the listed bodies. A body already purged has no part
            // mapping left, so DeleteBodyPart returns early for it.
            PurgeDeletedBodyParts();
            foreach (var nominalBody in nominalBodies)
            {
                DeleteNominalBodyPart(nominalBody);
            }
        }

        /// <summary>
        /// Delete mesh body parts.
        /// </summary>
        /// <param name="meshBodies">The mesh bodies collection.</param>
        public void DeleteMeshBodyParts(List<IMesh> meshBodies)
        {
            PurgeDeletedBodyParts();
            foreach (var meshBody in meshBodies)
            {
                DeleteBodyPart(meshBody);
            }
        }

        /// <summary>
        /// Delete beam body parts.
        /// </summary>
        /// <param name="beamBodies">The beam bodies collection.</param>
        public void DeleteBeamBodyParts(List<IBeam> beamBodies)
        {
            PurgeDeletedBodyParts();
            foreach (var beamBody in beamBodies)
            {
                DeleteBodyPart(beamBody);
            }
        }

        /// <summary>
        /// Share topology.
        /// </summary>
        /// <param name="rootAssmeblyReference">The root assembly reference.</param>
        /// <param name="createFaceGroups">The created face groups.</param>
        /// <param name="createdEdgeGroups">The created edge groups.</param>
        /// <param name="createdBeamVertexConnections">The created beam vertex connections.</param>
        public void ShareTopology(IMelmedexAssemblyReference rootAssmeblyReference, ICollection<ISharedTopologyFaceGroup> createFaceGroups, 
            ICollection<ISharedTopologyEdgeGroup> createdEdgeGroups, ICollection<ISharedBeamVertexConnection> createdBeamVertexConnections)
        {
            // Each call uses a new helper built from the model manager.
            var shareTopoHelper = new MelmedexShareTopologyHelper(_modelManager);
            shareTopoHelper.ShareTopology(rootAssmeblyReference, createFaceGroups, createdEdgeGroups, createdBeamVertexConnections);
        }

        /// <summary>
        /// Unshare topology.
        /// </summary>
        /// <param name="deletedFaceGroups">The deleted face groups.</param>
        /// <param name="deletedEdgeGroups">The deleted edge groups.</param>
        /// <param name="deletedBeamVertexConnections">The deleted beam vertex connections.</param>
        public void UnShareTopology(ICollection<ISharedTopologyFaceGroup> deletedFaceGroups, ICollection<ISharedTopologyEdgeGroup> deletedEdgeGroups, 
            ICollection<ISharedBeamVertexConnection> deletedBeamVertexConnections)
        {
            var shareTopoHelper = new MelmedexShareTopologyHelper(_modelManager);
            // The helper returns the topology references left after the given groups are removed.
            // Each one that no longer shares topology with any other body, and whose body is not
            // deleted, gets its own new part under the owning part's assembly. Its topology is
            // moved there and the part is suppressed to match the body. References still shared
            // stay where they are.
            var newTopoRefs = new MelmedexShareTopologyHelper(_modelManager).UnShareTopology(deletedFaceGroups, deletedEdgeGroups, deletedBeamVertexConnections);
            foreach (var topoRef in newTopoRefs)
            {
                // First() throws when a returned reference has no mapped entity, so every
                // reference the helper returns must have at least one. Only the first entity's
                // body decides how the reference is handled.
                var firstTopoLabel = 
                    _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetEntitiesByTopologyReference(topoRef).First();
                var bodyEvaluation = MonikerUtilities.MonikerResolve(firstTopoLabel.GetMoniker(_modelManager), _modelManager.Document);
                var body = bodyEvaluation as INominalBody;
                if (body != null)
                {
                    if (!body.IsDeleted && !_modelManager.ModelManagerQuery.TopologyQuery.IsSharingTopoWithAnyOtherBody(topoRef))
                    {
                        var part = body.GetParent<IPart>();
                        if (part != null)
                        {
                            var component = StaticUtilities.GetOwnerComponentForPart(Document, part);
                            var parentAssemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
                            if (parentAssemblyReference != null)
                            {
                                // CreateNominalBodyPart maps the body moniker to the new part and
                                // applies the component transform. MoveBodiesToPart then relocates
                                // the existing topology into it.
                                var partReference = CreateNominalBodyPart(parentAssemblyReference, part, component, body);
                                shareTopoHelper.MoveBodiesToPart(partReference, new List<IMelmedexTopologyReference>() { topoRef });
                                if (SuppressAttributeHelper.IsSuppressed(body))
                                {
                                    _modelManager.ModelManagerEngine.SuppressPart(partReference, true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Entities that do not resolve to a nominal body are tried as beams. Anything
                    // else is left untouched.
                    var beam = MonikerUtilities.MonikerResolve(firstTopoLabel.GetMoniker(_modelManager), _modelManager.Document) as IBeam;
                    if (beam != null)
                    {
                        if (!beam.IsDeleted && !_modelManager.ModelManagerQuery.TopologyQuery.IsSharingTopoWithAnyOtherBody(topoRef))
                        {
                            var part = beam.GetParent<IPart>();
                            if (part != null)
                            {
                                var component = StaticUtilities.GetOwnerComponentForPart(Document, part);
                                var parentAssemblyReference = _modelManager.ConnectivityManager.AssemblyReferenceDictionary.GetAssemblyReferenceByEntity(part.Moniker);
                                if (parentAssemblyReference != null)
                                {
                                    var partReference = CreateBeamBodyPart(parentAssemblyReference, part, component, beam);
                                    shareTopoHelper.MoveBodiesToPart(partReference, new List<IMelmedexTopologyReference>() { topoRef });
                                    if (SuppressAttributeHelper.IsSuppressed(beam))
                                    {
                                        _modelManager.ModelManagerEngine.SuppressPart(partReference, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #region Private Methods

        private IMelmedexConnectivityManager ConnectivityManager
        {
            get { return _modelManager.ConnectivityManager; }
        }

        private MelmedexNominalBodyUpdateTrackerManager NominalBodyUpdateTrackerManager
        {
            // The tracker manager is cast with as. Callers dereference it directly, so the model
            // manager's BodyTrackerUpdateManager must be this type.
            get { return _modelManager.BodyTrackerUpdateManager as MelmedexNominalBodyUpdateTrackerManager; }
        }

        private IDocument Document
        {
            get { return _modelManager.Document; }
        }

        /// <summary>
        /// The root assembly is renamed to the document path only when the document has one;
        /// otherwise it keeps the name set by CreateRootAssembly.
        /// </summary>
        private void ProcessRootPart(IPart rootPart)
        {
            var rootAssemblyReference = _modelManager.RootAssembly;
            var documentPath = DocManager.Instance.GetDocumentPath(Document);
            if (!string.IsNullOrEmpty(documentPath))
            {
                _modelManager.ModelManagerEngine.SetComponentDisplayName(rootAssemblyReference, documentPath);
            }
            // Shared-topology bodies are processed before the component walk. The later per-body
            // calls return early for any body whose moniker already has a topology reference.
            ProcessShareTopologyBodies(rootAssemblyReference, rootPart);
            var componentsCount = rootPart.Components.Count;
            var componentsIndex = 0;
            foreach (var component in rootPart.Components)
            {
                // Progress is reported once per top-level component, with a 1-based index. Nested
                // components are not reported at this level.
                UpdateProgress(++componentsIndex, componentsCount, Resources.ProgressProcessingComponents);
                ProcessComponent(rootAssemblyReference, component);
            }
            // The root part's own bodies come last. With a null component, ProcessTransformation
            // leaves their parts untransformed.
            ProcessPartBodies(rootAssemblyReference, rootPart, null);
        }

        /// <summary>
        /// Resets the shared counter and throttle, so progress from a previous import does not
        /// carry over, then sizes the tracker with the estimated step count.
        /// </summary>
        private ProgressTrackerTask InitializeProgress()
        {
            progressStep = 0;
            progressThrottle = null;
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            var steps = GetNumberOfSteps();
            stopwatch.Stop();
            Trace.WriteLine($"Disco: ModelManager GetNumberOfSteps - {steps} in {stopwatch.ElapsedMilliseconds}ms");
            return new ProgressTrackerTask(Resources.ProgressPreparingModel, steps, false);
        }

        [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Swallow all exceptions.")]
        private void UpdateProgress(int index, int total, string message)
        {
            // Without a running tracker, or outside the OblaLio runtime, the call returns before
            // counting. Otherwise every call counts, but at most one message is sent per 250 ms
            // window. The very first call creates the delay and returns, because the delay is not
            // yet complete. The message uses the caller's index and total.
            var progressTracker = ProgressTracker.Instance;
            if (progressTracker == null || !progressTracker.IsRunning || RuntimeHelper.Current != RuntimeEnvironment.OblaLio)
            {
                return;
            }

            progressStep++;
            if (progressThrottle == null)
            {
                progressThrottle = System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(250));
            }

            if (!progressThrottle.IsCompleted)
            {
                return;
            }
            progressThrottle = null;

            var progressMessage = string.Format(Resources.ProgressSynchronizationMessage, message, index, total);

            // The step count is only an estimate, so the step is clamped. For example, with
            // StepCount 100 and progressStep 130, step 100 is reported.
            var step = progressStep <= progressTracker.StepCount ? progressStep : progressTracker.StepCount;
            progressTracker.Step(step, progressMessage ?? "");
        }

        /// <summary>
        /// The estimate is 1, plus the root part's bodies, meshes, edges and faces, plus one per
        /// root component, plus each component subtree. Example: a root with one body of 12 edges
        /// and 6 faces and two components, each a part of the same shape with no children, gives 1
        /// + 19 + 2 + 2×19 = 60.
        /// </summary>
        private int GetNumberOfSteps()
        {
            var rootPart = StaticUtilities.GetRootPartFromDocument(Document);
            int steps = 1;
            steps += GetProgressSteps(rootPart);
            steps += rootPart.Components.Count;
            foreach (var childComponent in rootPart.Components)
            {
                steps += GetProgressSteps(childComponent);
            }
            return steps;
        }

        /// <summary>
        /// Uses the same filters as ProcessComponent, which skips invalid assemblies and
        /// external-reference children, so the count follows what will actually be processed. The
        /// component itself adds no step here.
        /// </summary>
        private int GetProgressSteps(IComponent component)
        {
            var steps = 0;
            var partOcc = component.SourceOccurrence;
            if (partOcc == null || !IsValidAssembly(partOcc))
            {
                return steps;
            }
            steps += GetProgressSteps(partOcc);
            foreach (var childComponent in partOcc.Components)
            {
                var occ = childComponent.SourceOccurrence;
                if (occ != null && occ.Type != PartType.ExternalReference)
                {
                    steps += GetProgressSteps(childComponent);

                }
            }
            return steps;
        }

        /// <summary>
        /// Counts bodies, meshes, and the edges and faces of each body. Beams add nothing, matching
        /// ProcessPartBodies, which reports no progress for beams.
        /// </summary>
        private int GetProgressSteps(IPart part)
        {
            var steps = 0;
            steps += part.Bodies.Count;
            steps += part.Meshes.Count;
            foreach (var body in part.Bodies)
            {
                steps += body.Edges.Count;
                steps += body.Faces.Count;
            }
            return steps;
        }

        /// <summary>
        /// Components without a source occurrence or not passing IsValidAssembly are skipped with
        /// their whole subtree. The order is: create and register the assembly, process its bodies,
        /// recurse into non-external children, then set its suppression.
        /// </summary>
        private void ProcessComponent(IMelmedexAssemblyReference parentAssembly, IComponent component)
        {
            var partOcc = component.SourceOccurrence;
            if (partOcc == null || !IsValidAssembly(partOcc))
            {
                return;
            }
            var assemblyReference = CreateAssembly(parentAssembly, component);
            ProcessPartBodies(assemblyReference, partOcc, component);
            foreach (var childComponent in partOcc.Components)
            {
                var occ = childComponent.SourceOccurrence;
                if (occ != null && occ.Type != PartType.ExternalReference)
                {
                    ProcessComponent(assemblyReference, childComponent);
                }
            }
            var isSuppressed = IsSuppressedAssembly(partOcc);
            _modelManager.ModelManagerEngine.SuppressAssembly(assemblyReference, isSuppressed);
        }

        /// <summary>
        /// Both branches do the same work. The cast only selects the IPartOcc collections, so an
        /// occurrence's own body, mesh and beam occurrences are processed, each with its own
        /// moniker.
        /// </summary>
        private void ProcessPartBodies(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component)
        {
            if (part is IPartOcc)
            {
                var partOcc = (IPartOcc)part;
                var bodyCount = partOcc.Bodies.Count;
                var bodyIndex = 0;
                foreach (var bodyOcc in partOcc.Bodies)
                {
                    UpdateProgress(++bodyIndex, bodyCount, Resources.ProgressProcessingBodies);
                    ProcessPartNominalBody(parentAssembly, partOcc, component, bodyOcc);
                }
                var meshCount = partOcc.Meshes.Count;
                var meshIndex = 0;
                foreach (var meshOcc in partOcc.Meshes)
                {
                    UpdateProgress(++meshIndex, meshCount, Resources.ProgressProcessingMeshes);
                    ProcessPartMeshBody(parentAssembly, partOcc, component, meshOcc);
                }

                foreach (var beamOcc in partOcc.GetChildren<IBeam>())
                {
                    ProcessPartBeamBody(parentAssembly, partOcc, component, beamOcc);
                }
            }
            else
            {
                var bodyCount = part.Bodies.Count;
                var bodyIndex = 0;
                foreach (var body in part.Bodies)
                {
                    UpdateProgress(++bodyIndex, bodyCount, Resources.ProgressProcessingBodies);
                    ProcessPartNominalBody(parentAssembly, part, component, body);
                }

                var meshCount = part.Meshes.Count;
                var meshIndex = 0;
                foreach (var meshBody in part.Meshes)
                {
                    UpdateProgress(++meshIndex, meshCount, Resources.ProgressProcessingMeshes);
                    ProcessPartMeshBody(parentAssembly, part, component, meshBody);
                }

                foreach (var beam in part.GetChildren<IBeam>())
                {
                    ProcessPartBeamBody(parentAssembly, part, component, beam);
                }
            }
        }

        /// <summary>
        /// Collects the root part's shared face groups, edge groups and beam vertex connections,
        /// stores them, and maps bodies to sharing info. Each info without a part gets one part
        /// under the root assembly, and all of its owner bodies are registered to that part.
        /// Example: if bodies A and B map to the same info object, A's turn creates the part for
        /// both, and B's turn is skipped because PartReference is then set.
        /// </summary>
        private void ProcessShareTopologyBodies(IMelmedexAssemblyReference rootAssembly, IPart part)
        {
            var faceGrps = part.GetChildren<ISharedTopologyFaceGroup>();
            var edgeGrps = part.GetChildren<ISharedTopologyEdgeGroup>();
            var beamVertexConns = part.GetChildren<ISharedBeamVertexConnection>();
            MelmedexShareTopologyHelper.StoreSharedTopologyInfo(_modelManager, faceGrps, edgeGrps, beamVertexConns);

            var nomBodyInfoMap =
                MelmedexShareTopologyHelper.PopulateNomBodyToShareTopoInfoDict(_modelManager.ConnectivityManager.SharedTopologyGroupDictionary,
                faceGrps, edgeGrps,beamVertexConns);

            var newPartCreated = new HashSet<SharingTopologyInfo>();
            foreach (var nomBodyInfo in nomBodyInfoMap)
            {
                var sharingInfo = nomBodyInfo.Value;
                if (sharingInfo.PartReference == null)
                {
                    // Shared parts always use UnitNMM and the fixed ShareTopology names, not
                    // GetUnits or the body captions.
                    var bodyPartReference = _modelManager.ModelManagerEngine.CreatePart(rootAssembly, ePartUnitType.UnitNMM, "ShareTopology", "ShareTopology");

                    foreach (var nomBodyOwnerMoniker in sharingInfo.OwnerBodyTopologyLabels)
                    {
                        var bodyEval = MonikerUtilities.MonikerResolve(nomBodyOwnerMoniker.GetMoniker(_modelManager), _modelManager.Document);
                        var nominalBody = bodyEval as INominalBody;
                        if (nominalBody != null)
                        {
                            ConnectivityManager.PartReferenceDictionary.Add(nominalBody.Moniker, bodyPartReference);
                            var component = StaticUtilities.GetOwnerComponentForPart(_modelManager.Document, nominalBody.Parent);
                            // Because the part reference is passed explicitly, no new part is
                            // created, and ProcessTransformation, which only runs inside the
                            // Create*Part methods, is not applied to shared parts.
                            ProcessPartNominalBody(null, null, component, nominalBody, bodyPartReference);
                        }
                        else
                        {
                            var beamBody = bodyEval as IBeam;
                            if (beamBody != null)
                            {
                                ConnectivityManager.PartReferenceDictionary.Add(beamBody.Moniker, bodyPartReference);
                                IComponent component = StaticUtilities.GetOwnerComponentForPart(_modelManager.Document, beamBody.Parent);
                                ProcessPartBeamBody(null, null, component, beamBody, bodyPartReference);
                            }
                        }
                    }
                    sharingInfo.PartReference = bodyPartReference;
                    newPartCreated.Add(sharingInfo);
                }
            }

            // Only the infos whose parts were created in this call are passed on for topology
            // sharing.
            MelmedexShareTopologyHelper.SharedBRepTopology(_modelManager, newPartCreated);
        }

        /// <summary>
        /// Skips bodies that already have a topology reference. Otherwise it creates a part unless
        /// one is given, and hands BRep processing to the BRep manager along with UpdateProgress as
        /// a callback. It then adds spot welds and pinned datum points, records the part against
        /// the master definition, starts tracking the body and applies suppression.
        /// </summary>
        private void ProcessPartNominalBody(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component, INominalBody nominalBody,
            IMelmedexPartReference partReference = null)
        {
            var topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                new MelmedexMonikerLabel(nominalBody.Moniker));
            if (topologyReference != null)
            {
                return;
            }
            // BodyInstanceDictionary is keyed by the master definition id, so every occurrence of
            // the same master adds its part under one key.
            var bodyDef = Occurrence.GetMaster(nominalBody).Definition;
            if (partReference == null)
            {
                if (ConnectivityManager.BodyInstanceDictionary.HasInstancedReference(bodyDef.Id.ToSCObjectId()))
                {
                    partReference = CreateNominalBodyPart(parentAssembly, part, component, nominalBody);
                }
                else
                {
                    partReference = CreateNominalBodyPart(parentAssembly, part, component, nominalBody);
                }
            }
            _brepManager.ProcessNominalBody(partReference, nominalBody, component, UpdateProgress);
            if (partReference != null)
            {
                _modelManager.SupplementalDataManager.MelmedexSpotWeldData.ProcessPartSpotWelds(partReference, nominalBody);
                _modelManager.SupplementalDataManager.ProcessPartPinnedDatumPoints(part, partReference, nominalBody);
                ConnectivityManager.BodyInstanceDictionary.Add(bodyDef.Id.ToSCObjectId(), partReference);

                NominalBodyUpdateTrackerManager.StartTracking(nominalBody);

                if (SuppressAttributeHelper.IsSuppressed(nominalBody))
                {
                    _modelManager.ModelManagerEngine.SuppressPart(partReference, true);
                }
            }
        }

        /// <summary>
        /// Meshes have no topology-reference check, so each call creates a new part.
        /// UpdateMeshBodies therefore deletes a mesh's part before processing it again.
        /// </summary>
        private void ProcessPartMeshBody(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component, IMesh meshBody)
        {
            var bodyDef = Occurrence.GetMaster(meshBody).Definition;
            IMelmedexPartReference partReference = null;
            if (ConnectivityManager.BodyInstanceDictionary.HasInstancedReference(bodyDef.Id.ToSCObjectId()))
            {
                partReference = CreateMeshBodyPart(parentAssembly, part, component, meshBody);
                _brepManager.ProcessMeshBody(partReference, meshBody);
            }
            else
            {
                partReference = CreateMeshBodyPart(parentAssembly, part, component, meshBody);
                _brepManager.ProcessMeshBody(partReference, meshBody);
            }

            if (partReference != null)
            {
                ConnectivityManager.BodyInstanceDictionary.Add(bodyDef.Id.ToSCObjectId(), partReference);
                if (SuppressAttributeHelper.IsSuppressed(meshBody))
                {
                    _modelManager.ModelManagerEngine.SuppressPart(partReference, true);
                }
            }
        }

        /// <summary>
        /// Same flow as nominal bodies, but without spot welds, datum points or tracking.
        /// Suppression is read from the beam's own IsSuppressed().
        /// </summary>
        private void ProcessPartBeamBody(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component, IBeam beamBody,
            IMelmedexPartReference partReference = null)
        {
            var topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                new MelmedexMonikerLabel(beamBody.Moniker));
            if (topologyReference != null)
            {
                return;
            }
            var bodyDef = Occurrence.GetMaster(beamBody).Definition;
            if (partReference == null) 
            {
                if (ConnectivityManager.BodyInstanceDictionary.HasInstancedReference(bodyDef.Id.ToSCObjectId()))
                {
                    partReference = CreateBeamBodyPart(parentAssembly, part, component, beamBody);
                }
                else
                {
                    partReference = CreateBeamBodyPart(parentAssembly, part, component, beamBody);
                }
            }
            _brepManager.ProcessBeamBody(partReference, beamBody, component);

            if (partReference != null)
            {
                ConnectivityManager.BodyInstanceDictionary.Add(bodyDef.Id.ToSCObjectId(), partReference);
                if (beamBody.IsSuppressed())
                {
                    _modelManager.ModelManagerEngine.SuppressPart(partReference, true);
                }
            }
        }

        private bool HasChildrenBodies(IPart part)
        {
            var hasBodies = GetPartNominalBodies(part).Count != 0;
            var hasBeamBodies = GetPartBeamBodies(part).Count != 0;
            var hasMeshBodies = GetPartMeshBodies(part).Count != 0;
            return hasBodies || hasBeamBodies || hasMeshBodies;
        }

        /// <summary>
        /// Checks nominal bodies, then beams, then meshes, and returns at the first unsuppressed
        /// one.
        /// </summary>
        private bool HasUnsuppressedBodies(IPart part)
        {
            foreach (var nominalBody in GetPartNominalBodies(part))
            {
                if (!SuppressAttributeHelper.IsSuppressed(nominalBody))
                {
                    return true;
                }
            }
            foreach (var beamBody in GetPartBeamBodies(part))
            {
                if (!SuppressAttributeHelper.IsSuppressed(beamBody))
                {
                    return true;
                }
            }
            foreach (var meshBody in GetPartMeshBodies(part))
            {
                if (!SuppressAttributeHelper.IsSuppressed(meshBody))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the part itself is not an external reference, or when some non-external child
        /// subtree is valid. Example: an external-reference part with one non-external child is
        /// valid; one with only external-reference children is not. The whole subtree is visited in
        /// every case.
        /// </summary>
        private bool IsValidAssembly(IPart part)
        {
            var isValid = false;
            foreach (var childComponent in part.Components)
            {
                var childPartOcc = childComponent.SourceOccurrence;
                if (childPartOcc != null && childPartOcc.Type != PartType.ExternalReference && IsValidAssembly(childPartOcc))
                {
                    isValid = true;
                }
            }
            if (part.Type != PartType.ExternalReference)
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// The root part is never suppressed. Any other part is suppressed only when it has at
        /// least one body, all of its bodies are suppressed, and no non-external child subtree is
        /// unsuppressed. So a part with no bodies of its own is never suppressed, even if all its
        /// children are.
        /// </summary>
        private bool IsSuppressedAssembly(IPart part)
        {
            if (Part.IsRootPart(part))
            {
                return false;
            }
            var shouldBeSuppressed = true;
            foreach (var childComponent in part.Components)
            {
                var childPartOcc = childComponent.SourceOccurrence;
                if (childPartOcc != null && childPartOcc.Type != PartType.ExternalReference && !IsSuppressedAssembly(childPartOcc))
                {
                    shouldBeSuppressed = false;
                }
            }
            if (!HasChildrenBodies(part))
            {
                shouldBeSuppressed = false;
            }
            if (HasUnsuppressedBodies(part))
            {
                shouldBeSuppressed = false;
            }
            return shouldBeSuppressed;
        }

        /// <summary>
        /// Returns the occurrence's collection when the part is an IPartOcc, so occurrence bodies
        /// are used instead of the master's. The two helpers below follow the same rule.
        /// </summary>
        private ICollection<INominalBody> GetPartNominalBodies(IPart part)
        {
            var partOcc = part as IPartOcc;
            if (partOcc == null)
            {
                return part.Bodies;
            }
            return partOcc.Bodies;
        }

        private ICollection<IBeam> GetPartBeamBodies(IPart part)
        {
            var partOcc = part as IPartOcc;
            if (partOcc == null)
            {
                return part.GetChildren<IBeam>();
            }
            return partOcc.GetChildren<IBeam>();
        }

        private ICollection<IMesh> GetPartMeshBodies(IPart part)
        {
            var partOcc = part as IPartOcc;
            if (partOcc == null)
            {
                return part.Meshes;
            }
            return partOcc.Meshes;
        }

        /// <summary>
        /// The caller must have checked that SourceOccurrence is not null; ProcessComponent does.
        /// The assembly is registered under the occurrence moniker, which is what later lookups by
        /// part.Moniker use.
        /// </summary>
        private IMelmedexAssemblyReference CreateAssembly(IMelmedexAssemblyReference parentAssembly, IComponent component)
        {
            var bodyOcc = component.SourceOccurrence;

            var internalName = ((IPart)bodyOcc).Moniker.ToString();
            var displayName = StaticUtilities.GetPartDisplayName(_modelManager.Document, bodyOcc, component);
            var assemblyReference = _modelManager.ModelManagerEngine.CreateAssembly(parentAssembly, internalName, displayName);
            ConnectivityManager.AssemblyReferenceDictionary.Add(((IPart)bodyOcc).Moniker, assemblyReference);
            return assemblyReference;
        }

        /// <summary>
        /// The display name comes from the master body. The part also gets a tolerance attribute
        /// set to the length accuracy, and the component transform.
        /// </summary>
        private IMelmedexPartReference CreateNominalBodyPart(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component, INominalBody nominalBody)
        {
            var internalName = nominalBody.Moniker.ToString();
            var displayName = CaptionHelper.GetName(Occurrence.GetMaster(nominalBody), true);
            var partReference = CreatePartReference(parentAssembly, nominalBody.Moniker, internalName, displayName, GetUnits(part));

            _modelManager.SupplementalDataManager.CreatePartToleranceAttribute(partReference, Accuracy.LengthAccuracy);

            ProcessTransformation(partReference, component);
            return partReference;
        }

        /// <summary>
        /// Mesh parts get neither a tolerance attribute nor a component transform.
        /// </summary>
        private IMelmedexPartReference CreateMeshBodyPart(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component, IMesh meshBody)
        {
            var internalName = meshBody.Moniker.ToString();
            var displayName = CaptionHelper.GetName(Occurrence.GetMaster(meshBody), true);
            var partReference = CreatePartReference(parentAssembly, meshBody.Moniker, internalName, displayName, GetUnits(part));

            return partReference;
        }

        private IMelmedexPartReference CreateBeamBodyPart(IMelmedexAssemblyReference parentAssembly, IPart part, IComponent component, IBeam beamBody)
        {
            var internalName = beamBody.Moniker.ToString();
            var displayName = beamBody.GetBeamDisplayName();
            var partReference = CreatePartReference(parentAssembly, beamBody.Moniker, internalName, displayName, GetUnits(part));
            ProcessTransformation(partReference, component);
            return partReference;
        }

        /// <summary>
        /// Returns UnitNMM unless the DiscoSmallUnits option is on and the part's units have a
        /// small length scale, in which case it returns UnitUKS.
        /// </summary>
        private ePartUnitType GetUnits(IPart part)
        {
            var unit = ePartUnitType.UnitNMM;
            if (!IncubatorOptions.DiscoSmallUnits)
            {
                return unit;
            }
            var partUnits = DocumentUnitHelper.GetUnits(part);
            if (!partUnits.IsLengthScaleSmall)
            {
                return unit;
            }
            return ePartUnitType.UnitUKS;
        }

        /// <summary>
        /// The moniker is mapped before OnPartCreated is raised, so event handlers can already look
        /// the part up by its body.
        /// </summary>
        private IMelmedexPartReference CreatePartReference(IMelmedexAssemblyReference parentAssembly, IMoniker bodyMoniker, string internalName, string displayName, ePartUnitType units)
        {
            var partReference = _modelManager.ModelManagerEngine.CreatePart(parentAssembly, units, internalName, displayName);
            ConnectivityManager.PartReferenceDictionary.Add(bodyMoniker, partReference);
            _modelManager.OnPartCreated(_modelManager, partReference);
            return partReference;
        }

        /// <summary>
        /// A null component leaves the part untransformed. Mirror transforms are replaced by
        /// identity. The 4×4 matrix is copied element by element and written only when it differs
        /// from the engine's current transform.
        /// </summary>
        private void ProcessTransformation(IMelmedexPartReference partReference, IComponent component)
        {
            if (component == null)
            {
                return;
            }

            var transformMatrix = StaticUtilities.GetComponentTransform(component);
            var transform = transformMatrix.IsMirror ? Matrix.Identity : transformMatrix;

            var melmedexTransformMatrix = new AnsTransform();
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    melmedexTransformMatrix.set_At(i, j, transform[i, j]);
                }
            }
            var currentTransform = _modelManager.ModelManagerQuery.ComponentQuery.GetComponentTransform(partReference);
            var matrix = new MelmedexTransformationDefinition(melmedexTransformMatrix);
            if (!currentTransform.Equals(matrix))
            {
                _modelManager.ModelManagerEngine.SetComponentTransform(partReference, matrix);
            }
        }

        /// <summary>
        /// For each deleted entity still mapped to a part: when the part holds several entities,
        /// only that entity's topology is deleted and its mapping dropped; when it holds only that
        /// entity, the whole part goes through DeletePartReference. Example: a shared part with A
        /// and B. Deleting A removes A's topology. Deleting B afterwards deletes the part.
        /// </summary>
        private void PurgeDeletedBodyParts()
        {
            foreach (var entityReference in ConnectivityManager.PartReferenceDictionary.GetDeletedEntities())
            {
                var partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(entityReference);
                if (partReference != null)
                {
                    var entityReferences = new HashSet<IMoniker>(ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partReference), new MonikerEqualityComparer());
                    if (entityReferences.Contains(entityReference))
                    {
                        if (entityReferences.Count > 1)  //If there are multiple bodies associated with this part, just delete the body, not the part.
                        {
                            _modelManager.ModelManagerEngine.DeleteBodies(new List<IMelmedexTopologyReference>() {ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(entityReference))});
                            ConnectivityManager.PartReferenceDictionary.RemoveEntity(entityReference);
                        }
                        else    //If there is only 1 body in this part, delete both the part and the body
                        {
                            DeletePartReference(partReference);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the body has a topology reference, its enclosure attribute is deleted first. The
        /// several-or-one entity rule then works as in PurgeDeletedBodyParts.
        /// </summary>
        private void DeleteBodyPart(IEvaluation body)
        {
            var bodyPart = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(body.Moniker);
            if (bodyPart == null)
            {
                return;
            }
            var topologyReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                new MelmedexMonikerLabel(body.Moniker));
            if (topologyReference != null)
            {
                _modelManager.SupplementalDataManager.DeleteEnclosureBodyEnclosureAttribute(bodyPart, topologyReference);
            }
            var bodyPartTransformationDefinition = ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(bodyPart);
            var entityReferences = new HashSet<IMoniker>(bodyPartTransformationDefinition, new MonikerEqualityComparer());
            if (entityReferences.Contains(body.Moniker))
            {
                if (entityReferences.Count > 1)  //If there are multiple bodies associated with this part, just delete the body, not the part.
                {
                    _modelManager.ModelManagerEngine.DeleteBodies(new List<IMelmedexTopologyReference>() { ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(body.Moniker))});
                    ConnectivityManager.PartReferenceDictionary.RemoveEntity(body.Moniker);
                }
                else    //If there is only 1 body in this part, delete both the part and the body
                {
                    DeletePartReference(bodyPart);
                }
            }
        }

        /// <summary>
        /// OnAssemblyAboutToBeDeleted fires while the dictionary entries still exist. The
        /// attribute, parameter and assembly entries are then removed, the engine assembly is
        /// deleted, and OnAssemblyDeleted fires.
        /// </summary>
        private void DeleteAssemblyReference(IMelmedexAssemblyReference assemblyReferenceToBeDeleted)
        {
            _modelManager.OnAssemblyAboutToBeDeleted(_modelManager, assemblyReferenceToBeDeleted);
            ConnectivityManager.AssemblyAttributeReferencesDictionary.RemoveAttributesByAssemblyReference(assemblyReferenceToBeDeleted);
            ConnectivityManager.AssemblyParameterReferencesDictionary.RemoveParametersByAssemblyReference(assemblyReferenceToBeDeleted);
            ConnectivityManager.AssemblyReferenceDictionary.RemoveByAssemblyReference(assemblyReferenceToBeDeleted);
            _modelManager.ModelManagerEngine.DeleteAssembly(assemblyReferenceToBeDeleted);
            _modelManager.OnAssemblyDeleted(_modelManager, assemblyReferenceToBeDeleted);
        }

        /// <summary>
        /// Mirrors DeleteAssemblyReference for parts: the about-to-be-deleted event fires first,
        /// then the attribute, part, body-instance and topology entries are removed, the engine
        /// part is deleted, and the deleted event fires.
        /// </summary>
        private void DeletePartReference(IMelmedexPartReference partReferenceToBeDeleted)
        {
            _modelManager.OnPartAboutToBeDeleted(_modelManager, partReferenceToBeDeleted);
            ConnectivityManager.PartAttributeReferencesDictionary.RemoveAttributesByPartReference(partReferenceToBeDeleted);
            ConnectivityManager.PartReferenceDictionary.RemoveByPartReference(partReferenceToBeDeleted);
            ConnectivityManager.BodyInstanceDictionary.RemoveByPartReference(partReferenceToBeDeleted);
            ConnectivityManager.TopologyReferenceDictionary.RemoveByPartReference(partReferenceToBeDeleted);
            _modelManager.ModelManagerEngine.DeletePart(partReferenceToBeDeleted);
            _modelManager.OnPartDeleted(_modelManager, partReferenceToBeDeleted);
        }

        #endregion
    }
}
