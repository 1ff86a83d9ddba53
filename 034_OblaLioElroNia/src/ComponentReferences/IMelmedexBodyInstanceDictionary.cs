namespace OblaLio.ElroNia.ComponentReferences
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps body entity IDs to the part references that instance them. Changes are recorded as a
    /// delta so they can be undone and redone.
    /// </summary>
    public interface IMelmedexBodyInstanceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        /// <param name="entityId"> Entity ID. </param>
        /// <param name="partReference"> PartReference. </param>
        void Add(SCObjectId entityId, IMelmedexPartReference partReference);

        /// <summary>
        /// Removes an entity by part reference.
        /// </summary>
        void RemoveByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets the part reference by entity ID.
        /// </summary>
        /// <param name="entityId"> Entity Id to search. </param>
        /// <returns> Part Reference vector compound. Null if not found. </returns>
        List<IMelmedexPartReference> GetPartReferencesByEntity(SCObjectId entityId);

        /// <summary>
        /// Gets all entities by part reference.
        /// </summary>
        /// <param name="partReference"> Part reference to search by. </param>
        /// <returns> EntityId of body. SCObjectId if not found.</returns>
        SCObjectId GetEntitiesByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets a vector BRep V3 Body Composite of deleted entities in this dictionary.
        /// </summary>
        ICollection<SCObjectId> GetDeletedEntities();

        /// <summary>
        /// Returns whether a given SCObjectId has a reference in the instances.
        /// </summary>
        bool HasInstancedReference(SCObjectId entityId);
    }
}
