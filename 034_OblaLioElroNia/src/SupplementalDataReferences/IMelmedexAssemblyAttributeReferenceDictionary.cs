using OblaLio.ElroNia.ComponentReferences;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for two-way dictionary between assembly reference and attributes.
    /// </summary>
    public  interface IMelmedexAssemblyAttributeReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        void Add(IMelmedexAssemblyReference assemblyReference, IMelmedexAttributeReference attributeReference);

        /// <summary>
        /// Removes an attribute reference from both the inner and outer dictionary.
        /// </summary>
        void Remove(IMelmedexAssemblyReference assemblyReference, IMelmedexAttributeReference attributeReference);

        /// <summary>
        /// Removes attributes by assembly reference.
        /// </summary>
        void RemoveAttributesByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets the attribute references by assembly reference.
        /// </summary>
        /// <param name="assemblyReference"> Assembly reference to search. </param>
        /// <returns> Vector of attribute references.</returns>
        ICollection<IMelmedexAttributeReference> GetAttributesByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets the attribute references by assembly reference and attribute type.
        /// </summary>
        ICollection<IMelmedexAttributeReference> GetAttributesByAssemblyReferenceAndType(IMelmedexAssemblyReference assemblyReference, string attributeType);

        /// <summary>
        /// Gets the attribute references by attribute type.
        /// </summary>
        ICollection<IMelmedexAttributeReference> GetAllAttributeReferencesByType(string attributeType);

        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        uint Count { get; }
    }
}
