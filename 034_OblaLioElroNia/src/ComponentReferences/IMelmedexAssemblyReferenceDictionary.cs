using System.Collections.Generic;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// Interface for two-way dictionary between assembly moniker and assembly reference.
    /// </summary>
    public  interface IMelmedexAssemblyReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        /// <param name="entityMoniker"> Moniker to add. </param>
        /// <param name="assemblyReference"> Assembly reference for moniker. </param>
        void Add(IMoniker entityMoniker, IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Removes entries by assembly reference.
        /// </summary>
        /// <param name="assemblyReference"> Assembly reference to remove. </param>
        void RemoveByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets the assembly reference by moniker.
        /// </summary>
        /// <param name="entityMoniker"> Moniker to search. </param>
        /// <returns> Assembly reference associated with moniker. Null if not found. </returns>
        IMelmedexAssemblyReference GetAssemblyReferenceByEntity(IMoniker entityMoniker);

        /// <summary>
        /// Gets the Moniker by assembly reference.
        /// </summary>
        /// <param name="assemblyReference"> Assembly reference to search. </param>
        /// <returns> Moniker as assembly entity. Null if not found.</returns>
        IMoniker GetEntityByAssemblyReference(IMelmedexAssemblyReference assemblyReference);

        /// <summary>
        /// Gets all assembly references.
        /// </summary>
        /// <returns> Collection of assembly references. </returns>
        ICollection<IMelmedexAssemblyReference> GetAllAssemblyReferences();

        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        uint Count { get; }
    }
}
