using System;
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Interface for two-way dictionary between part reference and attributes.
    /// </summary>
    public interface IMelmedexPartAttributeReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        void Add(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference);

        /// <summary>
        /// Removes an attribute reference from both the inner and outer dictionary.
        /// </summary>
        void Remove(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference);

        /// <summary>
        /// Removes attributes by part reference.
        /// </summary>
        void RemoveAttributesByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Removes an attribute by its attribute id.
        /// </summary>
        IMelmedexAttributeReference RemoveAttributeById(IMelmedexPartReference partReference, UInt32 attributeId);

        /// <summary>
        /// Gets the attribute references by part reference.
        /// </summary>
        /// <param name="partReference"> Part reference to search. </param>
        /// <returns> Vector of attribute references.</returns>
        ICollection<IMelmedexAttributeReference> GetAttributesByPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets the attribute references by part reference and attribute type.
        /// </summary>
        ICollection<IMelmedexAttributeReference> GetAttributesByPartReferenceAndType(IMelmedexPartReference partReference, string attributeType);

        /// <summary>
        /// Gets the attribute references by attribute type.
        /// </summary>
        ICollection<IMelmedexAttributeReference> GetAllAttributeReferencesByType(string attributeType);

        /// <summary>
        /// Gets a map of part reference and the attribute references by attribute type.
        /// </summary>
        IDictionary<IMelmedexPartReference, ICollection<IMelmedexAttributeReference>> GetAllAttributeReferencesPerPartByType(string attributeType);

        /// <summary>
        /// Gets the attribute reference in a part by attribute id.
        /// </summary>
        IMelmedexAttributeReference GetAttributeReference(IMelmedexPartReference partReference,
            UInt32 attributeId);

        /// <summary>
        /// Gets the part reference that owns a given attribute reference.
        /// </summary>
        /// <param name="attributeReference">The attribute to query.</param>
        /// <returns>The owning part, if one exists. Otherwise <see cref="IMelmedexModelerReference.IsNull"/> 
        /// if no part found.</returns>
        IMelmedexPartReference GetOwnerPartReference(IMelmedexAttributeReference attributeReference);

        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        UInt32 Count { get; }
    }
}
