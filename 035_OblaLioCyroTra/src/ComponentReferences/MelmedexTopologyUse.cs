using WelsaFen.Adapter.Configuration.COM;

using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// wrapper for TopologyUse
    /// </summary>
    public class MelmedexTopologyUse : IMelmedexTopologyUse
    {
        /// <summary>
        /// MelmedexTopologyUse constructor which takes IAnsTopoUse
        /// </summary>
        /// <param name="topoUseCOM">COM topology use</param>
        public MelmedexTopologyUse(IAnsTopoUse topoUseCOM)
        {
            // The COM use is kept as given; the wrapper only holds it.
            TopoUseCOM = topoUseCOM;
        }

        /// <summary>
        /// Returns the underlying IAnsTopoUse
        /// </summary>
        public IAnsTopoUse TopoUseCOM
        {
            // Private setter keeps the wrapped use fixed after construction.
            get;
            private set;
        }
    }
}
