using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Interface for two-way dictionary between assembly reference and Planes.
    /// </summary>
    public interface IMelmedexAssemblyPlaneReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        void Add(IMelmedexAssemblyReference assemblyReference, IMelmedexPlaneReference planeReference);

        /// <summary>
        /// Removes an Plane reference from both the inner and outer dictionary.
        /// </summary>
        void Remove(IMelmedexAssemblyReference assemblyReference, IMelmedexPlaneReference planeReference);

        /// <summary>
        /// Removes Planes by assembly reference.
        /// </summary>
        void RemovePlanesByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets the Plane references by assembly reference.
        /// </summary>
        /// <param name="assemblyReference"> Assembly reference to search. </param>
        /// <returns> Vector of Plane references.</returns>
        ICollection<IMelmedexPlaneReference> GetPlanesByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets all Plane references.
        /// </summary>
        ICollection<IMelmedexPlaneReference> GetAllPlaneReferences();

        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        uint Count { get; }
    }
}
