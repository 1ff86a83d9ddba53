using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Melmedex Reference Dictionary for internal API
    /// </summary>
    public interface IMelmedexTopologyReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Add entity-reference pair in the dictionary
        /// </summary>
        /// <param name="entityLabel">Topology Entity label</param>
        /// <param name="topologyReference">Melmedex topology reference</param>
        void Add(IMelmedexTopologyLabel entityLabel, IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Get Melmedex topology reference based on entity laable
        /// </summary>
        /// <param name="entityLabel">Entity Laable</param>
        /// <returns>return Topology reference</returns>
        IMelmedexTopologyReference GetTopologyReferenceByEntity(IMelmedexTopologyLabel entityLabel);

        /// <summary>
        /// Gets list of entity from reference
        /// </summary>
        /// <param name="topologyReference">Topology reference</param>
        /// <returns>Entity associated with reference.</returns>
        ICollection<IMelmedexTopologyLabel> GetEntitiesByTopologyReference(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Gets master entity label for the reference.
        /// </summary>
        /// <param name="topologyReference">Topology reference</param>
        /// <returns>Entity label.</returns>
        IMelmedexTopologyLabel GetMasterEntityByTopologyReference(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Gets topology references from part reference.
        /// </summary>
        /// <param name="partReference">Part reference for which topology refernce has to be found.</param>
        /// <returns>Topology reference.</returns>
        List<IMelmedexTopologyReference> GetTopologyReferencesByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Clears entity from dictionary and part entity mapping
        /// </summary>
        /// <param name="entityLabel">Entity for which dictionary entry has to be cleared.</param>
        /// <param name="partReference">Part reference from which the has be cleared.</param>
        void ClearEntityFromNonMatchingPart(IMelmedexTopologyLabel entityLabel, IMelmedexPartReference partReference);

        /// <summary>
        /// Gets list of topology references whose entity as deleted in last update.
        /// </summary>
        /// <param name="modelManager">Cyrotra.</param>
        /// <returns>Deleted topology reference.</returns>
        ICollection<IMelmedexTopologyReference> GetDeletedTopologyReferences(ICyroTra modelManager);

        /// <summary>
        /// Removes dictionary entries for reference and return all the entities.
        /// </summary>
        /// <param name="topologyReference">Topology reference to be removed</param>
        /// <returns>List of associated entities</returns>
        ICollection<IMelmedexTopologyLabel> RemoveByTopologyReference(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Remove data associated with entityLabel from dictionary.
        /// </summary>
        /// <param name="entityLabel">EntityLabel to be removed.</param>
        void RemoveByEntityLable(IMelmedexTopologyLabel entityLabel);

        /// <summary>
        /// Removes data associated with partReference.
        /// </summary>
        /// <param name="partReference">Part reference to be removed.</param>
        void RemoveByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets total number of dictionary entries.
        /// </summary>
        uint Count { get; }

        /// <summary>
        /// Gets list of topology references from one of their master entities.
        /// </summary>
        /// <param name="entityLabel">Master entity label</param>
        /// <returns>Topology references associated with the label.</returns>
        ICollection<IMelmedexTopologyReference> GetTopologyReferencesFromMasterLabel(IMelmedexTopologyLabel entityLabel);
    }

    /// <summary>
    /// Kinds of extension data that can be attached alongside the modeling data. The enum carries
    /// no explicit values, so members take 0, 1 and 2 in declaration order; adding a member
    /// anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum eExtensionDataType
    {
        /// <summary>
        /// Declared first, so this member holds the value 0 and is what an unset field of this type
        /// defaults to.
        /// </summary>
        CrossSectionData,
        MaterialData,
        NSData,
        FacetedNamedSelection
    };

    /// <summary>
    /// Gives each weld joint, identified by its moniker, a numeric id, and reports those changes to
    /// the model manager as a delta provider.
    /// </summary>
    public interface IMelmedexWeldJointIdDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Registers a joint and returns the id assigned to it. The id is a uint, so it can never
        /// be negative.
        /// </summary>
        uint Add(IMoniker jointMoniker);
        
        /// <summary>
        /// Drops the joint's entry. The contract does not say whether its id may later be handed to
        /// another joint.
        /// </summary>
        void Remove(IMoniker jointMoniker);

        /// <summary>
        /// Looks up the id of a joint registered through Add. The return type is a plain uint with
        /// no nullable form, so a missing joint cannot be reported by returning null.
        /// </summary>
        uint GetIdFromJointMoniker(IMoniker jointMoniker);
    }
}
