using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Interface for two-way dictionary between assembly reference and Parameters.
    /// </summary>
    public interface IMelmedexAssemblyParameterReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        void Add(IMelmedexAssemblyReference assemblyReference, IMelmedexParameterReference parameterReference);

        /// <summary>
        /// Removes an Parameter reference from both the inner and outer dictionary.
        /// </summary>
        void Remove(IMelmedexAssemblyReference assemblyReference, IMelmedexParameterReference parameterReference);

        /// <summary>
        /// Removes Parameters by assembly reference.
        /// </summary>
        void RemoveParametersByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets the Parameter references by assembly reference.
        /// </summary>
        /// <param name="assemblyReference"> Assembly reference to search. </param>
        /// <returns> Vector of Parameter references.</returns>
        ICollection<IMelmedexParameterReference> GetParametersByAssemblyReference(IMelmedexAssemblyReference assemblyReference);
        
        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        uint Count { get; }
    }
}
