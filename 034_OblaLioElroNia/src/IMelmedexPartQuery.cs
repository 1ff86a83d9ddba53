using OblaLio.ElroNia.ComponentReferences;
using System;
using System.Collections.Generic;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmPartQuery.
    /// </summary>
    public interface IMelmedexPartQuery
    {
        /// <summary>
        /// Gets the local part ID that is also held in IMelmedexPartReference.Id.
        /// </summary>
        UInt32 GetPartId(IMelmedexPartReference partReference);

        bool IsPartSuppressed(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets the parent assembly reference.
        /// </summary>
        IMelmedexAssemblyReference GetParentAssemblyReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Gets a collection of topology references of bodies in a part.
        /// </summary>
        /// <param name="partReference"> The part to retrieve from. </param>
        /// <returns> The bodies in the part. </returns>
        ICollection<IMelmedexTopologyReference> GetBodiesInPart(IMelmedexPartReference partReference);
    }
}
