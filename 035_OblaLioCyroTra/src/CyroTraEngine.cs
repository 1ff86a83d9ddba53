namespace OblaLio.CyroTra
{
    using System;
    using System.Collections.Generic;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.MelmedexBRep;
    using Melmedex.Common.Interop.MelmedexBRepTypes;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using WelsaFen;
    using WelsaFen.Adapter.Configuration.COM;

    using WelsaFen.Engine.COM;
    using WelsaFen.ReferenceManager.COM;
    using WelsaFen.RollmarkManager.Configuration.COM;
    using OblaLio.ElroNia;
    using OblaLio.CyroTra.BRep;
    using OblaLio.CyroTra.ComponentReferences;
    using OblaLio.CyroTra.SupplementalDataProcessing;
    using OblaLio.ElroNia.BRep;
    using OblaLio.ElroNia.ComponentReferences;
    using OblaLio.ElroNia.SupplementalDataReferences;
    using OblaLio.Collections;

    /// <summary>
    /// The base engine.
    /// </summary>
    public class CyroTraEngine : ICyroTraEngine
    {
        /// <summary>
        /// The model manager query.
        /// </summary>
        private readonly ICyroTraQuery _modelManagerQuery;

        /// <summary>
        /// The model manager engine com.
        /// </summary>
        private readonly IWelsaFenEngineCOM _modelManagerEngineCOM;

        /// <summary>
        /// The root rollmark com.
        /// </summary>
        private IAnsConfigurationRollmarkCOM _rootRollmarkCom;

        /// <summary>
        /// Initializes a new instance of the <see cref="CyroTraEngine"/> class.
        /// </summary>
        /// <param name="modelManagerQuery">
        /// The model manager query.
        /// </param>
        /// <param name="modelManager">
        /// The model manager.
        /// </param>
        /// <param name="configuration">
        /// The configuration.
        /// </param>
        internal CyroTraEngine(ICyroTraQuery modelManagerQuery, Melmedex.Modeling.ModelManager.ICyroTra modelManager, Melmedex.Modeling.ModelManager.IMelmedexConfiguration configuration)
        {
            _modelManagerQuery = modelManagerQuery;

            IWelsaFenCOM aRawModelManagerCOM = CyroTraCore.RawModelManagerCOM;
            // The configuration must be an MelmedexConfiguration. Any other implementation makes the
            // cast null and throws NullReferenceException.
            IAnsConfigurationCOM aRawConfigCOM = (configuration as Melmedex.Modeling.ModelManager.MelmedexConfiguration).RawConfiguration;
            // The engine is bound to this configuration for its lifetime, because the field is
            // readonly.
            _modelManagerEngineCOM = aRawModelManagerCOM.CreateEngineWithConfiguration(aRawConfigCOM);
        }

        /// <summary>
        /// Gets the model manager engine com.
        /// </summary>
        public IWelsaFenEngineCOM ModelManagerEngineCOM => _modelManagerEngineCOM;

        #region Assembly/Part/TopologyReference

        /// <summary>
        /// Attach PMDB.
        /// </summary>
        /// <param name="directoryPath">The path to the directory containing the SCDOC, PMDB & PMFILE.</param>
        /// <returns>The assembly references included in the attached PMDB.</returns>
        public ICollection<IMelmedexAssemblyReference> AttachPMDB(string directoryPath)
        {
            IList<IMelmedexAssemblyReference> provisionalAssemblyReferences = new List<IMelmedexAssemblyReference>();
            var assemblyReferenceColl = _modelManagerEngineCOM.AttachPMDB(directoryPath);
            // Uses != against the unsigned COM count, so a count of zero yields an empty list.
            for (uint i = 0; i != assemblyReferenceColl.Count; ++i)
            {
                var assemblyReference = assemblyReferenceColl.get_Item(i);
                // Each COM assembly reference is wrapped in a new object. None are cached or
                // reused.
                provisionalAssemblyReferences.Add(new MelmedexAssemblyReference(_modelManagerQuery, assemblyReference));
            }

            return provisionalAssemblyReferences;
        }

        /// <summary>
        /// Creates a topological cell.
        /// </summary>
        /// <param name="partReference">
        /// The part reference.
        /// </param>
        /// <param name="refKey">
        /// The ref key.
        /// </param>
        /// <param name="eType">
        /// The type.
        /// </param>
        /// <param name="iSizeIntArray">
        /// The i size int array.
        /// </param>
        /// <param name="iArray">
        /// The i array.
        /// </param>
        /// <param name="iSizeDblArray">
        /// The i size dbl array.
        /// </param>
        /// <param name="dArray">
        /// The d array.
        /// </param>
        /// <param name="evaluator">
        /// the topology evaluator.
        /// </param>
        /// <returns>
        /// An <see cref="IMelmedexTopologyReference"/>, <c>null</c> in case of an error.
        /// </returns>
        public IMelmedexTopologyReference CreateTopoCell(IMelmedexPartReference partReference, string refKey, eABrTopoType eType, uint iSizeIntArray, int[] iArray, uint iSizeDblArray, double[] dArray, IMelmedexBRepEvaluator evaluator)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return null;
            }

            // The key is encoded with the system default ANSI code page, and its byte count is
            // passed separately. Characters outside that code page are replaced, so two different
            // keys can encode to the same bytes.
            var refKeyBytes = System.Text.Encoding.Default.GetBytes(refKey);
            // A null or foreign evaluator is passed to COM as null rather than rejected.
            var evaluatorCOM = (evaluator as MelmedexBRepEvaluator)?.EvaluatorCOM;
            // Only the first element of the COM result is used. Indexing assumes the returned
            // collection is not null.
            var topoRef = _modelManagerEngineCOM.CreateTopoCell(partRef.PartCOM, (uint)refKeyBytes.Length, refKeyBytes, eType, iSizeIntArray, iArray, iSizeDblArray, dArray, evaluatorCOM).get_Item(0);

            if (topoRef == null)
            {
                return null;
            }

            return new MelmedexTopologyReference(_modelManagerQuery, topoRef);
        }

        /// <summary>
        /// Updates a topological cell.
        /// </summary>
        /// <param name="partReference">
        /// The part reference.
        /// </param>
        /// <param name="topology">
        /// The topology.
        /// </param>
        /// <param name="eType">
        /// The type.
        /// </param>
        /// <param name="intArraySize">
        /// The int Array Size.
        /// </param>
        /// <param name="iArray">
        /// The i array.
        /// </param>
        /// <param name="doubleArraySize">
        /// The dbl Array Size.
        /// </param>
        /// <param name="dArray">
        /// The d array.
        /// </param>
        /// <param name="evaluator">
        /// the topology evaluator.
        /// </param>
        public void UpdateTopoCellInfo(IMelmedexPartReference partReference, IMelmedexTopologyReference topology, eABrTopoType eType, uint intArraySize, int[] iArray, uint doubleArraySize, double[] dArray, IABrEvaluator evaluator)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return;
            }

            if (!(topology is MelmedexTopologyReference topoRef))
            {
                return;
            }

            // The evaluator is passed straight to COM without unwrapping, unlike CreateTopoCell,
            // which unwraps an MelmedexBRepEvaluator.
            _modelManagerEngineCOM.UpdateTopoCellInfo(partRef.PartCOM, topoRef.TopologyReferenceCOM, eType, intArraySize, iArray, doubleArraySize, dArray, evaluator);
        }

        /// <summary>
        /// Creates a topological frame.
        /// </summary>
        /// <param name="partReference">
        /// The part reference.
        /// </param>
        /// <param name="parentTopologyReference">
        /// The parent topology reference.
        /// </param>
        /// <param name="eClass">
        /// The topo class.
        /// </param>
        /// <returns>
        /// The <see cref="IMelmedexTopologyFrame"/>.
        /// </returns>
        public IMelmedexTopologyFrame CreateTopoFrame(IMelmedexPartReference partReference, IMelmedexTopologyReference parentTopologyReference, eABrFrameClass eClass)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return null;
            }

            // A missing or foreign parent is sent as null. The wrapper is always created, even
            // around a null COM frame.
            var topologyReferenceCOM = (parentTopologyReference as MelmedexTopologyReference)?.TopologyReferenceCOM;
            var topoFrameCOM = _modelManagerEngineCOM.CreateTopoFrame(partRef.PartCOM, topologyReferenceCOM, eClass);
            return new MelmedexTopologyFrame(topoFrameCOM);
        }

        /// <summary>
        /// Creates a topological use.
        /// </summary>
        /// <param name="partReference">
        /// The part reference.
        /// </param>
        /// <param name="parentTopologyReference">
        /// The parent topology reference.
        /// </param>
        /// <param name="childTopologyReference">
        /// The child topology reference.
        /// </param>
        /// <param name="frame">
        /// The frame.
        /// </param>
        /// <param name="bOrientation">
        /// The orientation.
        /// </param>
        /// <param name="eClass">
        /// The use class.
        /// </param>
        /// <returns>
        /// The <see cref="IMelmedexTopologyUse"/>.
        /// </returns>
        public IMelmedexTopologyUse CreateTopoUse(IMelmedexPartReference partReference, IMelmedexTopologyReference parentTopologyReference, IMelmedexTopologyReference childTopologyReference, IMelmedexTopologyFrame frame, bool bOrientation, eABrUseClass eClass)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return null;
            }

            var parentRef = (parentTopologyReference as MelmedexTopologyReference)?.TopologyReferenceCOM;
            var childRef = (childTopologyReference as MelmedexTopologyReference)?.TopologyReferenceCOM;
            var topoFrame = (frame as MelmedexTopologyFrame)?.TopoFrameCOM;
            // Parent, child and frame that are not of the expected types become null. The result
            // is wrapped without a null check.
            var topoUseCOM = _modelManagerEngineCOM.CreateTopoUse(partRef.PartCOM, parentRef, childRef, topoFrame, bOrientation, eClass);
            return new MelmedexTopologyUse(topoUseCOM);
        }
        #endregion

        #region Configuration/Rollmark

        /// <summary>
        /// Checks if there are any changes in the current unsaved state that have occurred after the specified rollmark.
        /// </summary>
        /// <param name="rollmark">The rollmark</param>
        /// <returns><c>true</c> if there are any changes after the given rollmark, <c>false</c> otherwise.</returns>
        public bool HasAnyChangesAfterRollmark(IAnsConfigurationRollmarkCOM rollmark)
        {
            // A null rollmark counts as changed, so callers with no saved rollmark always treat
            // the state as dirty.
            if (rollmark == null)
            {
                return true;
            }

            // Any rollmark other than the current one counts as changed, without comparing
            // content. For example, a rollmark two steps back returns true even if those steps
            // undid each other.
            if (!_modelManagerEngineCOM.GetCurrentRollmark().IsEqual(rollmark))
            {
                return true;
            }

            // check if anything was saved after the rollmark
            if (_modelManagerEngineCOM.HasChangesSinceLastRollmark() != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a rollmark.
        /// </summary>
        /// <returns>The <see cref="IAnsConfigurationRollmarkCOM"/>Create rollmark COM.</returns>
        public IAnsConfigurationRollmarkCOM CreateRollmark()
        {
            var newRollmark = _modelManagerEngineCOM.CreateRollmark();
            // The first rollmark this engine creates is kept as the root. Later calls never
            // replace it.
            if (_rootRollmarkCom == null)
            {
                _rootRollmarkCom = newRollmark;
            }

            return newRollmark;
        }

        /// <summary>
        /// Sets the configuration in the current OblaLio session to match the path represented by the tip rollmark
        /// provided.
        /// </summary>
        /// <param name="rollmark">The <see cref="IAnsConfigurationRollmarkCOM"/>rollmark.</param>
        public void SetToRollmark(IAnsConfigurationRollmarkCOM rollmark)
        {
            // A null rollmark is ignored rather than passed to COM, so the session configuration
            // stays as it is.
            if (rollmark == null)
            {
                return;
            }

            _modelManagerEngineCOM.SetToRollmark(rollmark);
        }
        #endregion

        #region Component

        /// <summary>
        /// Creates a new assembly component as a child of the given assembly reference, with the given name.
        /// If no parent reference is given, the new assembly is added to the root level assembly.
        /// </summary>
        /// <param name="parentAssemblyReference">The parent assembly reference.</param>
        /// <param name="internalName">The internal name.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns>An IMelmedexAssemblyReference referencing the new assembly.</returns>
        public IMelmedexAssemblyReference CreateAssembly(IMelmedexAssemblyReference parentAssemblyReference, string internalName, string displayName)
        {
            // A null or foreign parent becomes null, which per the summary places the assembly at
            // root level.
            var parentAssemblyReferenceCOM = (parentAssemblyReference as MelmedexAssemblyReference)?.AssemblyReferenceCOM;
            var newAssemblyReferenceCOM = _modelManagerEngineCOM.CreateEmptyAssembly(internalName, displayName, parentAssemblyReferenceCOM);
            return new MelmedexAssemblyReference(_modelManagerQuery, newAssemblyReferenceCOM);
        }

        /// <summary>
        /// Deletes the assembly represented by the reference given.
        /// </summary>
        /// <param name="assemblyReferenceToDelete">The assembly reference.</param>
        public void DeleteAssembly(IMelmedexAssemblyReference assemblyReferenceToDelete)
        {
            // References already deleted are skipped, so deleting twice is a no-op instead of a
            // second COM delete.
            if (!(assemblyReferenceToDelete is MelmedexAssemblyReference assemblyReference) || _modelManagerQuery.ComponentQuery.IsComponentDeleted(assemblyReferenceToDelete))
            {
                return;
            }

            _modelManagerEngineCOM.DeleteComponent(assemblyReference.AssemblyReferenceCOM);
        }

        /// <summary>
        /// Suppresses / unsuppresses the assembly reference given.
        /// </summary>
        /// <param name="assemblyReferenceToSuppress">
        /// The assembly reference to (un)suppress.
        /// </param>
        /// <param name="suppress">
        /// A value indicating whether to suppress or unsuppress the given assembly.
        /// </param>
        public void SuppressAssembly(IMelmedexAssemblyReference assemblyReferenceToSuppress, bool suppress)
        {
            if (!(assemblyReferenceToSuppress is MelmedexAssemblyReference assemblyReference))
            {
                return;
            }

            // The COM suppression call takes a collection, so a one-element collection is built
            // for the single component.
            var refColl = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl();
            refColl.Add(assemblyReference.ComponentReferenceCOM);
            _modelManagerEngineCOM.SetComponentSuppressionState(refColl, suppress);
        }

        /// <summary>
        /// Creates a new part as a child of the given assembly reference, with the given name.
        /// If no parent reference is given, the new part is added to the root level assembly.
        /// </summary>
        /// <param name="parentAssemblyReference">The parent assembly reference.</param>
        /// <param name="unitType">The unit type of the part.</param>
        /// <param name="internalName">The internal name of the part.</param>
        /// <param name="displayName">The display name of the part.</param>
        /// <returns>An IMelmedexPartReference referencing the part.</returns>
        public IMelmedexPartReference CreatePart(IMelmedexAssemblyReference parentAssemblyReference, ePartUnitType unitType, string internalName, string displayName)
        {
            // Unlike CreateAssembly, a null or foreign parent returns null here instead of
            // defaulting to root.
            if (!(parentAssemblyReference is MelmedexAssemblyReference parentAssemblyRef))
            {
                return null;
            }

            var newPartReferenceCOM = _modelManagerEngineCOM.CreateEmptyPart((Melmedex.Common.Interop.DSPartMgr.eUnitType)unitType, internalName, displayName, parentAssemblyRef.AssemblyReferenceCOM);
            return new MelmedexPartReference(_modelManagerQuery, newPartReferenceCOM);
        }

        /// <summary>
        /// Deletes the part represented by the reference given.
        /// </summary>
        /// <param name="partReferenceToDelete">The part reference.</param>
        public void DeletePart(IMelmedexPartReference partReferenceToDelete)
        {
            // Skips parts already deleted, so a repeated delete does nothing.
            if (!(partReferenceToDelete is MelmedexPartReference part) || _modelManagerQuery.ComponentQuery.IsComponentDeleted(partReferenceToDelete))
            {
                return;
            }

            _modelManagerEngineCOM.DeleteComponent(part.PartCOM);
        }

        /// <summary>
        /// Suppresses / unsuppresses the part reference given.
        /// </summary>
        /// <param name="partReferenceToSuppress">The part reference to (un)suppress.</param>
        /// <param name="suppress">A value indicating whether to suppress or unsuppress the given part.</param>
        public void SuppressPart(IMelmedexPartReference partReferenceToSuppress, bool suppress)
        {
            if (!(partReferenceToSuppress is MelmedexPartReference partReference))
            {
                return;
            }

            var refColl = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl();
            refColl.Add(partReference.ComponentReferenceCOM);
            _modelManagerEngineCOM.SetComponentSuppressionState(refColl, suppress);
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="brepUpdater">the updater.</param>
        /// <param name="referenceChanges">the reference changes.</param>
        /// <param name="resultantReferenceChanges">the resultant reference changes.</param>
        /// <param name="compareGeometry">Flag to control whether to compare geometry during update or not.</param>
        public void UpdateConfiguration(IMelmedexConfigurationUpdater brepUpdater, IMelmedexTopologyReferenceChangeCollection referenceChanges, out IMelmedexTopologyReferenceChangeCollection resultantReferenceChanges, bool compareGeometry)
        {
            // The out value is always a fresh empty collection. If either argument has the wrong
            // type, the method returns it unchanged with no COM call.
            resultantReferenceChanges = new MelmedexTopologyReferenceChangeCollection(_modelManagerQuery);

            if (!(brepUpdater is MelmedexBRepUpdater brepUpdaterGCM))
            {
                return;
            }

            if (!(referenceChanges is MelmedexTopologyReferenceChangeCollection referenceChangesGCM))
            {
                return;
            }

            // Only modified and deleted references come back from COM. The created slot of the
            // result stays empty.
            _modelManagerEngineCOM.UpdateConfiguration(referenceChangesGCM.CreatedReferencesCOM, referenceChangesGCM.ModifiedReferencesCOM, referenceChangesGCM.DeletedReferencesCOM, brepUpdaterGCM, out var modifiedReferencesCOM, out var deletedReferencesCOM, compareGeometry);
            ((MelmedexTopologyReferenceChangeCollection)resultantReferenceChanges).ModifiedReferencesCOM = modifiedReferencesCOM;
            ((MelmedexTopologyReferenceChangeCollection)resultantReferenceChanges).DeletedReferencesCOM = deletedReferencesCOM;
        }
        #endregion

        #region SupplementalData

        /// <summary>
        /// Create and attach plane.
        /// </summary>
        /// <param name="assemblyReference">The assembly reference.</param>
        /// <param name="name">The name of the new plane.</param>
        /// <param name="origin">The origin of the new plane.</param>
        /// <param name="normal">The normal of the new plane.</param>
        /// <param name="persistenceKey">The persistence key.</param>
        /// <returns>The <see cref="IMelmedexPlaneReference"/>.</returns>
        public IMelmedexPlaneReference CreatePlane(IMelmedexAssemblyReference assemblyReference, string name, AnsPlaneVector origin, AnsPlaneVector normal, string persistenceKey)
        {
            if (!(assemblyReference is MelmedexAssemblyReference assemblyRef))
            {
                return null;
            }

            var owningComponentReferenceCOM = assemblyRef.ComponentReferenceCOM;
            // The plane is created and attached before any of its properties are set. The setters
            // below run on the returned reference before its null check, so a null result reaches
            // COM before this method returns null.
            var planeReferenceCOM = _modelManagerEngineCOM.CreateAndAddPlane(owningComponentReferenceCOM);
            _modelManagerEngineCOM.SetPlaneName(planeReferenceCOM, name);
            _modelManagerEngineCOM.SetPlaneOrigin(planeReferenceCOM, origin);
            _modelManagerEngineCOM.SetPlaneNormal(planeReferenceCOM, normal);
            _modelManagerEngineCOM.SetPlaneKey(planeReferenceCOM, persistenceKey);
            if (planeReferenceCOM == null)
            {
                return null;
            }

            // The name is also kept on the wrapper and is not refreshed if the plane is later
            // renamed through UpdatePlaneName.
            return new MelmedexPlaneReference(_modelManagerQuery, planeReferenceCOM, assemblyRef, name);
        }

        /// <summary>
        /// Delete the plane.
        /// </summary>
        /// <param name="assemblyReference">
        /// The assembly Reference.
        /// </param>
        /// <param name="planeReference">
        /// The plane Reference.
        /// </param>
        public void DeletePlane(IMelmedexAssemblyReference assemblyReference, IMelmedexPlaneReference planeReference)
        {
            // The assembly argument is not used. The plane reference alone identifies what COM
            // deletes.
            if (!(planeReference is MelmedexPlaneReference planeRef))
            {
                return;
            }

            _modelManagerEngineCOM.DeletePlane(planeRef.PlaneReferenceCOM);
        }

        /// <summary>
        /// Update the name of the plane.
        /// </summary>
        /// <param name="planeReference">The plane reference.</param>
        /// <param name="name">The new name.</param>
        public void UpdatePlaneName(IMelmedexPlaneReference planeReference, string name)
        {
            if (!(planeReference is MelmedexPlaneReference planeRef))
            {
                return;
            }

            _modelManagerEngineCOM.SetPlaneName(planeRef.PlaneReferenceCOM, name);
        }

        /// <summary>
        /// Update the plane transform.
        /// </summary>
        /// <param name="planeReference">
        /// The plane reference.
        /// </param>
        /// <param name="origin">
        /// The new origin.
        /// </param>
        /// <param name="normal">
        /// The new normal.
        /// </param>
        public void UpdatePlaneTransform(IMelmedexPlaneReference planeReference, Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector origin, Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector normal)
        {
            if (!(planeReference is MelmedexPlaneReference planeRef))
            {
                return;
            }

            _modelManagerEngineCOM.SetPlaneOrigin(planeRef.PlaneReferenceCOM, origin);
            _modelManagerEngineCOM.SetPlaneNormal(planeRef.PlaneReferenceCOM, normal);
        }

        /// <summary>
        /// Creates an attribute on the given part with the given type, name, and value.
        /// </summary>
        /// <param name="assemblyReference">The assembly reference.</param>
        /// <param name="attributeType">The eMPAttributeType.</param>
        /// <param name="name">A string containing the name of the attribute.</param>
        /// <param name="value">An object containing the attribute value.</param>
        /// <returns>The <see cref="IMelmedexAttributeReference"/>.</returns>
        public IMelmedexAttributeReference CreateAssemblyAttribute(IMelmedexAssemblyReference assemblyReference, ePMAttributeType attributeType, string name, object value)
        {
            if (!(assemblyReference is MelmedexAssemblyReference assemblyRef))
            {
                return null;
            }

            var attributeReferenceCOM = _modelManagerEngineCOM.CreateAndAttachAssemblyAttribute(assemblyRef.AssemblyReferenceCOM, attributeType, name, value);

            if (attributeReferenceCOM == null)
            {
                return null;
            }

            return new MelmedexAttributeReference(_modelManagerQuery, attributeReferenceCOM, name, null);
        }

        /// <summary>
        /// Creates an attribute on the given topology with the given type, name, and value.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="attributeType">The eMPAttributeType.</param>
        /// <param name="name">The attribute name.</param>
        /// <param name="topologyReference">The topology reference.</param>
        /// <param name="value">The attribute value.</param>
        /// <returns>The <see cref="IMelmedexAttributeReference"/>.</returns>
        public IMelmedexAttributeReference CreatePartAttribute(IMelmedexPartReference partReference, ePMAttributeType attributeType, string name, IMelmedexTopologyReference topologyReference, object value)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return null;
            }

            // A missing or foreign topology is passed as null, which attaches the attribute to the
            // part itself.
            IMelvirenModelerReferenceCOM referenceCOM = null;
            if (topologyReference is MelmedexTopologyReference topoReference)
            {
                referenceCOM = topoReference.TopologyReferenceCOM;
            }

            var partReferenceCOM = partRef.ComponentReferenceCOM;

            if (partReferenceCOM == null)
            {
                return null;
            }

            var attributeReferenceCOM = _modelManagerEngineCOM.CreateAndAttachPartAttribute(partReferenceCOM, attributeType, name, referenceCOM, value);

            if (attributeReferenceCOM == null)
            {
                return null;
            }

            return new MelmedexAttributeReference(_modelManagerQuery, attributeReferenceCOM, name, topologyReference);
        }

        /// <summary>
        /// Creates a new or adds to an existing named selection.
        /// </summary>
        /// <param name="partReference">The part reference for the parent part.</param>
        /// <param name="name">The name of the named selection.</param>
        /// <param name="topologyReference">The topology reference.</param>
        public void CreateNamedSelection(IMelmedexPartReference partReference, string name, IMelmedexTopologyReference topologyReference)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return;
            }

            // If the topology is missing, the collection sent to COM holds a single null entry.
            IMelvirenModelerReferenceCOM referenceCOM = null;
            if (topologyReference is MelmedexTopologyReference topoReference)
            {
                referenceCOM = topoReference.TopologyReferenceCOM;
            }

            var partReferenceCOM = partRef.ComponentReferenceCOM;

            if (partReferenceCOM == null)
            {
                return;
            }

            var topoReferenceList = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl();
            topoReferenceList.Add(referenceCOM);

            _modelManagerEngineCOM.CreateOrAddToNamedSelections(partReferenceCOM, name, topoReferenceList);
        }

        /// <summary>
        /// Removes the topology specified from the named selection. If the named selection is empty after the
        /// topology has been removed, the named selection is removed automatically.
        /// </summary>
        /// <param name="partReference">The part reference for the parent part.</param>
        /// <param name="name">The name of the named selection.</param>
        /// <param name="topologyReference">The topology to remove.</param>
        public void RemoveTopologyFromNamedSelection(IMelmedexPartReference partReference, string name, IMelmedexTopologyReference topologyReference)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return;
            }

            // A null topology reference is forwarded to COM as null.
            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM referenceCOM = null;
            var topoReference = topologyReference as MelmedexTopologyReference;
            if (topoReference != null)
            {
                referenceCOM = topoReference.TopologyReferenceCOM;
            }

            var partReferenceCOM = partRef.ComponentReferenceCOM;

            if (partReferenceCOM == null)
            {
                return;
            }

            _modelManagerEngineCOM.RemoveTopologyFromNamedSelection(partReferenceCOM, name, referenceCOM);
        }

        /// <summary>
        /// Remove named selection.
        /// </summary>
        /// <param name="partReference">
        /// The part reference.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        public void RemoveNamedSelection(IMelmedexPartReference partReference, string name)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return;
            }

            var partReferenceCOM = partRef.ComponentReferenceCOM;
            if (partReferenceCOM == null)
            {
                return;
            }

            _modelManagerEngineCOM.RemoveNamedSelection(partReferenceCOM, name);
        }

        /// <summary>
        /// Change the name of an existing named selection.
        /// </summary>
        /// <param name="partReference">
        /// The part reference.
        /// </param>
        /// <param name="oldName">
        /// The old name.
        /// </param>
        /// <param name="newName">
        /// The new name.
        /// </param>
        public void ChangeNamedSelectionName(IMelmedexPartReference partReference, string oldName, string newName)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return;
            }

            var partReferenceCOM = partRef.ComponentReferenceCOM;
            if (partReferenceCOM == null)
            {
                return;
            }

            _modelManagerEngineCOM.ChangeNamedSelectionName(partReferenceCOM, oldName, newName);
        }

        /// <summary>
        /// Creates an external color attribute and resolve the appropriate child attributes.
        /// </summary>
        /// <param name="topologyReference">
        /// The topology reference.
        /// </param>
        /// <param name="name">
        /// The name of the attribute.
        /// </param>
        /// <param name="red">
        /// The red component of the color.
        /// </param>
        /// <param name="green">
        /// The green component of the color.
        /// </param>
        /// <param name="blue">
        /// The blue component of the color.
        /// </param>
        public void CreateExternalColorAttribute(IMelmedexTopologyReference topologyReference, string name, byte red, byte green, byte blue)
        {
            // A topology of another type is sent to COM as null instead of being rejected.
            IMelvirenModelerReferenceCOM referenceCOM = null;
            var topoReference = topologyReference as MelmedexTopologyReference;
            if (topoReference != null)
            {
                referenceCOM = topoReference.TopologyReferenceCOM;
            }

            _modelManagerEngineCOM.AddExtColorAttribute(referenceCOM, name, red, green, blue);
        }

        /// <summary>
        /// Removes the external color attribute resolving all the appropriate child attributes.
        /// </summary>
        /// <param name="topologyReference">
        /// The topology reference.
        /// </param>
        public void RemoveExternalColorAttribute(IMelmedexTopologyReference topologyReference)
        {
            // A topology of another type is sent to COM as null.
            IMelvirenModelerReferenceCOM referenceCOM = null;
            var topoReference = topologyReference as MelmedexTopologyReference;
            if (topoReference != null)
            {
                referenceCOM = topoReference.TopologyReferenceCOM;
            }

            _modelManagerEngineCOM.RemoveExtColorAttribute(referenceCOM);
        }

        /// <summary>
        /// Creates an attribute on the given part with the same values as a given attribute.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="attributeReference">An IMelmedexAttributeReference of the attribute to be copied.</param>
        /// <param name="topologyReference">The topology reference.</param>
        /// <returns>The <see cref="IMelmedexAttributeReference"/>.</returns>
        public IMelmedexAttributeReference CopyPartAttribute(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference, IMelmedexTopologyReference topologyReference)
        {
            if (!(partReference is MelmedexPartReference partRef))
            {
                return null;
            }

            // The topology reference is resolved before the attribute check. A missing topology
            // copies the attribute onto the part.
            IMelvirenModelerReferenceCOM topoRefCOM = null;
            if (topologyReference is MelmedexTopologyReference topoReference)
            {
                topoRefCOM = topoReference.TopologyReferenceCOM;
            }

            if (!(attributeReference is MelmedexAttributeReference attributeRef))
            {
                return null;
            }

            var partReferenceCOM = partRef.ComponentReferenceCOM;

            if (partReferenceCOM == null)
            {
                return null;
            }

            var attributeReferenceCOM = _modelManagerEngineCOM.CopyAndAttachPartAttribute(partReferenceCOM, attributeRef.AttributeReferenceCOM, topoRefCOM);

            if (attributeReferenceCOM == null)
            {
                return null;
            }

            // The new wrapper reuses the source's name, moniker and extension data, so later
            // changes to the source wrapper do not reach the copy.
            return new MelmedexAttributeReference(_modelManagerQuery, attributeReferenceCOM, attributeRef.Name, topologyReference, attributeRef.Moniker) { ExtensionData = attributeRef.ExtensionData };
        }

        /// <summary>
        /// Deletes the attribute represented by the given attribute reference (if the attribute is attached to the given component).
        /// </summary>
        /// <param name="componentReference">Reference to component the attribute is attached to.</param>
        /// <param name="attributeReference">The attribute reference.</param>
        public void DeleteAttribute(IMelmedexComponentReference componentReference, IMelmedexAttributeReference attributeReference)
        {
            // Only the component's type is checked. Its COM reference is not used, so the
            // attribute is deleted by its own reference alone.
            if (!(componentReference is MelmedexComponentReference))
            {
                return;
            }

            if (!(attributeReference is MelmedexAttributeReference attributeRef))
            {
                return;
            }

            _modelManagerEngineCOM.DeleteAttribute(attributeRef.AttributeReferenceCOM);
        }

        /// <summary>
        /// Sets the given attribute to the new name.
        /// </summary>
        /// <param name="attributeReference">The attribute reference.</param>
        /// <param name="name">The new attribute name.</param>
        public void SetAttributeName(IMelmedexAttributeReference attributeReference, string name)
        {
            if (!(attributeReference is MelmedexAttributeReference attributeRef))
            {
                return;
            }

            // The cached wrapper name is updated before the COM call, so it already holds the new
            // name if the COM call throws.
            attributeRef.Name = name;
            _modelManagerEngineCOM.SetAttributeName(attributeRef.AttributeReferenceCOM, name);
        }

        /// <summary>
        /// Sets the given attribute to the new value.
        /// </summary>
        /// <param name="attributeReference">The attribute reference.</param>
        /// <param name="value">The new attribute value.</param>
        public void SetAttributeValue(IMelmedexAttributeReference attributeReference, object value)
        {
            if (!(attributeReference is MelmedexAttributeReference attributeRef))
            {
                return;
            }

            _modelManagerEngineCOM.SetAttributeValue(attributeRef.AttributeReferenceCOM, value);
        }

        /// <summary>
        /// Sets the given attribute to the new topology.
        /// </summary>
        /// <param name="attributeReference">The attribute reference.</param>
        /// <param name="topologyReference">The topology reference.</param>
        public void SetAttributeTopology(IMelmedexAttributeReference attributeReference, IMelmedexTopologyReference topologyReference)
        {
            if (!(attributeReference is MelmedexAttributeReference attributeRef))
            {
                return;
            }

            if (!(topologyReference is MelmedexTopologyReference topoReference))
            {
                return;
            }

            _modelManagerEngineCOM.SetAttributeTopology(attributeRef.AttributeReferenceCOM, topoReference.TopologyReferenceCOM);
        }
        #endregion

        #region Parameters/Transform

        /// <summary>
        /// Attaches the given parameter to the given component.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <param name="parameterDefinition">The parameter definition.</param>
        /// <returns>The <see cref="IMelmedexParameterReference"/>.</returns>
        public IMelmedexParameterReference AttachParameter(IMelmedexComponentReference componentReference, IMelmedexParameterDefinition parameterDefinition)
        {
            if (!(componentReference is MelmedexComponentReference componentRef))
            {
                return null;
            }

            if (!(parameterDefinition is MelmedexParameterDefinition parameterDef))
            {
                return null;
            }

            // The stored selection from the definition is carried onto the new parameter reference
            // wrapper.
            return new MelmedexParameterReference(_modelManagerEngineCOM.AttachParameter(parameterDef.PMParameter, componentRef.ComponentReferenceCOM), parameterDef.StoredSelection);
        }

        /// <summary>
        /// Deletes the given parameter from the given component - assuming the parameter is attached to the component.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <param name="parameterReference">The parameter reference.</param>
        public void DeleteParameter(IMelmedexComponentReference componentReference, IMelmedexParameterReference parameterReference)
        {
            if (!(componentReference is MelmedexComponentReference componentRef))
            {
                return;
            }

            if (!(parameterReference is MelmedexParameterReference parameterRef))
            {
                return;
            }

            _modelManagerEngineCOM.DeleteParameter(parameterRef.ParameterReferenceCOM, componentRef.ComponentReferenceCOM);
        }

        /// <summary>
        /// Sets the value of the given parameter.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <param name="parameterReference">The parameter reference.</param>
        /// <param name="value">A double containing the new parameter value.</param>
        public void SetParameterValue(IMelmedexComponentReference componentReference, IMelmedexParameterReference parameterReference, double value)
        {
            if (!(componentReference is MelmedexComponentReference componentRef))
            {
                return;
            }

            if (!(parameterReference is MelmedexParameterReference parameterRef))
            {
                return;
            }

            // Integer parameters are rounded half up with Floor(value + 0.5). For example, 2.5
            // becomes 3 and -2.5 becomes -2. Values outside the int range overflow in the cast.
            if (_modelManagerQuery.ParameterQuery.GetParameterType(parameterReference) == eParameterType.PM_PT_INTEGER)
            {
                _modelManagerEngineCOM.SetParameterValue(parameterRef.ParameterReferenceCOM, componentRef.ComponentReferenceCOM, (int)Math.Floor(value + 0.5));
            }
            else
            {
                _modelManagerEngineCOM.SetParameterValue(parameterRef.ParameterReferenceCOM, componentRef.ComponentReferenceCOM, value);
            }
        }

        /// <summary>
        /// Sets the given component to have the transformation defined by the given transformation definition.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <param name="transformationDefinition">The transformation definition.</param>
        public void SetComponentTransform(IMelmedexComponentReference componentReference, IMelmedexTransformationDefinition transformationDefinition)
        {
            if (!(componentReference is MelmedexComponentReference componentRef))
            {
                return;
            }

            if (!(transformationDefinition is MelmedexTransformationDefinition transformationDef))
            {
                return;
            }

            _modelManagerEngineCOM.SetComponentTransform(componentRef.ComponentReferenceCOM, transformationDef.TransformCOM);
        }

        /// <summary>
        /// Sets the display name of the given component reference to the new display name.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <param name="displayName">The new component reference name.</param>
        public void SetComponentDisplayName(IMelmedexComponentReference componentReference, string displayName)
        {
            if (!(componentReference is MelmedexComponentReference componentRef))
            {
                return;
            }

            _modelManagerEngineCOM.SetComponentName(componentRef.ComponentReferenceCOM, displayName);
        }
        #endregion

        #region Modeling

        /// <summary>
        /// Copy a set of bodies from another part to this one.
        /// </summary>
        /// <param name="partReference">The part to take ownership of the copied bodies.</param>
        /// <param name="bodyReferences">The bodies to copy.</param>
        /// <returns>A mapping of source and destination topology references.</returns>
        public CopyBodiesMappingData CopyBodiesToPart(IMelmedexPartReference partReference, ICollection<IMelmedexTopologyReference> bodyReferences)
        {
            // Both dictionaries are created before the type check, so a caller passing an
            // unsupported part gets empty maps rather than null ones.
            var aCopyBodiesMapping = default(CopyBodiesMappingData);
            aCopyBodiesMapping.SrcToDestTopoReferences = new Dictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>();
            aCopyBodiesMapping.SrcToDestAttributeReferences = new Dictionary<IMelmedexAttributeReference, IMelmedexAttributeReference>();
            if (!(partReference is MelmedexPartReference partRef))
            {
                return aCopyBodiesMapping;
            }

            // Bodies whose reference is not an MelmedexTopologyReference are silently left out of the
            // copy.
            var copiedBodiesMapping = _modelManagerEngineCOM.CopyBodiesToPart(partRef.PartCOM, ConvertToTopologyReferenceCOMColl(bodyReferences));
            var iterator = copiedBodiesMapping.GetIterator();
            while (iterator.HasNext())
            {
                // Each source reference maps to a destination collection, and only the first
                // element is kept. If a source is reported more than once, Dictionary.Add throws
                // ArgumentException.
                iterator.NextPair(out var srcTopoRef, out var destTopoRefColl);
                // Attribute references come back through the same map as topology. They are split
                // out by family type so callers get them as attribute wrappers with empty names
                // and no topology.
                if (srcTopoRef.FamilyType == WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_ATTRIBUTE)
                {
                    aCopyBodiesMapping.SrcToDestAttributeReferences.Add(new MelmedexAttributeReference(_modelManagerQuery, srcTopoRef, string.Empty, null), new MelmedexAttributeReference(_modelManagerQuery, destTopoRefColl.get_Item(0), string.Empty, null));
                }
                else
                {
                    aCopyBodiesMapping.SrcToDestTopoReferences.Add(new MelmedexTopologyReference(_modelManagerQuery, srcTopoRef), new MelmedexTopologyReference(_modelManagerQuery, destTopoRefColl.get_Item(0)));
                }
            }

            return aCopyBodiesMapping;
        }

        /// <summary>
        /// Removes the specified bodies from the model, using topology references to identify the bodies to remove.
        /// </summary>
        /// <param name="bodyReferences">The body references</param>
        /// <returns>A collection of topology references that have become invalid as a result of the deletion.</returns>
        public ICollection<IMelmedexTopologyReference> DeleteBodies(ICollection<IMelmedexTopologyReference> bodyReferences)
        {
            // Only MelmedexTopologyReference entries are forwarded. The return lists what COM reports
            // as invalidated, which can include more than the bodies passed in.
            IMelvirenModelerReferenceCollCOM bodyReferencesCOM = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl();
            // bodyReferences must not be null, or the foreach throws NullReferenceException.
            foreach (var bodyReference in bodyReferences)
            {
                if (bodyReference is MelmedexTopologyReference topoReference)
                {
                    bodyReferencesCOM.Add(topoReference.TopologyReferenceCOM);
                }
            }

            var deletedBodiesCOM = _modelManagerEngineCOM.DeleteBodies(bodyReferencesCOM);
            return ConvertToTopologyReferenceColl(deletedBodiesCOM);
        }

        /// <summary>
        /// Causes the given set of topologies to share structure with the given "master" topology.
        /// </summary>
        /// <param name="masterTopoToSlaveTopoRefs">
        /// The master topology with which the child topologies should merge structure.
        /// </param>
        /// <param name="resultantReferenceChanges">
        /// The references that are changed during the merge.
        /// </param>
        public void ShareTopology(IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> masterTopoToSlaveTopoRefs, out IMelmedexTopologyUpdateCollection resultantReferenceChanges)
        {
            // The result collection is built from the caller's dictionary before the COM call, not
            // from anything COM returns. Every slave is reported as deleted and every master as
            // modified. A HashSet keeps a slave listed under several masters from being counted
            // twice, while masters stay in a plain list.
            var deletedReferences = new HashSet<IMelmedexTopologyReference>();
            var modifiedReferencesCOM = new List<IMelmedexTopologyReference>();
            foreach (var kvp in masterTopoToSlaveTopoRefs)
            {
                deletedReferences.AddRange(kvp.Value);
                modifiedReferencesCOM.Add(kvp.Key);
            }

            // The update collection is constructed with created, modified and deleted collections
            // in that order. Created is always empty here.
            resultantReferenceChanges = new MelmedexTopologyUpdateCollection(new MelmedexTopologyCollection(new List<IMelmedexTopologyReference>()), new MelmedexTopologyCollection(modifiedReferencesCOM), new MelmedexTopologyCollection(deletedReferences));

            // Keys or slaves that are not MelmedexTopologyReference are dropped during conversion,
            // yet they are still counted in resultantReferenceChanges above.
            _modelManagerEngineCOM.ShareTopology(ConvertToReferenceCollMapCOM(masterTopoToSlaveTopoRefs));
        }

        /// <summary>
        /// Breaks up the given shared topologies into separate topologies - one for each topology in the given map.
        /// </summary>
        /// <param name="sharedTopoRefToBodyTopoRef">
        /// The shared topology to break into multiple topologies and the topologies to map to.
        /// </param>
        /// <param name="resultantReferenceChanges">
        /// The references that are changed during the unsharing of topology.
        /// </param>
        public IDictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>> UnShareTopology(IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> sharedTopoRefToBodyTopoRef, out IMelmedexTopologyUpdateCollection resultantReferenceChanges)
        {
            // The COM result nests two levels of maps. The outer key is a shared topology and the
            // inner map pairs topology references. Both levels are rebuilt as new
            // MelmedexTopologyReference wrappers, so callers get fresh wrapper objects, not the
            // instances they passed in.
            var unsharedTopos = _modelManagerEngineCOM.UnShareTopology(ConvertToReferenceCollMapCOM(sharedTopoRefToBodyTopoRef));
            var newUnsharedTopos = ConvertToTopologyReferenceNonCom(unsharedTopos);
            var createdRefs = new List<IMelmedexTopologyReference>();
            var modifiedRefs = new List<IMelmedexTopologyReference>();
            foreach (var kvp in newUnsharedTopos)
            {
                // An outer key that the query reports as not alive is recorded as created.
                // AddUnique keeps a key that appears more than once from being listed twice.
                if (!_modelManagerQuery.TopologyQuery.IsTopologyReferenceAlive(kvp.Key))
                {
                    createdRefs.AddUnique(kvp.Key);
                }

                // Every inner map value is recorded as modified, with duplicates across outer
                // entries collapsed by AddUnique.
                modifiedRefs.AddUnique(kvp.Value.Values);
            }

            // The argument order here differs from ShareTopology. Modified references go in the
            // first slot and created references in the last, with an empty collection in the
            // middle. Keep this order in step with the MelmedexTopologyUpdateCollection constructor's
            // parameters.
            resultantReferenceChanges = new MelmedexTopologyUpdateCollection(new MelmedexTopologyCollection(modifiedRefs), new MelmedexTopologyCollection(new List<IMelmedexTopologyReference>()), new MelmedexTopologyCollection(createdRefs));

            return newUnsharedTopos;
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Flattens a dictionary of topology to topology collections into one COM map. Entries
        /// whose key is not an MelmedexTopologyReference are dropped, but each value collection is
        /// still converted before the key is checked. Inside each value, items of other
        /// implementations are dropped by ConvertToTopologyReferenceCOMColl, so an entry can reach
        /// COM with an empty collection.
        /// </summary>
        private WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollMapCOM ConvertToReferenceCollMapCOM(IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> topologyReferenceCollDict)
        {
            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollMapCOM topologyReferenceCollMapCOM = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCollMapCOM();
            {
                foreach (var kvp in topologyReferenceCollDict)
                {
                    WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM topologyReferenceCollCOM = ConvertToTopologyReferenceCOMColl(kvp.Value);
                    if (kvp.Key is MelmedexTopologyReference topoReference)
                    {
                        topologyReferenceCollMapCOM.Add(topoReference.TopologyReferenceCOM, topologyReferenceCollCOM);
                    }
                }
            }

            return topologyReferenceCollMapCOM;
        }

        /// <summary>
        /// Converts to topology reference COM coll.
        /// </summary>
        /// <param name="topologyReferenceColl">
        /// The topology reference coll.
        /// </param>
        /// <returns>
        /// The <see cref="IMelvirenModelerReferenceCollCOM"/>.
        /// </returns>
        private WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM ConvertToTopologyReferenceCOMColl(ICollection<IMelmedexTopologyReference> topologyReferenceColl)
        {
            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM topologyReferenceCollCOM = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl();
            foreach (var topologyReference in topologyReferenceColl)
            {
                if (topologyReference is MelmedexTopologyReference melmedexTopologyReference)
                {
                    topologyReferenceCollCOM.Add(melmedexTopologyReference.TopologyReferenceCOM);
                }
            }

            return topologyReferenceCollCOM;
        }

        /// <summary>
        /// Converts to topology reference COM coll.
        /// </summary>
        /// <param name="topologyReferenceCollCOM">
        /// The topology reference COM coll.
        /// </param>
        /// <returns>
        /// The <see cref="ICollection"/>.
        /// </returns>
        private ICollection<IMelmedexTopologyReference> ConvertToTopologyReferenceColl(WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM topologyReferenceCollCOM)
        {
            var topologyReferenceColl = new List<IMelmedexTopologyReference>();
            // Each COM entry is wrapped in a new object, in COM order, including any null entries.
            for (uint i = 0; i < topologyReferenceCollCOM.Count; i++)
            {
                var topoRef = topologyReferenceCollCOM.get_Item(i);
                topologyReferenceColl.Add(new MelmedexTopologyReference(_modelManagerQuery, topoRef));
            }

            return topologyReferenceColl;
        }

        /// <summary>
        /// Converts to topology reference non com.
        /// </summary>
        /// <param name="topologyReferenceMapMapCOM">
        /// The topology reference map map com.
        /// </param>
        /// <returns>
        /// The <see cref="IDictionary"/>.
        /// </returns>
        private IDictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>> ConvertToTopologyReferenceNonCom(WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapMapCOM topologyReferenceMapMapCOM)
        {
            var topologyReferenceNonCOM = new Dictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>>();
            var iterator = topologyReferenceMapMapCOM.GetIterator();
            while (iterator.HasNext())
            {
                // Each source maps to an inner map converted recursively. Duplicate sources make
                // Add throw.
                iterator.NextPair(out var srcTopoRef, out var destTopoRefCOM);
                topologyReferenceNonCOM.Add(new MelmedexTopologyReference(_modelManagerQuery, srcTopoRef), ConvertToTopologyReferenceNonCom(destTopoRefCOM));
            }

            return topologyReferenceNonCOM;
        }

        /// <summary>
        /// Converts to topology reference non com.
        /// </summary>
        /// <param name="topologyReferenceMapCOM">
        /// The topology reference map com.
        /// </param>
        /// <returns>
        /// The <see cref="IDictionary"/>.
        /// </returns>
        private IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference> ConvertToTopologyReferenceNonCom(WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceMapCOM topologyReferenceMapCOM)
        {
            var topologyReferenceNonCOM = new Dictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>();
            var iterator = topologyReferenceMapCOM.GetIterator();
            while (iterator.HasNext())
            {
                // Duplicate source references from COM make Dictionary.Add throw.
                iterator.NextPair(out var srcTopoRef, out var destTopoRef);
                topologyReferenceNonCOM.Add(new MelmedexTopologyReference(_modelManagerQuery, srcTopoRef), new MelmedexTopologyReference(_modelManagerQuery, destTopoRef));
            }

            return topologyReferenceNonCOM;
        }
        #endregion
    }
}
