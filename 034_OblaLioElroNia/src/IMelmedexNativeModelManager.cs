using WelsaFen.Engine.COM;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmNativeModelManager
    /// Partial port. Just what is needed for now.
    /// </summary>
    public interface IMelmedexNativeModelManager
    {
        /// <summary>
        /// Gives direct access to the COM model manager for operations that have no wrapper here.
        /// </summary>
        IWelsaFenCOM RawModelManager { get; }
    }
}
