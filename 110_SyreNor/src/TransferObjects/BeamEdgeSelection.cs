using SyreNor.TransferComponents;
using OblaLio.Api.V18.Geometry;
using TransferBeamBodyComponent = SyreNor.TransferComponents.TransferBeamBodyComponent;

namespace SyreNor.TransferObjects
{
    /// <summary>
    /// Pairs a beam edge with the beam body component it came from.
    /// </summary>
    internal class BeamEdgeSelection
    {
        /// <summary>
        /// Reference to the beam body component that contains the edge
        /// </summary>
        internal TransferBeamBodyComponent BeamBodyComponent { get; private set; }

        /// <summary>
        /// Edge selection in modeler
        /// </summary>
        public OblaLio.Api.V18.Modeler.Edge Edge { get; private set; }

        public BeamEdgeSelection(TransferBeamBodyComponent beamBodyComponent, OblaLio.Api.V18.Modeler.Edge edge)
        {
            BeamBodyComponent = beamBodyComponent;
            Edge = edge;
        }
    }
}
