using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmPlaneHolder
    /// </summary>
    public interface IMelmedexPlaneReference : IMelmedexModelerReference
    {
        /// <summary>
        /// Gets or sets the plane name.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets the plane moniker.
        /// </summary>
        IMoniker Moniker { get; set; }
    }
}
