/*
 * Declares the contracts for a modeling model manager and its helpers. ICyroTra is the hub. It
 * exposes an ICyroTraEngine for edits and an ICyroTraQuery that groups per-kind read interfaces.
 * It also exposes a connectivity manager holding one reference dictionary per kind, a logger, and
 * the document and configuration it works on. Edits on assemblies, parts, bodies, topology,
 * attributes, parameters and planes go through the engine, and reads go through the query
 * interfaces. Observers implement ICyroTraUpdateNotifications and attach through
 * RegisterNotificationHandler and detach through UnregisterNotificationHandler.
 */
using System;
using System.Collections.Generic;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.DSPartMgrTypes;
using WelsaFen.Adapter.Configuration.COM;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.ElroNia.BRep;
using Melmedex.Common.Interop.DSPartMgr;
using WelsaFen.RollmarkManager.Configuration.COM;
using WelsaFen.ReferenceManager;
using OblaLio.ElroNia.StateManagement;
using OblaLio.ElroNia.Messaging;
using ElroNia;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Every member has an explicit value, so reordering members does not change any number. The
    /// values have gaps, so code must not treat them as contiguous or as array indexes. Unknown is
    /// 0, which is what a default-initialized FamilyType holds.
    /// </summary>
    public enum FamilyType : int
    {
        Unknown = 0,
        Vertex = 1,
        Edge = 2,
        Face = 3,
        Body = 4,
        Part = 5,
        Assembly = 6,
        Plane = 40,
        Attribute = 500,
        Parameter = 501
    };

    /// <summary>
    /// Pairs a FamilyType with an unsigned id; nothing here makes FamilyId unique across families,
    /// so compare both when telling references apart.
    /// </summary>
    public interface IMelmedexModelerReference
    {
        FamilyType FamilyType { get; }

        uint FamilyId { get; }
    }

    /// <summary>
    /// The two child-assembly methods take the same argument and return the same type, so the
    /// compiler will not catch a call to the wrong one.
    /// </summary>
    public interface IMelmedexAssemblyQuery
    {
        uint GetAssemblyId(IMelmedexAssemblyReference assemblyReference);

        ICollection<IMelmedexAssemblyReference> GetAllChildAssemblyReferences(IMelmedexAssemblyReference assemblyReference);

        ICollection<IMelmedexAssemblyReference> GetChildAssemblyReferences(IMelmedexAssemblyReference assemblyReference);

        ICollection<IMelmedexPartReference> GetChildPartReferences(IMelmedexAssemblyReference assemblyReference);
    }
    
    /// <summary>
    /// GetAttributeValue returns object, so value types come back boxed and callers must cast them.
    /// </summary>
    public interface IMelmedexAttributeQuery
    {
        IMelmedexComponentReference GetOwnerComponentRef(IMelmedexAttributeReference attributeReference);

        uint GetAttributeId(IMelmedexAttributeReference attributeReference);

        ePMAttributeType GetAttributeType(IMelmedexAttributeReference attributeReference);

        string GetAttributeName(IMelmedexAttributeReference attributeReference);

        object GetAttributeValue(IMelmedexAttributeReference attributeReference);

        IMelmedexTopologyReference GetTopology(IMelmedexAttributeReference attributeReference);
    }

    /// <summary>
    /// Returned by ICyroTraEngine.CopyBodiesToPart to map source topology and attribute references
    /// to destination ones. Because it is a struct with public dictionary fields, copies of it
    /// share the same dictionaries, and a default instance holds null in both fields.
    /// </summary>
    public struct CopyBodiesMappingData
    {
        public IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference> SrcToDestTopoReferences;
        public IDictionary<IMelmedexAttributeReference, IMelmedexAttributeReference> SrcToDestAttributeReferences;
    }
    /// <summary>
    /// HasExtColorAttributeAttached lets callers test for a color before reading it through
    /// GetExtColorAttribute's three out bytes for red, green and blue.
    /// </summary>
    public interface IMelmedexExtColorAttributeQuery
    {
        bool HasExtColorAttributeAttached(IMelmedexTopologyReference topologyReference);

        void GetExtColorAttribute(IMelmedexTopologyReference topologyReference, out byte red, out byte green, out byte blue);
    }

    /// <summary>
    /// Takes IMelmedexComponentReference, so these reads serve both assemblies and parts;
    /// GetParentReference returns an assembly reference, so every parent is typed as an assembly.
    /// </summary>
    public interface IMelmedexComponentQuery
    {
        mimeLixonentType GetComponentType(IMelmedexComponentReference compReference);

        eEntityState GetComponentState(IMelmedexComponentReference componentReference);

        IMelmedexAssemblyReference GetParentReference(IMelmedexComponentReference componentReference);

        bool IsComponentDeleted(IMelmedexComponentReference componentReference);

        IMelmedexTransformationDefinition GetComponentTransform(IMelmedexComponentReference componentReference);

        string GetComponentDisplayName(IMelmedexComponentReference componentReference);

        IMelmedexParameterReference GetParameterByName(IMelmedexComponentReference componentReference, string name);
    }

    /// <summary>
    /// Exposes one dictionary per reference kind through get-only properties, so callers cannot
    /// replace a dictionary, only use the one returned; Clear is the only method declared here
    /// besides those inherited from ICyroTraDeltaProvider.
    /// </summary>
    public interface IMelmedexConnectivityManager : ICyroTraDeltaProvider
    {
        void Clear();

        IMelmedexAssemblyReferenceDictionary AssemblyReferenceDictionary { get; }

        IMelmedexPartReferenceDictionary PartReferenceDictionary { get; }

        IMelmedexBodyInstanceDictionary BodyInstanceDictionary { get; }

        IMelmedexTopologyReferenceDictionary TopologyReferenceDictionary { get; }

        IMelmedexPartAttributeReferenceDictionary PartAttributeReferencesDictionary { get; }

        IMelmedexNamedSelectionReferenceDictionary NamedSelectionReferencesDictionary { get; }

        IMelmedexAssemblyAttributeReferenceDictionary AssemblyAttributeReferencesDictionary { get; }

        IMelmedexAssemblyParameterReferenceDictionary AssemblyParameterReferencesDictionary { get; }

        IMelmedexAssemblyPlaneReferenceDictionary AssemblyPlaneReferencesDictionary { get; }

        IMelmedexCrossSectionIdDictionary CrossSectionIdDictionary { get; }

        IMelmedexWeldJointIdDictionary WeldJointIdDictionary { get; }

        IMelmedexHostedPointDictionary HostedPointDictionary { get; }

        IMelmedexSharedTopologyGroupDictionary SharedTopologyGroupDictionary { get; }
    }

    /// <summary>
    /// CreateDocumentModelManager returns an ICyroTra, and the other two methods take an
    /// IMelmedexNativeConfiguration of the kind ICyroTra.Configuration exposes.
    /// </summary>
    public interface IMelmedexCoreModelManager
    {
        ICyroTra CreateDocumentModelManager();

        void DeleteConfiguration(IMelmedexNativeConfiguration configuration);

        void SaveConfigurationToFile(IMelmedexNativeConfiguration configuration, string directoryPath, string fileName);
    }

    public interface ICyroTra
    {
        /// <summary>
        /// Takes the document, group and mesh-body information providers and a logger; of these,
        /// the document, group provider and logger have matching properties on this interface.
        /// </summary>
        void Initialize(IDocument document,
            IMelmedexGroupInformationProvider groupInformationProvider, IMelmedexMeshBodyInformationProvider meshBodyInformationProvider, ICyroTraLogger logger);

        void SetPersistenceKey(string key);

        void RegisterNotificationHandler(ICyroTraUpdateNotifications handler);

        void UnregisterNotificationHandler(ICyroTraUpdateNotifications handler);

        /// <summary>
        /// Changes arrive as three separate lists of added, changed and deleted evaluations plus an
        /// eUpdateHint, so a caller must sort each entity into the right list before calling.
        /// </summary>
        void Update(List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities, eUpdateHint updateHint);

        void ForceSynchronization();

        /// <summary>
        /// CreateUndoReference and ApplyUndoReference form a pair: the type the first returns is
        /// the only input the second accepts.
        /// </summary>
        IMelmedexModelingUndoReference CreateUndoReference();

        void ApplyUndoReference(IMelmedexModelingUndoReference state);

        void SignalModelModified();

        void ExportDebugData(string directoryPath);

        /// <summary>
        /// Save and Load both take a directory path rather than a file; Load also takes an
        /// IDocument.
        /// </summary>
        void Save(string directoryPath);

        /// <summary>
        /// Unlike Save, this takes the directory and the file name as separate arguments.
        /// </summary>
        void ExportToMMDOCFileFormat(string directoryPath, string fileName);

        void Load(IDocument document, string directoryPath);

        void Release();

        IDocument Document { get; }

        IMelmedexNativeConfiguration Configuration { get; }

        IMelmedexAssemblyReference RootAssembly { get; }

        bool WasResumed { get; }

        bool WasSynchForced { get; }

        bool IsInitialized { get; }

        ICyroTraEngine ModelManagerEngine { get; }

        ICyroTraQuery ModelManagerQuery { get; }

        ICyroTraLogger Logger { get; }

        IPmPartMgr PartManager { get; }

        IMelmedexConnectivityManager ConnectivityManager { get; }

        IMelmedexBodyUpdateTrackerManager BodyTrackerUpdateManager { get; }

        IMelmedexModelingQueryHelper QueryHelper { get; }

        IMelmedexStatusMessageManager StatusMessageManager { get; }

        IMelmedexReferenceManager ReferenceManager { get; }

        IMelmedexGroupInformationProvider GroupInformationProvider { get; }
    }

    public interface ICyroTraQuery
    {
        IMelmedexAssemblyQuery AssemblyQuery { get; }

        IMelmedexPartQuery PartQuery { get; }

        IMelmedexTopologyQuery TopologyQuery { get; }

        IMelmedexAttributeQuery AttributeQuery { get; }

        IMelmedexExtColorAttributeQuery ExtColorAttributeQuery { get; }

        IMelmedexParameterQuery ParameterQuery { get; }

        IMelmedexPlaneQuery PlaneQuery { get; }

        IMelmedexComponentQuery ComponentQuery { get; }
    }

    /// <summary>
    /// Mutating side of the model manager; every edit method here takes references obtained from
    /// earlier calls or queries.
    /// </summary>
    public interface ICyroTraEngine
    {
        /// <summary>
        /// Takes a directory path and returns a collection of assembly references rather than a
        /// single root.
        /// </summary>
        ICollection<IMelmedexAssemblyReference> AttachPMDB(string directoryPath);

        /// <summary>
        /// Returns the resultant topology reference changes through an out parameter, separate from
        /// the input change collection; compareGeometry is a plain flag passed alongside.
        /// </summary>
        void UpdateConfiguration(IMelmedexConfigurationUpdater brepUpdater,
            IMelmedexTopologyReferenceChangeCollection referenceChanges,
            out IMelmedexTopologyReferenceChangeCollection resultantReferenceChanges, bool compareGeometry);

        /// <summary>
        /// Each array travels with a separate unsigned size argument, and the signature does not
        /// tie them together, so keep each size consistent with its array.
        /// </summary>
        IMelmedexTopologyReference CreateTopoCell(IMelmedexPartReference partReference, string refKey, eABrTopoType eType, uint iSizeIntArray, int[] iArray,
            uint iSizeDblArray, double[] dArray, IMelmedexBRepEvaluator evaluator);

        /// <summary>
        /// Uses the same array-plus-size pattern as CreateTopoCell, but takes an IABrEvaluator
        /// instead of an IMelmedexBRepEvaluator and returns nothing.
        /// </summary>
        void UpdateTopoCellInfo(IMelmedexPartReference part, IMelmedexTopologyReference topology,
                                    eABrTopoType eType, uint intArraySize, int[] iArray,
                                    uint doubleArraySize, double[] dArray, IABrEvaluator evaluator);

        IMelmedexTopologyFrame CreateTopoFrame(IMelmedexPartReference partReference, IMelmedexTopologyReference parentTopologyReference,
                                                        eABrFrameClass eClass);

        /// <summary>
        /// A use needs parent and child topology references and a frame, and a frame needs a parent
        /// reference, so cells and the frame must exist before a use that links them.
        /// </summary>
        IMelmedexTopologyUse CreateTopoUse(IMelmedexPartReference partReference, IMelmedexTopologyReference parentTopologyReference,
                                                    IMelmedexTopologyReference childTopologyReference, IMelmedexTopologyFrame frame,
                                                    bool bOrientation, eABrUseClass eClass);

        /// <summary>
        /// Accepts only a rollmark of the type CreateRollmark returns, as does SetToRollmark, so a
        /// rollmark must be created before either can be used.
        /// </summary>
        bool HasAnyChangesAfterRollmark(IAnsConfigurationRollmarkCOM rollmark);

        IAnsConfigurationRollmarkCOM CreateRollmark();

        void SetToRollmark(IAnsConfigurationRollmarkCOM rollmark);

        void SetComponentTransform(IMelmedexComponentReference componentReference, IMelmedexTransformationDefinition transformationDefinition);

        void SetComponentDisplayName(IMelmedexComponentReference componentReference, string displayName);

        /// <summary>
        /// CreateAssembly and CreatePart both need a parent assembly reference plus separate
        /// internal and display names; CreatePart also needs a unit type.
        /// </summary>
        IMelmedexAssemblyReference CreateAssembly(IMelmedexAssemblyReference parentAssemblyReference, string internalName, string displayName);

        void DeleteAssembly(IMelmedexAssemblyReference assemblyReferenceToDelete);

        /// <summary>
        /// The bool chooses suppress or unsuppress, so one method serves both directions;
        /// SuppressPart works the same way.
        /// </summary>
        void SuppressAssembly(IMelmedexAssemblyReference assemblyReferenceToSuppress, bool suppress);

        IMelmedexPartReference CreatePart(IMelmedexAssemblyReference parentAssemblyReference, ePartUnitType unitType, string internalName, string displayName);

        void DeletePart(IMelmedexPartReference partReferenceToDelete);

        void SuppressPart(IMelmedexPartReference partReferenceToSuppress, bool suppress);

        /// <summary>
        /// Returns the source-to-destination maps, so callers can translate references they held on
        /// the originals to the copies.
        /// </summary>
        CopyBodiesMappingData CopyBodiesToPart(IMelmedexPartReference partReference, ICollection<IMelmedexTopologyReference> bodyReferencesToMove);

        ICollection<IMelmedexTopologyReference> DeleteBodies(ICollection<IMelmedexTopologyReference> bodiesToDelete);

        IMelmedexAttributeReference CreateAssemblyAttribute(IMelmedexAssemblyReference assemblyReference, ePMAttributeType attributeType, string name, object value);

        /// <summary>
        /// Part attributes take a topology reference while assembly attributes do not; value is
        /// object in both, so value types are boxed.
        /// </summary>
        IMelmedexAttributeReference CreatePartAttribute(IMelmedexPartReference partReference, ePMAttributeType attributeType, string name,
            IMelmedexTopologyReference topologyReference, object value);

        /// <summary>
        /// Named selections are addressed by part and name rather than by a reference object, so
        /// after ChangeNamedSelectionName later calls must use the new name.
        /// </summary>
        void CreateNamedSelection(IMelmedexPartReference partReference, string name, IMelmedexTopologyReference topologyReference);

        void RemoveTopologyFromNamedSelection(IMelmedexPartReference partReference, string name, IMelmedexTopologyReference topologyReference);

        void RemoveNamedSelection(IMelmedexPartReference partReference, string name);

        void ChangeNamedSelectionName(IMelmedexPartReference partReference, string oldName, string newName);

        void CreateExternalColorAttribute(IMelmedexTopologyReference topologyReference, string name, byte red, byte green, byte blue);

        void RemoveExternalColorAttribute(IMelmedexTopologyReference topologyReference);

        IMelmedexAttributeReference CopyPartAttribute(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference,
            IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Deleting an attribute or a parameter needs the owning component as well as the item
        /// itself.
        /// </summary>
        void DeleteAttribute(IMelmedexComponentReference componentReference, IMelmedexAttributeReference attributeReference);

        void SetAttributeName(IMelmedexAttributeReference attributeReference, string name);

        void SetAttributeValue(IMelmedexAttributeReference attributeReference, object value);

        void SetAttributeTopology(IMelmedexAttributeReference attributeReference, IMelmedexTopologyReference topologyReference);

        IMelmedexParameterReference AttachParameter(IMelmedexComponentReference componentReference, IMelmedexParameterDefinition parameterDefinition);

        void DeleteParameter(IMelmedexComponentReference componentReference, IMelmedexParameterReference parameterReference);

        /// <summary>
        /// Parameter values are doubles, unlike attribute values, which are object.
        /// </summary>
        void SetParameterValue(IMelmedexComponentReference componentReference, IMelmedexParameterReference parameterReference, double value);

        /// <summary>
        /// Takes origin and normal vectors and a persistence key; UpdatePlaneTransform later
        /// replaces origin and normal but takes no key.
        /// </summary>
        IMelmedexPlaneReference CreatePlane(IMelmedexAssemblyReference assemblyReference, string name, AnsPlaneVector origin, AnsPlaneVector normal, string persistenceKey);

        void DeletePlane(IMelmedexAssemblyReference assemblyReference, IMelmedexPlaneReference planeReference);

        void UpdatePlaneName(IMelmedexPlaneReference planeReference, string name);

        void UpdatePlaneTransform(IMelmedexPlaneReference planeReference, AnsPlaneVector origin, AnsPlaneVector normal);

        /// <summary>
        /// The input maps each topology reference to a collection of references; the resulting
        /// reference changes come back through the out collection.
        /// </summary>
        void ShareTopology(IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> topologyReferencesCollDict,
            out IMelmedexTopologyUpdateCollection resultantReferenceChanges);

        /// <summary>
        /// Returns a nested dictionary keyed by topology reference whose values map references to
        /// references, alongside an out collection of updates.
        /// </summary>
        IDictionary<IMelmedexTopologyReference, IDictionary<IMelmedexTopologyReference, IMelmedexTopologyReference>> UnShareTopology(
            IDictionary<IMelmedexTopologyReference, ICollection<IMelmedexTopologyReference>> sharedTopoRefToBodyTopoRef,
            out IMelmedexTopologyUpdateCollection resultantReferenceChanges);
    }

    /// <summary>
    /// Interface to handle notifications associated to model manager updates
    /// </summary>
    public interface ICyroTraUpdateNotifications
    {
        /// <summary>
        /// Each callback's first argument is an ICyroTra, so one handler registered on several
        /// managers can tell them apart.
        /// </summary>
        void OnAssemblyCreated(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference);

        void OnAssemblyAboutToBeDeleted(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference);

        void OnAssemblyDeleted(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference);

        void OnPartCreated(ICyroTra modelManager, IMelmedexPartReference partReference);

        void OnPartAboutToBeDeleted(ICyroTra modelManager, IMelmedexPartReference partReference);

        void OnPartDeleted(ICyroTra modelManager, IMelmedexPartReference partReference);

        void OnPartTransformChanged(ICyroTra modelManager, IMelmedexPartReference partReference);

        /// <summary>
        /// Topology changes arrive batched in one IMelmedexTopologyUpdateCollection, the same type
        /// ShareTopology and UnShareTopology hand back.
        /// </summary>
        void OnTopologyUpdated(ICyroTra modelManager, IMelmedexTopologyUpdateCollection topologyUpdates);        

        /// <summary>
        /// Carries the new suppression state as a bool, matching the suppress parameter of
        /// SuppressPart.
        /// </summary>
        void OnSuppressionChanged(ICyroTra modelManager, IMelmedexPartReference partReference, bool isSuppressed);
    }

    /// <summary>
    /// IsLoggingEnabled lets callers skip building entries when logging is off; WriteLogEntry and
    /// WriteLogEntryLine each come with and without a tabLevel argument.
    /// </summary>
    public interface ICyroTraLogger
    {
        bool IsLoggingEnabled { get; }

        void WriteLogEntry(string entry, int tabLevel);

        void WriteLogEntry(string entry);

        void WriteLogEntryLine(string entry, int tabLevel);

        void WriteLogEntryLine(string entry);
    }
}
