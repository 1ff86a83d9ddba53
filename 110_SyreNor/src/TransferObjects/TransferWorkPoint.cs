using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.Api.V23;

namespace SyreNor.TransferObjects
{
    /// <summary>
    /// Immutable record holding a work-point curve, its name and a vector passed through for the
    /// transfer.
    /// </summary>
    internal class TransferWorkPoint
    {
        public TransferWorkPoint(DesignCurve workPoint, string name, AnsDoubleColl vector)
        {
            MasterPoint = workPoint;
            Vector = vector;
            Name = name;
        }

        public AnsDoubleColl Vector { get; private set; }

        public DesignCurve MasterPoint { get; private set; }

        public string Name { get; private set; }
    }
}
