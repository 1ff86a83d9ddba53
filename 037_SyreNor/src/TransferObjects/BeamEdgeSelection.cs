namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23.Modeler;

    using SyreNor.TransferComponents;

    internal class BeamEdgeSelection
    {
        /// <summary>
        /// Gets the beam body component associated with this selection
        /// </summary>
        internal TransferBeamBodyComponent BeamBodyComponent { get; private set; }

        /// <summary>
        /// Gets the edge associated with this selection
        /// </summary>
        public Edge Edge { get; private set; }

        /// <summary>
        /// Constructor for a BeamEdgeSelection
        /// </summary>
        /// <param name="beamBodyComponent"> Beam body which contains the edge of the apllied selection </param>
        /// <param name="edge"> Edge which is apllied in the selection </param>
        public BeamEdgeSelection(TransferBeamBodyComponent beamBodyComponent, Edge edge)
        {
            // Both values are set once here and cannot be changed afterwards.
            this.BeamBodyComponent = beamBodyComponent;
            this.Edge = edge;
        }
    }
}
