/*
 * Looks up modeler references by numeric id. Topology, assembly and part lookups need only the id.
 * Attribute, parameter and plane lookups also take the parent component, and parameters are found
 * by name instead of id.
 */
using Melmedex;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmReferenceManager.
    /// </summary>
    public interface IMelmedexReferenceManager
    {
        IMelmedexTopologyReference GetTopologyReference(ulong referenceId);

        IMelmedexAssemblyReference GetAssemblyReference(ulong assemblyId);

        IMelmedexPartReference GetPartReference(ulong partId);

        IMelmedexAttributeReference GetAttributeReference(ulong attributeId, IMelmedexComponentReference parentComponent);

        IMelmedexParameterReference GetParameterReference(string name, IMelmedexComponentReference parentComponent);

        IMelmedexPlaneReference GetPlaneReference(ulong planeId, IMelmedexComponentReference parentComponent);
        
        /// <summary>
        /// A generic lookup keyed by family type and family id that returns the base reference
        /// type.
        /// </summary>
        IMelmedexModelerReference GetReference(FamilyType familyType, uint familyId);
    }
}
