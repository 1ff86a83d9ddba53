using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmParameterHolder
    /// </summary>
    public interface IMelmedexParameterReference : IMelmedexModelerReference
    {
        /// <summary>
        /// Gets the moniker for this attribute.
        /// </summary>
        IMoniker Moniker { get; }
    }
}
