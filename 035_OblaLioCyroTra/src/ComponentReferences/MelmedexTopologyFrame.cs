using WelsaFen.Adapter.Configuration.COM;

using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// wrapper for TopologyFrame
    /// </summary>
    public class MelmedexTopologyFrame : IMelmedexTopologyFrame
    {
        /// <summary>
        /// MelmedexTopologyFrame constructor which takes IAnsTopoFrame
        /// </summary>
        /// <param name="topoFrameCOM">COM topology frame</param>
        public MelmedexTopologyFrame(IAnsTopoFrame topoFrameCOM)
        {
            // The wrapper keeps the COM object as given and does not check it.
            TopoFrameCOM = topoFrameCOM;
        }

        /// <summary>
        /// Returns the underlying IAnsTopoFrame
        /// </summary>
        public IAnsTopoFrame TopoFrameCOM
        {
            // Read-only from outside so the wrapped frame is fixed once the wrapper is built.
            get;
            private set;
        }
    }
}
