namespace OblaLio.Api.V23
{
    /// <summary>
    /// A topology point of a design mesh (vertex, edge or face) as a document object.
    /// </summary>
    public interface IDesignMeshTopology : IDesignMeshItem
    {
        Moniker<IDesignMeshTopology> Moniker { get; }
        DesignMeshTopology Master { get; }

        /// <summary>
        /// The modeler topology that this document item wraps.
        /// </summary>
        OblaLio.Api.V23.Modeler.MeshTopology Topology { get; }
    }
}
