using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmParameterQuery.
    /// </summary>
    public interface IMelmedexParameterQuery
    {
        /// <summary>
        /// Gets the Melmedex parameter type of a parameter reference.
        /// </summary>
        eParameterType GetParameterType(IMelmedexParameterReference parameterReference);
    }
}
