using System;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Queries the ID and owning component of plane references.
    /// </summary>
    public interface IMelmedexPlaneQuery
    {
        /// <summary>
        /// Gets the plane id from the active plane.
        /// </summary>
        UInt32 GetPlaneId(IMelmedexPlaneReference planeReference);

        /// <summary>
        /// Get the active plane's owner component.
        /// </summary>
        /// <param name="planeReference"> The plane to query. </param>
        /// <returns> The owner reference. </returns>
        IMelmedexComponentReference GetOwnerComponent(IMelmedexPlaneReference planeReference);
    }
}
