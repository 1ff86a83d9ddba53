using System;
using System.Collections.Generic;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// Interface for two-way dictionary between part moniker and part reference.
    /// </summary>
    public interface IMelmedexPartReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        /// <param name="entityMoniker"> Moniker to add. </param>
        /// <param name="partReference"> Part reference for moniker. </param>
        void Add(IMoniker entityMoniker, IMelmedexPartReference partReference);

        /// <summary>
        /// Removes entries by part reference.
        /// </summary>
        /// <param name="partReference"> Part reference to remove. </param>
        void RemoveByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Remove entry by entity moniker.
        /// </summary>
        /// <param name="entityMoniker"> Entity moniker to remove. </param>
        void RemoveEntity(IMoniker entityMoniker);

        /// <summary>
        /// Removes all monikers/part reference pairs associated with assembly reference.
        /// </summary>
        void RemoveAllPartReferencesByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets the part reference by moniker.
        /// </summary>
        /// <param name="entityMoniker"> Moniker to search. </param>
        /// <returns> Part reference associated with moniker. Null if not found. </returns>
        IMelmedexPartReference GetPartReferenceByEntity(IMoniker entityMoniker);

        /// <summary>
        /// Gets the Monikers by part reference.
        /// </summary>
        /// <param name="partReference"> Part reference to search. </param>
        /// <returns> Monikers as part entity. Empty if not found.</returns>
        IList<IMoniker> GetEntityByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets all part references.
        /// </summary>
        /// <returns> Collection of part references. </returns>
        ICollection<IMelmedexPartReference> GetAllPartReferences();

        /// <summary>
        /// Gets all deleted entities.
        /// </summary>
        /// <returns> Collection of monikers representing deleted entities.</returns>
        ICollection<IMoniker> GetDeletedEntities();

        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        UInt32 Count { get; }
    }
}
